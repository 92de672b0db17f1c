// Stand-in for the maker's Common.Tools library: the caller's environment settings, the user's country
// and the HTTP client that the caller hands in.
using System;
using System.Globalization;

namespace Common.Tools
{
    public interface IEnvironmentProvider
    {
        Uri UrlDistributionServiceUri { get; }
    }

    /// <summary>
    /// Takes the country from the system's region settings in place of the maker's geo-IP service.
    /// </summary>
    public class GeoIpDataGetter
    {
        public static GeoIpDataGetter Instance { get; } = new GeoIpDataGetter();

        public string CurrentCountry => RegionInfo.CurrentRegion.TwoLetterISORegionName;
    }
}

namespace Common.Tools.Web
{
    public interface IHttpClient
    {
        string GetString(Uri uri);
    }
}
