using System;
using System.Globalization;
using Microsoft.Win32;
using ProductUpdater.Model;
using Xunit;

namespace ProductUpdater.Tests
{
    public class RegistryHelperTests : IDisposable
    {
        [Fact]
        public void ADateTimeWrittenWithACultureReadsBackEqualAndAMissingKeyDoesNotSucceed()
        {
            var culture = new CultureInfo("ru-RU");
            var value = new DateTime(2026, 3, 14, 15, 9, 26);

            // WriteDateTime takes no root key. The value is read back from CurrentUser with the
            // same culture it was written with.
            _registryHelper.WriteDateTime(value, ApplicationPath, "LastNotificationPopupTime", culture);

            Assert.Equal((true, value), _registryHelper.ReadDateTime(Registry.CurrentUser, ApplicationPath, "LastNotificationPopupTime", culture));
            // A missing subkey reports failure rather than throwing.
            Assert.False(_registryHelper.ReadDateTime(Registry.CurrentUser, ApplicationPath + @"\Missing", "LastNotificationPopupTime", culture).succeeded);
        }

        [Fact]
        public void ReadBoolReadsOneAsTrue()
        {
            _registryHelper.WriteBool(true, ApplicationPath, "Flag");
            Assert.True(_registryHelper.ReadBool(Registry.CurrentUser, ApplicationPath, "Flag"));

            _registryHelper.WriteBool(false, ApplicationPath, "Flag");
            Assert.False(_registryHelper.ReadBool(Registry.CurrentUser, ApplicationPath, "Flag"));
        }

        public void Dispose()
        {
            // Passing false means no exception when a test left no key behind.
            Registry.CurrentUser.DeleteSubKeyTree(ApplicationPath, false);
        }

        private const string ApplicationPath = @"Software\RegistryHelperTests";
        private readonly RegistryHelper _registryHelper = new RegistryHelper();
    }
}
