using Newtonsoft.Json;

namespace ProductUpdater.Model
{
    public class Settings
    {
        public Settings(string json)
        {
            // PopulateObject sets only the keys present in json. Absent sections stay null and
            // absent values keep their initializers.
            JsonConvert.PopulateObject(json, this);
        }

        /// <summary>
        /// With this constructor every section stays null.
        /// </summary>
        internal Settings()
        { }

        [JsonProperty("Real_Update_Tray")]
        public RealUpdateTray RealUpdateTray { get; set; }

        [JsonProperty("Fake_Update_Tray")]
        public FakeUpdateTray FakeUpdateTray { get; set; }

        [JsonProperty("Offer_Tray")]
        public OfferTray Offer { get; set; }

        [JsonProperty("OfferOnUnsubscribe_MaximumNumberOfDisplay")]
        public int OfferOnUnsubscribeMaximumNumberOfDisplay { get; set; }

        [JsonProperty("Push_Notifications")]
        public PushNotifications PushNotifications { get; set; }
    }

    [JsonObject]
    public class PushNotifications
    {
        [JsonProperty("Enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("RetryTimeoutInMinutes")]
        public int RetryTimeoutInMinutes { get; set; }

        [JsonProperty("LongPollingTimeoutInMinutes")]
        public int LongPollingTimeoutInMinutes { get; set; }
    }

    [JsonObject]
    public class OfferTray
    {
        [JsonProperty("Enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("ShowSinceDaysAfterInstallation")]
        public int ShowSinceDaysAfterInstallation { get; set; } = 2;

        [JsonProperty("IntervalBetweenOfferAndUpdateInMinutes")]
        public double IntervalBetweenOfferAndUpdateInMinutes { get; set; } = 5;
    }

    [JsonObject]
    public class RealUpdateTray
    {
        [JsonProperty("CycleIntervalInHours")]
        public double CycleIntervalInHours { get; set; }

        [JsonProperty("ShowRepeatedly")]
        public bool ShowRepeatedly { get; set; }

        [JsonProperty("Enabled")]
        public bool IsEnabled { get; set; }
    }

    [JsonObject]
    public class FakeUpdateTray
    {
        /// <summary>
        /// The JSON name keeps the spelling "Fist". Renaming it stops existing settings from being
        /// read.
        /// </summary>
        [JsonProperty("FakeUpdateFistShowInDays")]
        public double FakeUpdateFirstShownInDays { get; set; }

        [JsonProperty("CycleIntervalInDays")]
        public double CycleIntervalInDays { get; set; }

        [JsonProperty("IntervalBetweenProductsInMinutes")]
        public double IntervalBetweenProductsInMinutes { get; set; }

        [JsonProperty("Enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("FakeUpdateTrayTimeShownInSec")]
        public int FakeUpdateTrayTimeShownInSec { get; set; }

        /// <summary>
        /// With DefaultValueHandling.Populate an absent key yields -1 rather than null. Only an
        /// explicit JSON null gives null.
        /// </summary>
        [JsonProperty("UpdateDayOfWeek", DefaultValueHandling = DefaultValueHandling.Populate)]
        [System.ComponentModel.DefaultValue(-1)]
        public int? UpdateDayOfWeek { get; set; }

        /// <summary>
        /// Defaults to 1 day when absent, whereas FakeUpdateFirstShownInDays has no initializer and
        /// stays 0.
        /// </summary>
        [JsonProperty("FakeUpdateFirstShownSinceDaysAfterInstallation")]
        public double FakeUpdateFirstShownSinceDaysAfterInstallation { get; set; } = 1;
    }
}
