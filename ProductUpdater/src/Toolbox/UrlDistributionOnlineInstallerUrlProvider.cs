using System;
using Common.Tools;
using Common.Tools.Web;
using ProductUpdater.Services;

namespace Toolbox.UriTools
{
    /// <summary>
    /// Asks the URL-distribution service for the online installer of a product segment and the user's target group.
    /// </summary>
    public class UrlDistributionOnlineInstallerUrlProvider : IOnlineInstallerUrlProvider
    {
        public UrlDistributionOnlineInstallerUrlProvider(IEnvironmentProvider environmentProvider,
            string segment,
            IHttpClient httpClient,
            ISegmentProvider segmentProvider)
        {
            _environmentProvider = environmentProvider;
            _segment = segment;
            _httpClient = httpClient;
            _segmentProvider = segmentProvider;
        }

        public Uri GetOnlineInstallerUrl()
        {
            // Both values are escaped. For example, segment fvc with target group fvcd gives
            // ?segment=fvc&targetGroup=fvcd. Each call rereads the target group and queries the
            // service again.
            var requestUri = new Uri($"{_environmentProvider.UrlDistributionServiceUri}?segment={Uri.EscapeDataString(_segment)}" +
                $"&targetGroup={Uri.EscapeDataString(_segmentProvider.GetSegmentName())}");

            // Trim drops a trailing newline in the reply. What remains must be an absolute URI, or
            // the Uri constructor throws.
            return new Uri(_httpClient.GetString(requestUri).Trim());
        }

        private readonly IEnvironmentProvider _environmentProvider;
        private readonly string _segment;
        private readonly IHttpClient _httpClient;
        private readonly ISegmentProvider _segmentProvider;
    }
}
