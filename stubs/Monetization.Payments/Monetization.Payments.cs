// Stand-in for the maker's Monetization.Payments library: a pack's two prices for the user's country,
// read from the prices text, and the offer's currency that the caller hands in.
using System.Globalization;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IPackTwoPricesProvider
    {
        decimal GetUnlimitedPrice();
        decimal GetOneYearPrice();
    }
}

namespace Monetization.Payments
{
    public interface IOfferCurrencyProvider
    {
        string Currency { get; }
    }

    /// <summary>
    /// Reads a product's prices for a country from lines such as "US;Mega;39.95;69.95":
    /// country;product;one-year price;unlimited price, with an invariant decimal point.
    /// </summary>
    public class LegacyPriceExtractor
    {
        public LegacyPriceExtractor(string prices, string country, string productName)
        {
            _prices = prices ?? string.Empty;
            _country = country;
            _productName = productName;
        }

        public bool TryExtract(out decimal oneYearPrice, out decimal unlimitedPrice)
        {
            foreach (var line in _prices.Split('\r', '\n'))
            {
                var fields = line.Split(';');

                if (fields.Length == 4 && fields[0] == _country && fields[1] == _productName
                    && decimal.TryParse(fields[2], NumberStyles.Number, CultureInfo.InvariantCulture, out oneYearPrice)
                    && decimal.TryParse(fields[3], NumberStyles.Number, CultureInfo.InvariantCulture, out unlimitedPrice))
                    return true;
            }

            oneYearPrice = unlimitedPrice = 0;
            return false;
        }

        private readonly string _prices;
        private readonly string _country;
        private readonly string _productName;
    }

    public class PackTwoPricesProvider : IPackTwoPricesProvider
    {
        /// <remarks>The discount defaults serve a discounted price that IPackTwoPricesProvider does not expose.</remarks>
        public PackTwoPricesProvider(LegacyPriceExtractor priceExtractor,
            decimal defaultOneYearPrice,
            decimal defaultUnlimitedPrice,
            decimal defaultDiscountPrice,
            int defaultDiscount)
        {
            if (!priceExtractor.TryExtract(out _oneYearPrice, out _unlimitedPrice))
            {
                _oneYearPrice = defaultOneYearPrice;
                _unlimitedPrice = defaultUnlimitedPrice;
            }
        }

        public decimal GetUnlimitedPrice()
        {
            return _unlimitedPrice;
        }

        public decimal GetOneYearPrice()
        {
            return _oneYearPrice;
        }

        private readonly decimal _oneYearPrice;
        private readonly decimal _unlimitedPrice;
    }
}
