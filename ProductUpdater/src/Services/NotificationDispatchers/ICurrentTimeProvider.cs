/*
 * Wraps reading the current date and time behind one method that returns a DateTime.
 */
using System;

namespace ProductUpdater.Services.NotificationDispatchers
{
    public interface ICurrentTimeProvider
    {
        DateTime GetCurrentDateTime();
    }
}
