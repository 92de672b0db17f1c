using Microsoft.Win32;
using ProductUpdater.Model;

namespace ProductUpdater.Services
{
    public class SegmentProvider : ISegmentProvider
    {
        public SegmentProvider(IRegistryHelper registryHelper, string applicationSettingsRegistryPath)
        {
            _registryHelper = registryHelper;
            _applicationSettingsRegistryPath = applicationSettingsRegistryPath;
        }

        /// <summary>
        /// Reads the TargetGroup value under LocalMachine. The tests expect an empty string when
        /// the value is absent.
        /// </summary>
        public string GetSegmentName()
        {
            return _registryHelper.ReadString(Registry.LocalMachine, _applicationSettingsRegistryPath, TargetGroup);
        }

        private const string TargetGroup = "TargetGroup";
        private readonly IRegistryHelper _registryHelper;
        private readonly string _applicationSettingsRegistryPath;
    }
}
