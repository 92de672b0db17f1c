using System;
using Common.Tools;
using Common.Tools.Web;
using Microsoft.Win32;
using ProductUpdater.Model;
using ProductUpdater.Services;
using Toolbox.UriTools;
using Xunit;

namespace ProductUpdater.Tests
{
    /// <summary>
    /// The test class serves as both the environment and the HTTP client, and it records the
    /// requested URI.
    /// </summary>
    public class OnlineInstallerUrlTests : IEnvironmentProvider, IHttpClient, IDisposable
    {
        [Fact]
        public void TheServiceGetsTheSegmentAndTheTargetGroupAndAnswersTheUrl()
        {
            // Writing under LocalMachine needs write rights to that hive. Dispose removes the key
            // after each test.
            using (var key = Registry.LocalMachine.CreateSubKey(ApplicationPath))
                key.SetValue("TargetGroup", "fvcd");
            var segmentProvider = new SegmentProvider(new RegistryHelper(), ApplicationPath);

            var url = new UrlDistributionOnlineInstallerUrlProvider(this, "fvc", this, segmentProvider).GetOnlineInstallerUrl();

            Assert.Equal("?segment=fvc&targetGroup=fvcd", _requestedUri.Query);
            Assert.Equal(new Uri("http://localhost/fvc_installer.exe"), url);
        }

        [Fact]
        public void WithNoTargetGroupTheSegmentNameIsEmpty()
        {
            // The key exists but holds no TargetGroup value.
            Registry.LocalMachine.CreateSubKey(ApplicationPath).Dispose();

            Assert.Equal(string.Empty, new SegmentProvider(new RegistryHelper(), ApplicationPath).GetSegmentName());
        }

        public Uri UrlDistributionServiceUri => new Uri("http://localhost/online-installers");

        string IHttpClient.GetString(Uri uri)
        {
            _requestedUri = uri;
            // The trailing newline checks that the provider trims the reply.
            return "http://localhost/fvc_installer.exe\n";
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(ApplicationPath, false);
        }

        private const string ApplicationPath = @"Software\ProductUpdaterTests";
        private Uri _requestedUri;
    }
}
