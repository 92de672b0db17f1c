using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ProductUpdater.Services;
using Xunit;

namespace ProductUpdater.Tests
{
    public class UpdateDownloaderTests
    {
        [Fact]
        public async Task DownloadWritesTheInstallerIntoTheTempFolderAndAsksForTheUpdateType()
        {
            // Port 0 lets the system pick a free port; stopping the listener releases it for
            // HttpListener.
            var port = GetFreePort();
            var installerPath = Path.Combine(Path.GetTempPath(), "ProductUpdaterTests.exe");
            string requestedUpdateType = null;

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // GetContext blocks until a request arrives, so serving runs on another task while
                // Download runs here.
                var serving = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    requestedUpdateType = context.Request.QueryString["updateType"];
                    var installer = Encoding.ASCII.GetBytes("installer");
                    context.Response.OutputStream.Write(installer, 0, installer.Length);
                    context.Response.Close();
                });

                try
                {
                    new UpdateDownloader().Download(new Uri($"http://127.0.0.1:{port}/installer?segment=fvc"), "ProductUpdaterTests", "fake");
                    // Awaiting makes sure requestedUpdateType is set and lets server exceptions
                    // fail the test.
                    await serving;

                    Assert.Equal("installer", File.ReadAllText(installerPath));
                    Assert.Equal("fake", requestedUpdateType);
                }
                finally
                {
                    // This deletes the installer even when an assertion fails.
                    File.Delete(installerPath);
                }
            }
        }

        private static int GetFreePort()
        {
            var tcpListener = new TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            var port = ((IPEndPoint) tcpListener.LocalEndpoint).Port;
            tcpListener.Stop();
            return port;
        }
    }
}
