using System;
using System.Reflection;
using System.Windows.Forms;
using QLicense;

namespace FunctionGenerator
{
    static class Program
    {
        /// <summary>
        /// The licence server's address; the licence server's stand-in connects nowhere.
        /// </summary>
        public const string ActivationURL = "http://localhost/QLicense/Activate";

        /// <summary>
        /// The licence loaded by LicenceUtils, or null.
        /// </summary>
        public static LicenseData License { get; set; }

        public static string AssemblyTitle => typeof(Program).Assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;

        public static string AssemblyVersion => typeof(Program).Assembly.GetName().Version.ToString();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();
            // The window stays disabled while the licence is checked, and closes when the check fails.
            mainForm.Load += async (sender, e) =>
            {
                mainForm.Enabled = false;
                bool licensed = await LicenceUtils.CheckLicenseStatusAsync();
                // Enabled first: Mono doesn't close a disabled window.
                mainForm.Enabled = true;
                if (!licensed)
                {
                    mainForm.Close();
                    return;
                }
                LicenceUtils.ShowLicenseInfo();
            };
            Application.Run(mainForm);
        }
    }
}
