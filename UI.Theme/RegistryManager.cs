namespace UI.Theme
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// Reads and writes an application's values in the registry.
    /// </summary>
    public class RegistryManager
    {
        /// <summary>
        /// Creates a RegistryManager class instance on SOFTWARE\applicationName.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <param name="currentUser">True for HKEY_CURRENT_USER, false for HKEY_LOCAL_MACHINE.</param>
        public RegistryManager(string applicationName, bool currentUser = false)
        {
            // Writes under LocalMachine, the default, usually need administrator rights.
            BaseRegistryKey = currentUser ? Registry.CurrentUser : Registry.LocalMachine;
            SubKey = @"SOFTWARE\" + applicationName;
        }

        /// <summary>
        /// Gets or sets the registry hive that SubKey is under.
        /// </summary>
        public RegistryKey BaseRegistryKey { get; set; }

        /// <summary>
        /// Gets or sets the path of the key that is read and written.
        /// </summary>
        public string SubKey { get; set; }

        /// <summary>
        /// Reads a value as a string.
        /// </summary>
        /// <param name="name">The value's name; string.Empty for the key's default value.</param>
        /// <returns>The value, or string.Empty where the key or the value is missing.</returns>
        public string Read(string name)
        {
            using (RegistryKey key = BaseRegistryKey.OpenSubKey(SubKey))
            {
                // A missing key gives empty through the null check and a missing value through the
                // GetValue default. A non-string value becomes text, e.g. DWORD 1 gives "1".
                return key == null ? string.Empty : Convert.ToString(key.GetValue(name, string.Empty));
            }
        }

        /// <summary>
        /// Reads a DWORD value.
        /// </summary>
        /// <param name="name">The value's name.</param>
        /// <returns>The value, or 0 where the key or the value is missing.</returns>
        public int ReadDWORD(string name)
        {
            using (RegistryKey key = BaseRegistryKey.OpenSubKey(SubKey))
            {
                // A string value such as "5" is parsed; a non-numeric string throws
                // FormatException.
                return key == null ? 0 : Convert.ToInt32(key.GetValue(name, 0));
            }
        }

        /// <summary>
        /// Writes a DWORD value, creating the key where needed.
        /// </summary>
        /// <param name="name">The value's name.</param>
        /// <param name="value">The value to write.</param>
        public void Write(string name, int value)
        {
            // This creates the key where missing, or opens it writable where it exists.
            using (RegistryKey key = BaseRegistryKey.CreateSubKey(SubKey))
            {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }
    }
}
