/*
 * Downloads from the online installer Uri, given a local name and an update type string.
 */
using System;

namespace ProductUpdater.Services
{
    public interface IUpdateDownloader
    {
        void Download(Uri onlineInstallerUrl, string localName, string updateType);
    }
}
