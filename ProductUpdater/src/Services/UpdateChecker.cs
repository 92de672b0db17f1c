using System;
using System.Configuration;
using System.Net;
using FmUpdater;
using ProductUpdater.Extensions;
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    /// <summary>
    /// Asks the update service, whose address is the appSettings key "UpdateServiceUrl" of the host's config file,
    /// for the latest version of the application's product.
    /// </summary>
    public class UpdateChecker : IUpdateChecker
    {
        public bool IsNewVersionAvailable(IDravotoApplication dravotoApplication)
        {
            var updateServiceUrl = ConfigurationManager.AppSettings[UpdateServiceUrlKey];

            // A missing or blank key skips the request and reports no update.
            if (updateServiceUrl.IsNullOrWhiteSpace())
                return false;

            try
            {
                using (var webClient = new WebClient())
                {
                    var latestVersion = webClient.DownloadString(
                        $"{updateServiceUrl}?product={AppTypeExtension.GetString(dravotoApplication.AppType)}");

                    return Version.TryParse(latestVersion.Trim(), out var version) && version > dravotoApplication.CurrentVersion;
                }
            }
            catch (WebException)
            {
                // Only WebException is caught; other exceptions reach the caller.
                return false;
            }
        }

        private const string UpdateServiceUrlKey = "UpdateServiceUrl";
    }
}
