/*
 * Lists three analytics events, one each for show, click and close in the main window.
 */
namespace ProductUpdater.Tools
{
    internal enum AnalyticsEventType
    {
        ShowFakeInMainWindow,
        ClickFakeInMainWindow,
        CloseFakeInMainWindow
    }
}
