/*
 * Answers whether a newer version exists for the given IDravotoApplication instance.
 */
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    public interface IUpdateChecker
    {
        bool IsNewVersionAvailable(IDravotoApplication dravotoApplication);
    }
}
