/*
 * Builds an IScheduler for a given action and TimeSpan interval.
 */
using System;
using ProductUpdater.Tools;

namespace ProductUpdater.Services
{
    public interface ISchedulerFactory
    {
        IScheduler CreateSchedulerFor(Action action, TimeSpan interval);
    }
}
