/*
 * Pairs a NotificationReceived event carrying a Notification with a parameterless Subscribe
 * method.
 */
using System;

namespace ProductUpdater.Services
{
    public interface IPushNotificationManager
    {
        event Action<Notification> NotificationReceived;

        void Subscribe();
    }
}
