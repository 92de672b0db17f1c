namespace ProductUpdater.Tools
{
    public interface IScheduler
    {
    }
}
