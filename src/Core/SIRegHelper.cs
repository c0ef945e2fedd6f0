using Microsoft.Win32;

namespace EVMETOR.Core
{
    /// <summary>
    /// Registry access by full key names, such as HKEY_LOCAL_MACHINE\SOFTWARE\...
    /// </summary>
    public static class SIRegHelper
    {
        /// <summary>
        /// Creates the key if needed and sets the value.
        /// </summary>
        public static void SetRegistryKey(string key, string name, string value)
        {
            Registry.SetValue(key, name, value);
        }

        /// <summary>
        /// Reads a value, or returns defaultValue when the key or value is missing.
        /// </summary>
        public static string GetRegistryKey(string key, string name, string defaultValue)
        {
            object value = Registry.GetValue(key, name, defaultValue);
            return value == null ? defaultValue : value.ToString();
        }

        public static bool IsRegKeyExists(string key, string name)
        {
            return Registry.GetValue(key, name, null) != null;
        }

        /// <summary>
        /// Deletes subKey and everything below it. A missing parent or subkey is no error.
        /// </summary>
        public static void DelRegistryTree(string parentKey, string subKey)
        {
            string[] parts = parentKey.TrimEnd('\\').Split(new[] { '\\' }, 2);
            RegistryKey root = parts[0] == "HKEY_CURRENT_USER" ? Registry.CurrentUser : Registry.LocalMachine;
            using (RegistryKey parent = parts.Length > 1 ? root.OpenSubKey(parts[1], true) : root)
            {
                if (parent != null)
                {
                    parent.DeleteSubKeyTree(subKey, false);
                }
            }
        }
    }
}
