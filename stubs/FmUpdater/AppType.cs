// Stand-in for the maker's FmUpdater library: the product types and their folders under Software\Dravoto.
using System;

namespace FmUpdater
{
    public enum AppType
    {
        FVCD,
        FVD,
        FAC,
        FMB,
        FYB
    }

    public static class AppTypeExtension
    {
        public static string GetString(AppType appType)
        {
            switch (appType)
            {
                case AppType.FVCD:
                    return "DravotoVideoConverter";
                case AppType.FVD:
                    return "DravotoVideoDownloader";
                case AppType.FAC:
                    return "DravotoAudioConverter";
                case AppType.FMB:
                    return "DravotoMusicBox";
                case AppType.FYB:
                    return "DravotoYouTubeToMP3Boom";
                default:
                    throw new ArgumentOutOfRangeException(nameof(appType), appType, null);
            }
        }
    }
}
