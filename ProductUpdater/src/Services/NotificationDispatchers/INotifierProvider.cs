/*
 * Hands out the next INotifier and takes the last notification time to record.
 */
namespace ProductUpdater.Services.NotificationDispatchers
{
    public interface INotifierProvider
    {
        INotifier GetNextNotifier();
        void UpdateLastNotificationTime(System.DateTime lastNotificationTime);
    }
}
