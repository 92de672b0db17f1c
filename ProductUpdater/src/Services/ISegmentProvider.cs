/*
 * Returns the segment name as a string from one parameterless method.
 */
namespace ProductUpdater.Services
{
    public interface ISegmentProvider
    {
        string GetSegmentName();
    }
}
