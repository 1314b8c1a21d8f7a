// Stand-in for the QLicense.Activation library: settings kept in the registry, the e-mail prompt,
// and the licence server, which here refuses every activation and connects nowhere.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QLicense.Activation
{
    /// <summary>
    /// Values kept under HKEY_CURRENT_USER\Software, or under Software\app when an app is given.
    /// </summary>
    public static class RegistrySettings
    {
        public static string ReadRegistry(string name) => ReadRegistry(null, name);

        public static string ReadRegistry(string app, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath(app)))
                return key?.GetValue(name) as string;
        }

        public static void WriteRegistry(string name, string value) => WriteRegistry(null, name, value);

        public static void WriteRegistry(string app, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath(app)))
                key.SetValue(name, value);
        }

        private static string KeyPath(string app) => app == null ? "Software" : @"Software\" + app;
    }

    /// <summary>
    /// The licence server's stand-in: every activation is refused and no licence is issued.
    /// </summary>
    public class NetworkLicenseActivate : IDisposable
    {
        public NetworkLicenseActivate(string appName, string version, string url)
        {
            AppName = appName;
        }

        public string AppName { get; set; }

        public string LicenseBASE64String { get; private set; } = string.Empty;

        public bool ActivateLicense(Guid clientId, string email) => false;

        public void Dispose() { }
    }

    public class QLicenseEmailControl : UserControl
    {
        public Label customMessage = new Label { AutoSize = true, Location = new Point(8, 28) };
        public TextBox emailAddressBox = new TextBox { Location = new Point(8, 52), Width = 300 };

        public QLicenseEmailControl()
        {
            Label prompt = new Label { AutoSize = true, Location = new Point(8, 8), Text = "Please enter the e-mail address to which to send" };
            Controls.AddRange(new Control[] { prompt, customMessage, emailAddressBox });
            Size = new Size(320, 80);
        }
    }

    public class QLicenseEmailForm : Form
    {
        public QLicenseEmailControl qLicenseEmailControl = new QLicenseEmailControl();

        public QLicenseEmailForm()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 88) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(236, 88) };
            Controls.AddRange(new Control[] { qLicenseEmailControl, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Licence activation";
        }
    }
}
