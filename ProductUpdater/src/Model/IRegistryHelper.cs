using System;
using System.Globalization;
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    /// <summary>
    /// Reads take a root RegistryKey and writes take none. Pass the same CultureInfo to
    /// ReadDateTime and WriteDateTime so that dates round-trip.
    /// </summary>
    public interface IRegistryHelper
    {
        (bool succeeded, DateTime value) ReadDateTime(RegistryKey registryKey, string path, string keyName, CultureInfo cultureInfo);

        void WriteDateTime(DateTime value, string path, string keyName, CultureInfo cultureInfo);

        bool ReadBool(RegistryKey registryKey, string path, string keyName);

        void WriteBool(bool value, string path, string keyName);

        string ReadString(RegistryKey registryKey, string path, string keyName);

        void WriteString(string value, string path, string keyName);
    }
}
