using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProductUpdater.Model;
using ProductUpdater.Services;
using ProductUpdater.Tools;
using Xunit;

namespace ProductUpdater.Tests
{
    /// <summary>
    /// The class implements every dependency itself, so each call the offer makes is recorded in
    /// the fields below.
    /// </summary>
    public class UnsubscribeOfferTests : IPeriodicSubscriptionsStateLoader, IThreadDispatcher, ICounter,
        ILastDisplayTimeInfoProvider, ILastKeyActivationInfoProvider, ISleeper, IPeephole
    {
        [Fact]
        public async Task TheFirstRunStartsTheLoaderAndTheOfferGoesOnOnceEverySubscriptionIsCanceled()
        {
            await CreateOffer().Run();
            Assert.True(_started);

            // The event is declared on this class, so the test raises it exactly as the loader
            // would once it has loaded subscription states.
            SubscriptionsStateLoaded(new[] { new Subscription { IsCanceledByUser = true }, new Subscription { IsCanceledByUser = true } });

            Assert.True(_stopped);
            Assert.Single(_dispatchedActions);
        }

        [Fact]
        public async Task NoSubscriptionsOrAnActiveOneHandOnNothing()
        {
            await CreateOffer().Run();

            SubscriptionsStateLoaded(new Subscription[0]);
            // An empty list and a list with one subscription still active both keep the loader
            // running.
            SubscriptionsStateLoaded(new[] { new Subscription { IsCanceledByUser = true }, new Subscription() });

            Assert.False(_stopped);
            Assert.Empty(_dispatchedActions);
        }

        [Fact]
        public async Task AfterADisplayItSleepsTheDelayAndThenHandsTheOfferOn()
        {
            // A display count below the maximum and a display after the last key activation lead
            // to the delayed path.
            Value = 1;
            _lastDisplayTime = new DateTime(2026, 5, 2);
            _lastKeyActivationTime = new DateTime(2026, 5, 1);

            await CreateOffer().Run();

            // With a display already recorded, the loader is never started.
            Assert.False(_started);
            Assert.Equal(Delay, _sleptFor);
            Assert.Single(_dispatchedActions);
        }

        /// <summary>
        /// Case one has a key activated on 3 May, after the 2 May display; case two has the counter
        /// at the maximum of 3.
        /// </summary>
        [Theory]
        [InlineData(1, "2026-05-03")]
        [InlineData(MaximumNumberOfDisplay, null)]
        public async Task AKeyActivatedSinceTheLastDisplayOrTheMaximumReachedHandsOnNothing(int displayed, string lastKeyActivation)
        {
            Value = displayed;
            _lastDisplayTime = new DateTime(2026, 5, 2);
            _lastKeyActivationTime = lastKeyActivation == null ? (DateTime?) null : DateTime.Parse(lastKeyActivation);

            await CreateOffer().Run();

            Assert.False(_started);
            Assert.Null(_sleptFor);
            Assert.Empty(_dispatchedActions);
        }

        public event Action<IEnumerable<Subscription>> SubscriptionsStateLoaded;

        public int Value { get; private set; }

        void IPeriodicSubscriptionsStateLoader.Start() => _started = true;

        void IPeriodicSubscriptionsStateLoader.Stop() => _stopped = true;

        void IThreadDispatcher.Invoke(Action action) => _dispatchedActions.Add(action);

        void ICounter.Increase() => Value++;

        DateTime? ILastDisplayTimeInfoProvider.GetLastDisplayTime() => _lastDisplayTime;

        void ILastDisplayTimeInfoProvider.SetLastDisplayTime() => _lastDisplayTime = DateTime.Now;

        DateTime? ILastKeyActivationInfoProvider.GetLastKeyActivationTime() => _lastKeyActivationTime;

        Task ISleeper.Sleep(TimeSpan timeSpan)
        {
            _sleptFor = timeSpan;
            // This returns an already completed task, so Run carries on without waiting.
            return Task.FromResult(0);
        }

        void IPeephole.WriteLine(string value)
        {
        }

        private UnsubscribeOffer CreateOffer()
        {
            return new UnsubscribeOffer(null, this, null, null, null, this, this, MaximumNumberOfDisplay, this, this, this, Delay, this);
        }

        private const int MaximumNumberOfDisplay = 3;
        private static readonly TimeSpan Delay = TimeSpan.FromMinutes(10);
        private readonly List<Action> _dispatchedActions = new List<Action>();
        private bool _started;
        private bool _stopped;
        private DateTime? _lastDisplayTime;
        private DateTime? _lastKeyActivationTime;
        private TimeSpan? _sleptFor;
    }
}
