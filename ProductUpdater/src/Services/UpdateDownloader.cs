using System;
using System.IO;
using System.Net;

namespace ProductUpdater.Services
{
    /// <summary>
    /// Downloads the online installer, asked for the update type, into the user's temp folder as localName.exe.
    /// </summary>
    public class UpdateDownloader : IUpdateDownloader
    {
        public void Download(Uri onlineInstallerUrl, string localName, string updateType)
        {
            // Appends to any existing query: …/setup.exe becomes …/setup.exe?updateType=x, and
            // …/setup.exe?a=1 becomes …?a=1&updateType=x.
            var separator = string.IsNullOrEmpty(onlineInstallerUrl.Query) ? "?" : "&";
            var downloadUri = new Uri($"{onlineInstallerUrl.AbsoluteUri}{separator}updateType={Uri.EscapeDataString(updateType)}");

            using (var webClient = new WebClient())
                webClient.DownloadFile(downloadUri, Path.Combine(Path.GetTempPath(), localName + ".exe"));
        }
    }
}
