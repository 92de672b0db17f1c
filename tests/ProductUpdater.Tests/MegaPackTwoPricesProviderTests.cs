using Common.Tools;
using ProductUpdater.Model;
using Xunit;

namespace ProductUpdater.Tests
{
    /// <summary>
    /// The test serves as the remote prices source and counts how often GetPrices runs.
    /// </summary>
    public class MegaPackTwoPricesProviderTests : IRemotePricesGetter
    {
        [Fact]
        public void TheLineForTheUsersCountryWinsAndThePricesAreFetchedOnce()
        {
            // The ZZ line is for another country, so the user's line wins. Three reads must fetch
            // only once.
            _prices = $"ZZ;Mega;1;2\n{GeoIpDataGetter.Instance.CurrentCountry};Mega;10.5;20.5\n";
            var provider = new MegaPackTwoPricesProvider(this);

            Assert.Equal(20.5m, provider.GetUnlimitedPrice());
            Assert.Equal(10.5m, provider.GetOneYearPrice());
            Assert.Equal(20.5m, provider.GetUnlimitedPrice());
            Assert.Equal(1, _fetches);
        }

        [Fact]
        public void WithNoLineForTheUsersCountryBothPricesAreTheDefaults()
        {
            // The user's country has a line, but not for Mega, so the defaults 39 and 69 apply.
            _prices = $"ZZ;Mega;1;2\n{GeoIpDataGetter.Instance.CurrentCountry};Other;10.5;20.5\n";
            var provider = new MegaPackTwoPricesProvider(this);

            Assert.Equal(69m, provider.GetUnlimitedPrice());
            Assert.Equal(39m, provider.GetOneYearPrice());
        }

        string IRemotePricesGetter.GetPrices()
        {
            _fetches++;
            return _prices;
        }

        private string _prices;
        private int _fetches;
    }
}
