using System;
using System.Collections.Generic;
using System.Linq;
using Common.Tools.Web;
using Common.Tools;
using FmUpdater;
using ProductUpdater.Annotations;
using ProductUpdater.Services;
using ProductUpdater.Tools;
using Toolbox.UriTools;

namespace ProductUpdater.Model
{
    /// <summary>
    /// Builds the five known products, each with its own RegistryHelper, SegmentProvider and
    /// installer-URL provider.
    /// </summary>
    public class InstalledApplicationProvider
    {
        /// <summary>
        /// Filters on every enumeration, so each pass rereads FileVersion from the registry.
        /// Nothing is cached here.
        /// </summary>
        public IEnumerable<DravotoApplication> InstalledApplicatons =>
            _allApplicatons.Where(a => a.IsInstalled);

        private readonly IEnumerable<DravotoApplication> _allApplicatons;
        private readonly ProductUpdater.Tools.Lazy<DravotoApplication> _videoConverter;
        private readonly ProductUpdater.Tools.Lazy<DravotoApplication> _videoDownloader;
        private readonly ProductUpdater.Tools.Lazy<DravotoApplication> _audioConverter;
        private readonly ProductUpdater.Tools.Lazy<DravotoApplication> _musicBox;
        private readonly ProductUpdater.Tools.Lazy<DravotoApplication> _youtubeToMp3Bom;

        public InstalledApplicationProvider([NotNull]IEnvironmentProvider environmentProvider, [NotNull]IHttpClient httpClient)
        {
            _videoConverter = new ProductUpdater.Tools.Lazy<DravotoApplication>(() =>
            {
                var registryHelper = new RegistryHelper();
                var applicationSettingsRegistryPath = @"Software\Dravoto\DravotoVideoConverter";
                var segmentProvider = new SegmentProvider(registryHelper, applicationSettingsRegistryPath);
                // The video converter's icon and segment depend on its TargetGroup. fvcd gives the
                // fvd logo and segment; anything else, including a missing value, gives the fvc
                // ones.
                var isFoundlingInstalled = IsFoundlingInstalled();
                var verticalResourcePath = isFoundlingInstalled ? @"Resources/fvd_logo.png" : @"Resources/fvc_logo.png";
                var segment = isFoundlingInstalled ? "fvd" : "fvc";
                var iconUri = new Uri(verticalResourcePath, UriKind.Relative);
                // The target group sent to the service is still read from this product's own
                // settings path.
                var onlineInstallerUrlProvider = new UrlDistributionOnlineInstallerUrlProvider(environmentProvider, segment, httpClient, segmentProvider);

                return new DravotoApplication(AppType.FVCD, applicationSettingsRegistryPath, iconUri, registryHelper, onlineInstallerUrlProvider);
            });

            _videoDownloader = new ProductUpdater.Tools.Lazy<DravotoApplication>(() =>
            {
                var registryHelper = new RegistryHelper();
                // Settings paths ending in SystemSettings differ from the product key
                // DravotoApplication builds itself. Version and TargetGroup are read from this
                // path.
                var applicationSettingsRegistryPath = @"Software\Dravoto\DravotoVideoDownloader\SystemSettings";
                var segmentProvider = new SegmentProvider(registryHelper, applicationSettingsRegistryPath);

                return new DravotoApplication(AppType.FVD, 
                    applicationSettingsRegistryPath, 
                    new Uri(@"Resources/fvd_logo.png", UriKind.Relative),
                    registryHelper, 
                    new UrlDistributionOnlineInstallerUrlProvider(environmentProvider, "fvd", httpClient, segmentProvider));
            });

            _audioConverter = new ProductUpdater.Tools.Lazy<DravotoApplication>(() =>
            {
                var registryHelper = new RegistryHelper();
                var applicationSettingsRegistryPath = @"Software\Dravoto\DravotoAudioConverter";
                var segmentProvider = new SegmentProvider(registryHelper, applicationSettingsRegistryPath);
                return new DravotoApplication(AppType.FAC, 
                    applicationSettingsRegistryPath, 
                    new Uri(@"Resources/fac_logo.png", UriKind.Relative), 
                    registryHelper,
                    new UrlDistributionOnlineInstallerUrlProvider(environmentProvider, "fac", httpClient, segmentProvider));
            });

            _musicBox = new ProductUpdater.Tools.Lazy<DravotoApplication>(() =>
            {
                var registryHelper = new RegistryHelper();
                var applicationSettingsRegistryPath = @"Software\Dravoto\DravotoMusicBox\SystemSettings";
                var segmentProvider = new SegmentProvider(registryHelper, applicationSettingsRegistryPath);

                return new DravotoApplication(AppType.FMB, 
                    applicationSettingsRegistryPath, 
                    new Uri(@"Resources/fmb_logo.png", UriKind.Relative), 
                    registryHelper,
                    new UrlDistributionOnlineInstallerUrlProvider(environmentProvider, "fmb", httpClient, segmentProvider));
            });

            _youtubeToMp3Bom = new ProductUpdater.Tools.Lazy<DravotoApplication>(() =>
            {
                var registryHelper = new RegistryHelper();
                var applicationSettingsRegistryPath = @"Software\Dravoto\DravotoYouTubeToMP3Boom\SystemSettings";
                var segmentProvider = new SegmentProvider(registryHelper, applicationSettingsRegistryPath);
                return new DravotoApplication(AppType.FYB, 
                    applicationSettingsRegistryPath, 
                    new Uri(@"Resources/fyb_logo.png", UriKind.Relative), 
                    registryHelper,
                    new UrlDistributionOnlineInstallerUrlProvider(environmentProvider, "fyb", httpClient, segmentProvider));
            });

            // Reading Value here runs all five factories inside the constructor, including the
            // registry read in IsFoundlingInstalled. This array order is the order
            // InstalledApplicatons yields.
            _allApplicatons = new[]
            {
                _videoConverter.Value,
                _videoDownloader.Value,
                _audioConverter.Value,
                _musicBox.Value,
                _youtubeToMp3Bom.Value
            };
        }

        private static bool IsFoundlingInstalled()
        {
            var registryHelper = new RegistryHelper();
            var applicationSettingsRegistryPath = @"Software\Dravoto\DravotoVideoConverter"; 
            var segmentProvider = new SegmentProvider(registryHelper, applicationSettingsRegistryPath);

            // Reads the same path as the video converter's own SegmentProvider. The comparison is
            // case-sensitive.
            return segmentProvider.GetSegmentName() == "fvcd";
        }
    }
}
