using System;
using System.Globalization;
using System.Windows.Media.Imaging;
using FmUpdater;

namespace ProductUpdater.Model
{
    public interface IDravotoApplication
    {
        bool IsInstalled { get; }
        bool IsNewVersionAvailable { get; }
        AppType AppType { get;}
        Version CurrentVersion { get; }
        CultureInfo CultureInfo { get; }
        BitmapImage Icon { get; }
        /// <summary>
        /// This is the only settable member. The installer-provided and application-provided
        /// timestamps are read-only.
        /// </summary>
        DateTime LastNotificationPopupTime { get; set; }
        DateTime LastNotificationPopupTimeProvidedByInstaller { get; }
        DateTime LastNotificationPopupTimeProvidedByApplication { get; }
        DateTime InstallationTimestamp { get; }
        void DownloadUpdate(string updateType);
    }
}
