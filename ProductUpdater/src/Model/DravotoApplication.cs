using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Media.Imaging;
using Analytics;
using Common.Tools.Web;
using FmUpdater;
using Microsoft.Win32;
using ProductUpdater.Services;

namespace ProductUpdater.Model
{
    /// <summary>
    /// One product, installed or not. Version and culture come from the settings path passed in.
    /// Notification times and the installation timestamp come from the product key built in the
    /// constructor. The two paths differ when the settings path ends in SystemSettings.
    /// </summary>
    public class DravotoApplication : IDravotoApplication
    {
        public DravotoApplication(AppType appType,
            string applicationSettingsRegistryPath,
            Uri iconUri,
            IRegistryHelper registryHelper,
            IOnlineInstallerUrlProvider onlineInstallerUrlProvider)
        {
            AppType = appType;
            _applicationSettingsRegistryPath = applicationSettingsRegistryPath;
            _registryHelper = registryHelper;
            _onlineInstallerUrlProvider = onlineInstallerUrlProvider;
            // This key never carries the SystemSettings suffix that some settings paths have.
            _applicationRegistryPath = $"Software\\Dravoto\\{AppTypeExtension.GetString(AppType)}";

            Icon = new BitmapImage(iconUri);
            _updateDownloader = new UpdateDownloader();  
            _updateChecker = new UpdateChecker();
        }

        public bool IsNewVersionAvailable
        {
            get
            {
                // Computed once per instance and then cached, so an install or update after the
                // first read is not seen. A product that is not installed never queries the update
                // service.
                if (!_isNewVersionAvailable.HasValue)
                    _isNewVersionAvailable = IsInstalled && _updateChecker.IsNewVersionAvailable(this);

                return _isNewVersionAvailable.Value;
            }
        }

        public AppType AppType { get; }

        public BitmapImage Icon { get; }

        public bool IsInstalled => CurrentVersion != new Version(DefaultVersion);

        public Version CurrentVersion => GetApplicationVersion(_applicationSettingsRegistryPath);

        public CultureInfo CultureInfo => GetApplicationCulture(_applicationSettingsRegistryPath);

        public DateTime LastNotificationPopupTime
        {
            // Takes the later of the two. A missing value reads as DateTime.MinValue (0 ticks), so
            // when only the user-side time exists, that time wins.
            get => new DateTime(Math.Max(LastNotificationPopupTimeProvidedByInstaller.Ticks,
                LastNotificationPopupTimeProvidedByApplication.Ticks));
            // Must stay ru-RU to match ReadLastNotificationPopupTime, which parses the stored
            // string with that culture. The tests read a written value back from CurrentUser.
            set => _registryHelper.WriteDateTime(value, _applicationRegistryPath,
                LastNotificationPopupTimeString, new CultureInfo("ru-RU"));
        }

        public DateTime LastNotificationPopupTimeProvidedByInstaller =>
            ReadLastNotificationPopupTime(Registry.LocalMachine);

        public DateTime LastNotificationPopupTimeProvidedByApplication =>
            ReadLastNotificationPopupTime(Registry.CurrentUser);



        /// <summary>
        /// Читается только первоначальный TimeStamp, потом его система продакт-апдейт не трогает.
        /// </summary>
        public DateTime InstallationTimestamp => ReadInstallationTimestamp();

        [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
        private DateTime ReadInstallationTimestamp()
        {
            // Tries the product key first, then its SystemSettings subkey. If neither holds a
            // parsable value, the result is DateTime.MinValue.
            var (succeeded, value) = _registryHelper.ReadDateTime(Registry.LocalMachine,
                _applicationRegistryPath, InstallationTimeStampString, CultureInfo.InvariantCulture);

            if (!succeeded)
            {
                (succeeded, value) = _registryHelper.ReadDateTime(Registry.LocalMachine,
                string.Format("{0}\\SystemSettings", _applicationRegistryPath),
                InstallationTimeStampString, CultureInfo.InvariantCulture);
            }

            return succeeded ? value : default(DateTime);
        }

        public void DownloadUpdate(string updateType)
        {
            // The installer URL is asked of the service on every call. The file is named after the
            // enum, e.g. FVD.exe.
            _updateDownloader.Download(GetOnlineInstallerUrl(), AppType.ToString(), updateType);
        }

        private DateTime ReadLastNotificationPopupTime(RegistryKey registryKey)
        {
            var (succeeded, value) = _registryHelper.ReadDateTime(registryKey, _applicationRegistryPath,
                LastNotificationPopupTimeString, new CultureInfo("ru-RU"));

            return succeeded ? value : default(DateTime);
        }

        private CultureInfo GetApplicationCulture(string applicationRegistryPath)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(applicationRegistryPath))
            {
                // A missing key or Culture value falls back to en-US.
                return key != null
                    ? new CultureInfo(key.GetValue("Culture", DefaultCulture) as string)
                    : new CultureInfo(DefaultCulture);
            }
        }

        private Version GetApplicationVersion(string applicationRegistryPath)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(applicationRegistryPath))
            {
                return key != null ? new Version(key.GetValue("FileVersion", DefaultVersion) as string) : new Version(DefaultVersion);
            }
        }

        private Uri GetOnlineInstallerUrl()
        {
            return _onlineInstallerUrlProvider.GetOnlineInstallerUrl();
        }

        private readonly string _applicationRegistryPath;
        private const string DefaultCulture = "en-US";
        private const string DefaultVersion = "0.0.0.0"; 
        private const string InstallationTimeStampString = "InstallationTimeStamp";
        private const string LastNotificationPopupTimeString = "LastNotificationPopupTime";
        private readonly string _applicationSettingsRegistryPath;
        private readonly IRegistryHelper _registryHelper;
        private readonly IUpdateChecker _updateChecker;
        private readonly IUpdateDownloader _updateDownloader;
        private readonly IOnlineInstallerUrlProvider _onlineInstallerUrlProvider;
        private bool? _isNewVersionAvailable;
    }
}
