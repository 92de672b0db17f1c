using System.Windows;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Common.Tools;

namespace ProductUpdater.Model
{
    public class MegaPackTwoPricesProvider : IPackTwoPricesProvider
    {
        private readonly IRemotePricesGetter _remotePricesGetter;
        private IPackTwoPricesProvider _megaPackPricesProvider;
        private decimal? _unlimitedPrice;
        private decimal? _oneYearPrice;
        /// <summary>
        /// Fallback prices, handed to PackTwoPricesProvider together with the extractor.
        /// </summary>
        private readonly decimal _defaultOneYearPrice = 39;
        private readonly decimal _defaultUnlimitedPrice = 69;
        private readonly decimal _defaultDiscountPrice = 10.99M;
        private readonly int _defaultDiscount = 45;

        public MegaPackTwoPricesProvider(IRemotePricesGetter remotePricesGetter)
        {
            _remotePricesGetter = remotePricesGetter;
        }
        
        public decimal GetUnlimitedPrice()
        {
            // The result is cached after the first call, so later calls skip the inner provider.
            return (decimal) (_unlimitedPrice ?? (_unlimitedPrice = MegaPackPricesProvider.GetUnlimitedPrice()));
        }

        public decimal GetOneYearPrice()
        {
            return (decimal) (_oneYearPrice ?? (_oneYearPrice = MegaPackPricesProvider.GetOneYearPrice()));
        }

        private IPackTwoPricesProvider MegaPackPricesProvider
        {
            get
            {
                // Built lazily on the first price request, so the constructor does no remote fetch
                // and no country lookup.
                if(_megaPackPricesProvider != null)
                    return _megaPackPricesProvider;

                var priceExtractor = new LegacyPriceExtractor(_remotePricesGetter.GetPrices(), GeoIpDataGetter.Instance.CurrentCountry, "Mega");
                _megaPackPricesProvider = new PackTwoPricesProvider(priceExtractor,
                    _defaultOneYearPrice,
                    _defaultUnlimitedPrice,
                    _defaultDiscountPrice,
                    _defaultDiscount);

                return _megaPackPricesProvider;
            }
        }
    }
}
