/*
 * Exercises RegistryManager under HKEY_CURRENT_USER, using a key named with a fresh GUID for each
 * test instance. Dispose deletes that key's whole tree afterwards, and passing false means no
 * exception is thrown if a test never created the key.
 */
namespace Tests
{
    using System;
    using Microsoft.Win32;
    using UI.Theme;
    using Xunit;

    public class RegistryManagerTests : IDisposable
    {
        private readonly string _applicationName = "UI.Theme.Tests." + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\" + _applicationName, false);
        }

        [Fact]
        public void DoNotDisplayIsKeptForTheUser()
        {
            const string name = "TrialEnded.UI.Donotdisplayfutureerrors";
            // The key doesn't exist yet, so ReadDWORD returns 0.
            Assert.Equal(0, new RegistryManager(_applicationName, true).ReadDWORD(name));

            new RegistryManager(_applicationName, true).Write(name, 1);

            Assert.True(Convert.ToBoolean(new RegistryManager(_applicationName, true).ReadDWORD(name)));
        }

        [Fact]
        public void ReadsTheDefaultValueAsLocateBrowserDoes()
        {
            RegistryManager rm = new RegistryManager(_applicationName, true);
            rm.SubKey += @"\http\shell\open\command";
            // Before the key exists, reading the default value, which has an empty name, returns
            // string.Empty.
            Assert.Equal(string.Empty, rm.Read(string.Empty));

            using (RegistryKey command = rm.BaseRegistryKey.CreateSubKey(rm.SubKey))
            {
                command.SetValue(string.Empty, @"""C:\Program Files\Mozilla Firefox\firefox.exe"" -osint -url ""%1""");
            }

            Assert.Contains("firefox.exe", rm.Read(string.Empty).ToLower());
        }
    }
}
