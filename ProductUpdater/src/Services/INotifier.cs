/*
 * Describes a notifier that reports readiness, display state and several timestamps, and offers
 * Notify plus a statistics flag that callers can set.
 */
using System;

namespace ProductUpdater.Services
{
    public interface INotifier
    {
        DateTime LastNotificationTime { get; }
        DateTime LastNotificationPopupTimeProvidedByApplication { get; }
        DateTime LastNotificationPopupTimeProvidedByInstaller { get; }
        DateTime InstallationTimestamp { get; }
        bool IsReady { get; }
        bool HasBeenDisplayed { get; }
        bool NotificationWasShownAfterUpdateOrInstallation { get; }

        bool ShouldSendStatistics { get; set; }
        void Notify();

        NotificationType NotificationType { get; }
    }

    /// <summary>
    /// Tells apart notifiers that announce an update from those that present an offer.
    /// </summary>
    public enum NotificationType
    {
        Update,
        Offer
    }
}
