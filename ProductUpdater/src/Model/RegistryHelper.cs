using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    internal class RegistryHelper : IRegistryHelper
    {
        public bool ReadBool(RegistryKey registryKey, string path, string keyName)
        {
            using (var key = registryKey.OpenSubKey(path))
            {
                var stringValue = key?.GetValue(keyName) as string;

                // Only the string value "1" reads as true. A missing key, a missing value or a
                // non-string value returns false.
                return stringValue == "1";
            }
        }

        public void WriteBool(bool value, string path, string keyName)
        {
            // Writes always go under CurrentUser, whatever root the matching read uses.
            // CreateSubKey creates the path if it is absent.
            using (var key = Registry.CurrentUser.CreateSubKey(path))
                key.SetValue(keyName, value ? "1" : "0");
        }

        public (bool succeeded, DateTime value) ReadDateTime(RegistryKey registryKey, string path, string keyName,
            CultureInfo cultureInfo)
        {
            using (var key = registryKey.OpenSubKey(path))
            {
                if (key == null)
                    return (false, default(DateTime));

                // A missing or non-string value makes TryParse fail, which returns false with a
                // default DateTime.
                var resultSucceeded = DateTime.TryParse(key.GetValue(keyName) as string, cultureInfo,
                    DateTimeStyles.None, out var value);

                return (resultSucceeded, value);
            }
        }

        public void WriteDateTime(DateTime value, string path, string keyName, CultureInfo cultureInfo)
        {
            // The date is formatted with cultureInfo. Read it back with the same culture, or
            // parsing may fail or swap day and month.
            using (var key = Registry.CurrentUser.CreateSubKey(path))
                key.SetValue(keyName, value.ToString(cultureInfo));
        }

        public string ReadString(RegistryKey registryKey, string path, string keyName)
        {
            using (var key = registryKey.OpenSubKey(path))
            {
                if (key == null)
                    return string.Empty;

                try
                {
                    var value = key.GetValue(keyName);

                    if (value != null)
                        return value.ToString();

                    // Names in _namesAllowToBeNull give an empty string when their value is
                    // absent.
                    if (_namesAllowToBeNull.Contains(keyName))
                        return string.Empty;

                    // Other absent names throw, but the catch below turns this into string.Empty
                    // too.
                    throw new ArgumentException($"{keyName} could not find in {key.Name}");
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public void WriteString(string value, string path, string keyName)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(path))
                key.SetValue(keyName, value);
        }

        private readonly List<string> _namesAllowToBeNull = new List<string> { "TargetGroup" };
    }
}
