namespace ProductUpdater.Services
{
    public class Notification
    {
    }
}
