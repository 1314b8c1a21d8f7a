using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using QLicense.Activation;
using Xunit;

// Program.License, the registry and Settings.Default are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FunctionGenerator.Tests
{
    public class LicenceUtilsTests : IDisposable
    {
        public LicenceUtilsTests()
        {
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "Email", "user@example.com");
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + Program.AssemblyTitle, true))
                foreach (string name in new[] { "Email", "License", "LastRunDate" })
                    key.DeleteValue(name, false);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software", true))
                key.DeleteValue("ClientID", false);
            Program.License = null;
        }

        [Fact]
        public async Task StoredEmailWithoutLicenceIsActivatedOnlineAndRefused()
        {
            Assert.False(await LicenceUtils.CheckLicenseStatusAsync());
            Assert.Null(Program.License);
            Assert.NotNull(RegistrySettings.ReadRegistry(Program.AssemblyTitle, "LastRunDate"));
            Assert.True(Guid.TryParse(RegistrySettings.ReadRegistry("ClientID"), out _));
        }

        [Theory]
        [InlineData("not base64")]
        [InlineData("PEdlbmVyaWNMaWNlbnNlPjxFeHBpcnlEYXRlPjk5OTktMTItMzFUMDA6MDA6MDA8L0V4cGlyeURhdGU+PC9HZW5lcmljTGljZW5zZT4=")] // unsigned
        public async Task StoredLicenceThatFailsToVerifyIsRefused(string licence)
        {
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "LastRunDate", DateTime.Now.ToFileTime().ToString());
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "License", licence);
            Assert.False(await LicenceUtils.CheckLicenseStatusAsync());
            Assert.Null(Program.License);
        }

        [Fact]
        public void ShowLicenseInfoPrintsEachMarkedProperty()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                LicenceUtils.ShowLicenseInfo();
                Assert.Equal("", output.ToString());
                Guid clientId = Guid.NewGuid();
                DateTime expiry = new DateTime(2030, 1, 2);
                Program.License = new GenericLicense.GenericLicense { Email = "user@example.com", ClientID = clientId, ExpiryDate = expiry };
                LicenceUtils.ShowLicenseInfo();
                Assert.Contains("Email: USER@EXAMPLE.COM\r\n", output.ToString());
                Assert.Contains("Client ID: " + clientId.ToString().ToUpper() + "\r\n", output.ToString());
                Assert.Contains("Expiry Date: " + expiry + "\r\n", output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
