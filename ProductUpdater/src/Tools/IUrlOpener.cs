/*
 * Opens a URI through a parameterless method, so the target comes from the implementation rather
 * than the caller.
 */
namespace ProductUpdater.Tools
{
    public interface IUrlOpener
    {
        void OpenUri();
    }
}
