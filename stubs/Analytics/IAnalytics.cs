// Stand-in for the maker's Analytics library: the event handler that the caller hands in and the updater's event.
namespace Analytics
{
    public interface IAnalytics
    {
        void HandleEvent(Events.ProductUpdater.CustomProductUpdaterEvent analyticsEvent);
    }
}

namespace Analytics.Events.ProductUpdater
{
    public class CustomProductUpdaterEvent
    {
        public CustomProductUpdaterEvent(string category, string eventName)
        {
            Category = category;
            EventName = eventName;
        }

        public string Category { get; }

        public string EventName { get; }
    }
}
