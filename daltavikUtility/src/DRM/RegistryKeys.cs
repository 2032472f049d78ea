using System;
using Microsoft.Win32;

namespace DRM.Utility
{
    /// <summary>
    /// Reads and writes string values under one registry hive, named as "CURRENT_USER".
    /// </summary>
    public class RegistryKeys
    {
        private RegistryKey root;

        public RegistryKeys(string hive)
        {
            root = RegistryKey.OpenBaseKey((RegistryHive)Enum.Parse(typeof(RegistryHive), hive.Replace("_", ""), true), RegistryView.Default);
        }

        /// <summary>
        /// The value's text, or defaultValue when the key or the value is missing.
        /// </summary>
        public string GetRegVal(string path, string name, string defaultValue)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }

        public void SetRegVal(string path, string name, string value)
        {
            using (RegistryKey key = root.OpenSubKey(path, true))
            {
                key.SetValue(name, value);
            }
        }

        public void CreateRegKey(string path)
        {
            root.CreateSubKey(path).Close();
        }
    }
}
