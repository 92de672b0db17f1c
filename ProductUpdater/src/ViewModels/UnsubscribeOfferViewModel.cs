using System;
using Monetization.Payments;

namespace ProductUpdater.ViewModels
{
    /// <summary>
    /// The data context of the offer's popup: the view calls AcceptOffer and Close.
    /// </summary>
    public class UnsubscribeOfferViewModel
    {
        public UnsubscribeOfferViewModel(IOfferCurrencyProvider offerCurrencyProvider)
        {
            // Currency is read once here, so later changes in the provider are not seen.
            Currency = offerCurrencyProvider.Currency;
        }

        public event Action OfferAccepted;

        public event Action CloseClicked;

        public string Currency { get; }

        public void AcceptOffer()
        {
            // With no subscriber, AcceptOffer and Close do nothing.
            OfferAccepted?.Invoke();
        }

        public void Close()
        {
            CloseClicked?.Invoke();
        }
    }
}
