/*
 * Tests LicenceUtils' licence check against the registry values it reads and writes, with
 * activation that refuses every request. Each test starts with an e-mail address stored under the
 * app's key. Dispose deletes the values the check may leave behind and clears Program.License, so
 * no test sees another's licence or client id.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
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
            // With an address already stored, the check has no reason to prompt for one.
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "Email", "user@example.com");
        }

        public void Dispose()
        {
            // DeleteValue with false ignores values that are absent, so cleanup works whatever a
            // test left behind.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + Program.AssemblyTitle, true))
                foreach (string name in new[] { "Email", "License", "LastRunDate" })
                    key.DeleteValue(name, false);
            // ClientID sits directly under Software, read without an app name, unlike the other
            // values.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software", true))
                key.DeleteValue("ClientID", false);
            Program.License = null;
        }

        [Fact]
        public async Task StoredEmailWithoutLicenceIsActivatedOnlineAndRefused()
        {
            // With no stored licence the check must end false, yet still record a LastRunDate and
            // a ClientID that parses as a Guid.
            Assert.False(await LicenceUtils.CheckLicenseStatusAsync());
            Assert.Null(Program.License);
            Assert.NotNull(RegistrySettings.ReadRegistry(Program.AssemblyTitle, "LastRunDate"));
            Assert.True(Guid.TryParse(RegistrySettings.ReadRegistry("ClientID"), out _));
        }

        [Fact]
        public async Task CancelledEmailPromptEndsTheCheck()
        {
            // An empty address is expected to make the check show QLicenseEmailForm.
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "Email", "");
            string message = null;
            // The prompt runs modally on this thread; its message loop still dispatches this
            // WinForms timer's Tick, which finds the open prompt every 100 ms, records its extra
            // message and cancels it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    QLicenseEmailForm prompt = Application.OpenForms.OfType<QLicenseEmailForm>().FirstOrDefault();
                    if (prompt != null)
                    {
                        message = prompt.qLicenseEmailControl.customMessage.Text;
                        prompt.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                Assert.False(await LicenceUtils.CheckLicenseStatusAsync());
            }
            // Cancelling must leave the stored address empty rather than remove or replace it.
            Assert.Equal("your free perpetual license.", message);
            Assert.Equal("", RegistrySettings.ReadRegistry(Program.AssemblyTitle, "Email"));
        }

        /// <summary>
        /// A stored licence that is not base64, or whose signature fails to verify, must give false
        /// and leave Program.License null.
        /// </summary>
        [Theory]
        [InlineData("not base64")]
        // A licence that never expires, whose signature doesn't match it.
        [InlineData("PEdlbmVyaWNMaWNlbnNlPjxFeHBpcnlEYXRlPjk5OTktMTItMzFUMDA6MDA6MDA8L0V4cGlyeURhdGU+PFNpZ25hdHVyZSB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC8wOS94bWxkc2lnIyI+PFNpZ25lZEluZm8+PENhbm9uaWNhbGl6YXRpb25NZXRob2QgQWxnb3JpdGhtPSJodHRwOi8vd3d3LnczLm9yZy9UUi8yMDAxL1JFQy14bWwtYzE0bi0yMDAxMDMxNSIvPjxTaWduYXR1cmVNZXRob2QgQWxnb3JpdGhtPSJodHRwOi8vd3d3LnczLm9yZy8yMDAwLzA5L3htbGRzaWcjcnNhLXNoYTEiLz48UmVmZXJlbmNlIFVSST0iIj48VHJhbnNmb3Jtcz48VHJhbnNmb3JtIEFsZ29yaXRobT0iaHR0cDovL3d3dy53My5vcmcvMjAwMC8wOS94bWxkc2lnI2VudmVsb3BlZC1zaWduYXR1cmUiLz48L1RyYW5zZm9ybXM+PERpZ2VzdE1ldGhvZCBBbGdvcml0aG09Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvMDkveG1sZHNpZyNzaGExIi8+PERpZ2VzdFZhbHVlPkFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQT08L0RpZ2VzdFZhbHVlPjwvUmVmZXJlbmNlPjwvU2lnbmVkSW5mbz48U2lnbmF0dXJlVmFsdWU+QUFBQTwvU2lnbmF0dXJlVmFsdWU+PC9TaWduYXR1cmU+PC9HZW5lcmljTGljZW5zZT4=")]
        public async Task StoredLicenceThatFailsToVerifyIsRefused(string licence)
        {
            // LastRunDate is stored as the current time in file-time form, next to the licence
            // under test.
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "LastRunDate", DateTime.Now.ToFileTime().ToString());
            RegistrySettings.WriteRegistry(Program.AssemblyTitle, "License", licence);
            Assert.False(await LicenceUtils.CheckLicenseStatusAsync());
            Assert.Null(Program.License);
        }

        [Fact]
        public void ShowLicenseInfoPrintsEachMarkedProperty()
        {
            // The original writer is restored in finally, so a failing assert doesn't leave later
            // tests writing into this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                LicenceUtils.ShowLicenseInfo();
                // With Program.License null nothing at all may be printed.
                Assert.Equal("", output.ToString());
                Guid clientId = Guid.NewGuid();
                DateTime expiry = new DateTime(2030, 1, 2);
                Program.License = new GenericLicense.GenericLicense { Email = "user@example.com", ClientID = clientId, ExpiryDate = expiry };
                LicenceUtils.ShowLicenseInfo();
                // Email and Client ID are marked Upper and must print upper-cased; the expiry is
                // expected in DateTime's default text, each line ending in \r\n.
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
