/*
 * Supplies the online installer address as a Uri through one parameterless method.
 */
using System;

namespace ProductUpdater.Services
{
    public interface IOnlineInstallerUrlProvider
    {
        Uri GetOnlineInstallerUrl();
    }
}
