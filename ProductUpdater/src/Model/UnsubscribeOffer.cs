using System.Linq;
using System.Threading.Tasks;
using Monetization.Payments;
using ProductUpdater.Services;
using ProductUpdater.Tools;
using ProductUpdater.ViewModels;
using Analytics;

namespace ProductUpdater.Model
{
    /// <summary>
    /// Shows the unsubscribe offer popup at most _maximumNumberOfDisplay times. The first display
    /// waits for all subscriptions to be canceled, and repeats follow a delay.
    /// </summary>
    public class UnsubscribeOffer
    {
        public UnsubscribeOffer(
            IUnsubscribeOfferViewFactory unsubscribeOfferViewFactory,
            IPeriodicSubscriptionsStateLoader periodicSubscriptionsStateLoader,
            IOfferCurrencyProvider offerCurrencyProvider,
            IKiosk kiosk,
            IAnalytics analytics,
            IThreadDispatcher threadDispatcher,
            ICounter displayNumberCounter,
            int maximumNumberOfDisplay,
            ILastDisplayTimeInfoProvider lastDisplayTimeInfoProvider,
            ILastKeyActivationInfoProvider lastKeyActivationInfoProvider,
            ISleeper sleeper,
            System.TimeSpan delayBeforeFirstDisplay,
            IPeephole peephole)
        {
            _unsubscribeOfferViewFactory = unsubscribeOfferViewFactory;
            _periodicSubscriptionsStateLoader = periodicSubscriptionsStateLoader;
            _offerCurrencyProvider = offerCurrencyProvider;
            _kiosk = kiosk;
            _analytics = analytics;
            _threadDispatcher = threadDispatcher;
            _displayNumberCounter = displayNumberCounter;
            _maximumNumberOfDisplay = maximumNumberOfDisplay;
            _lastDisplayTimeInfoProvider = lastDisplayTimeInfoProvider;
            _lastKeyActivationInfoProvider = lastKeyActivationInfoProvider;
            _sleeper = sleeper;
            _delayBeforeFirstDisplay = delayBeforeFirstDisplay;
            _peephole = peephole;

            // This only takes effect after Run calls Start, which happens when nothing has been
            // shown yet.
            _periodicSubscriptionsStateLoader.SubscriptionsStateLoaded += subscriptions =>
            {
                // Materialized once so that Length, Any and All do not enumerate the source
                // repeatedly.
                var subscriptionsArray = subscriptions as Subscription[] ?? subscriptions.ToArray();

                LogMessageToPeephole($"{subscriptionsArray.Length} subscriptions loaded");

                if (!subscriptionsArray.Any())
                {
                    LogMessageToPeephole("User has no subscriptions");
                    return;
                }

                // A single subscription not canceled by the user suppresses the offer.
                if (subscriptionsArray.All(subs => subs.IsCanceledByUser))
                {
                    LogMessageToPeephole("All the subscriptions have been canceled by user");

                    _periodicSubscriptionsStateLoader.Stop();
                    threadDispatcher.Invoke(ShowOffer);
                }
                else
                    LogMessageToPeephole("User still has active subscriptions");
            };
        }

        public Task Run()
        {
            // A maximum of 0 or less falls through to the final branch, so the offer never shows.
            if(_displayNumberCounter.Value == 0 && _maximumNumberOfDisplay > 0)
            {
                LogMessageToPeephole("Start loading subscriptions");
                _periodicSubscriptionsStateLoader.Start();
            }
            else if(_displayNumberCounter.Value < _maximumNumberOfDisplay)
            {
                // A key activated after the last display stops further repeats.
                if(!HasUserActivatedAnyKeySinceLastDisplayTime())
                {
                    LogMessageToPeephole("Schedule next show");
                    // ContinueWith runs the continuation whatever the sleep outcome, including a
                    // faulted or canceled sleep.
                    return _sleeper
                        .Sleep(_delayBeforeFirstDisplay)
                        .ContinueWith(t => _threadDispatcher.Invoke(ShowOffer));
                }

                LogMessageToPeephole("User has activated some key since last display time");
            }
            else
                LogMessageToPeephole("Max display number achieved");

            // Returns a task that does no work, so callers can always await Run.
            return Task.Factory.StartNew(() => { });
        }

        private bool HasUserActivatedAnyKeySinceLastDisplayTime()
        {
            var lastDisplayTime = _lastDisplayTimeInfoProvider.GetLastDisplayTime();
            var lastKeyActivationTime = _lastKeyActivationInfoProvider.GetLastKeyActivationTime();

            // A missing time on either side counts as no activation, so a repeat display is still
            // allowed.
            if(!lastDisplayTime.HasValue || !lastKeyActivationTime.HasValue)
                return false;

            return lastKeyActivationTime > lastDisplayTime;
        }

        private void ShowOffer()
        {
            var viewModel = new UnsubscribeOfferViewModel(_offerCurrencyProvider);
            var view = _unsubscribeOfferViewFactory.CreateOfferView();
            view.DataContext = viewModel;

            viewModel.OfferAccepted += Accept;

            // Assigned after the declaration so the lambda can refer to itself and unsubscribe on
            // close.
            System.Action closeClickedHandler = null;
            closeClickedHandler = () =>
            {
                SendStatisticsIfNeeded("close_supersale_popup");
                viewModel.CloseClicked -= closeClickedHandler;
                view.Close();
            };
            viewModel.CloseClicked += closeClickedHandler;

            SendStatisticsIfNeeded("show_supersale_popup");

            // Counter and display time are updated before Show, so this display counts even if
            // Show throws.
            _displayNumberCounter.Increase();
            _lastDisplayTimeInfoProvider.SetLastDisplayTime();

            view.Show();
        }

        private void Accept()
        {
            SendStatisticsIfNeeded("click_supersale_popup");

            _kiosk.OrderUnsubscribeOffer();
        }

        private void SendStatisticsIfNeeded(string eventName)
        {
            // Analytics failures are swallowed so statistics never stop the popup or the order.
            try
            {
                _analytics.HandleEvent(new Analytics.Events.ProductUpdater.CustomProductUpdaterEvent(_productCategory, eventName));
            }
            catch (System.Exception) { }
        }

        private void LogMessageToPeephole(string message)
        {
            _peephole.WriteLine($"UnsubscribeOffer: {message}");
        }

        private readonly IUnsubscribeOfferViewFactory _unsubscribeOfferViewFactory;
        private readonly IPeriodicSubscriptionsStateLoader _periodicSubscriptionsStateLoader;
        private readonly IOfferCurrencyProvider _offerCurrencyProvider;
        private readonly IKiosk _kiosk;
        private readonly IAnalytics _analytics;
        private readonly IThreadDispatcher _threadDispatcher;
        private readonly ICounter _displayNumberCounter;
        private readonly int _maximumNumberOfDisplay;
        private readonly ILastDisplayTimeInfoProvider _lastDisplayTimeInfoProvider;
        private readonly ILastKeyActivationInfoProvider _lastKeyActivationInfoProvider;
        private readonly ISleeper _sleeper;
        private readonly System.TimeSpan _delayBeforeFirstDisplay;
        private readonly IPeephole _peephole;
        private readonly string _productCategory = "SmallSuperSalePopup";
    }
}
