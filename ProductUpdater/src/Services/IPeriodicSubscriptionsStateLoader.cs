/*
 * Describes a loader with Start and Stop that reports loaded subscription states through an event.
 */
using System;
using System.Collections.Generic;
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    public interface IPeriodicSubscriptionsStateLoader
    {
        void Start();
        void Stop();

        event Action<IEnumerable<Subscription>> SubscriptionsStateLoaded;
    }
}
