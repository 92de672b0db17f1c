using Newtonsoft.Json;
using ProductUpdater.Model;
using Xunit;

namespace ProductUpdater.Tests
{
    public class JsonModelTests
    {
        [Fact]
        public void AFullSettingsDocumentFillsEverySection()
        {
            // Section and key names differ from the properties they fill: Offer_Tray fills Offer,
            // Enabled fills IsEnabled, and FakeUpdateFistShowInDays fills
            // FakeUpdateFirstShownInDays.
            var settings = new Settings(@"{
                'Real_Update_Tray': { 'CycleIntervalInHours': 12, 'ShowRepeatedly': true, 'Enabled': true },
                'Fake_Update_Tray': { 'FakeUpdateFistShowInDays': 3, 'CycleIntervalInDays': 7, 'IntervalBetweenProductsInMinutes': 30,
                    'Enabled': true, 'FakeUpdateTrayTimeShownInSec': 20, 'UpdateDayOfWeek': 2, 'FakeUpdateFirstShownSinceDaysAfterInstallation': 4 },
                'Offer_Tray': { 'Enabled': true, 'ShowSinceDaysAfterInstallation': 5, 'IntervalBetweenOfferAndUpdateInMinutes': 15 },
                'OfferOnUnsubscribe_MaximumNumberOfDisplay': 3,
                'Push_Notifications': { 'Enabled': true, 'RetryTimeoutInMinutes': 10, 'LongPollingTimeoutInMinutes': 60 }
            }");

            // The real tray's cycle is in hours, while the fake tray's is in days.
            Assert.Equal(12, settings.RealUpdateTray.CycleIntervalInHours);
            Assert.True(settings.RealUpdateTray.ShowRepeatedly && settings.RealUpdateTray.IsEnabled);
            Assert.Equal(3, settings.FakeUpdateTray.FakeUpdateFirstShownInDays);
            Assert.Equal(7, settings.FakeUpdateTray.CycleIntervalInDays);
            Assert.Equal(30, settings.FakeUpdateTray.IntervalBetweenProductsInMinutes);
            Assert.True(settings.FakeUpdateTray.IsEnabled);
            Assert.Equal(20, settings.FakeUpdateTray.FakeUpdateTrayTimeShownInSec);
            Assert.Equal(2, settings.FakeUpdateTray.UpdateDayOfWeek);
            Assert.Equal(4, settings.FakeUpdateTray.FakeUpdateFirstShownSinceDaysAfterInstallation);
            Assert.True(settings.Offer.IsEnabled);
            Assert.Equal(5, settings.Offer.ShowSinceDaysAfterInstallation);
            Assert.Equal(15, settings.Offer.IntervalBetweenOfferAndUpdateInMinutes);
            Assert.Equal(3, settings.OfferOnUnsubscribeMaximumNumberOfDisplay);
            Assert.True(settings.PushNotifications.IsEnabled);
            Assert.Equal(10, settings.PushNotifications.RetryTimeoutInMinutes);
            Assert.Equal(60, settings.PushNotifications.LongPollingTimeoutInMinutes);
        }

        [Fact]
        public void SettingsWithoutTheOptionalFieldsKeepTheirDefaults()
        {
            // Each section holds only Enabled, so every asserted value is a default. These are
            // UpdateDayOfWeek -1, the first fake update 1 day after installation, and the offer 2
            // days after installation. The offer also comes 5 minutes apart from an update.
            var settings = new Settings("{ 'Fake_Update_Tray': { 'Enabled': true }, 'Offer_Tray': { 'Enabled': true } }");

            Assert.Equal(-1, settings.FakeUpdateTray.UpdateDayOfWeek);
            Assert.Equal(1, settings.FakeUpdateTray.FakeUpdateFirstShownSinceDaysAfterInstallation);
            Assert.Equal(2, settings.Offer.ShowSinceDaysAfterInstallation);
            Assert.Equal(5, settings.Offer.IntervalBetweenOfferAndUpdateInMinutes);
        }

        [Fact]
        public void ANotificationBetweenAppsNeedsItsAction()
        {
            var notification = JsonConvert.DeserializeObject<NotificationBetweenAppModel>(
                "{ 'Action': 'ShowOffer', 'DelayTimeMilliseconds': 1500 }");

            Assert.Equal("ShowOffer", notification.Action);
            Assert.Equal(1500, notification.DelayTimeMilliseconds);
            // A null delay is accepted and stays null.
            Assert.Null(JsonConvert.DeserializeObject<NotificationBetweenAppModel>(
                "{ 'Action': 'ShowOffer', 'DelayTimeMilliseconds': null }").DelayTimeMilliseconds);
            // Action is Required.Always, so a document without it throws.
            Assert.Throws<JsonSerializationException>(() =>
                JsonConvert.DeserializeObject<NotificationBetweenAppModel>("{ 'DelayTimeMilliseconds': 1500 }"));
        }
    }
}
