namespace ProductUpdater
{
    public interface IRemotePricesGetter
    {
        /// <summary>
        /// Returns raw price text, which MegaPackTwoPricesProvider passes to LegacyPriceExtractor.
        /// </summary>
        string GetPrices();
    }
}
