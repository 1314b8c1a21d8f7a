/*
 * Decides at startup whether the program may run. It loads a public-key certificate embedded in
 * the assembly, reads a saved Base64 license, a last-run time and an email from the registry, and
 * parses the license against that certificate into Program.License. When no license is stored, or
 * the stored run time is seven or more days old, or parsing reports anything but Valid,
 * CheckLicenseStatusAsync hands over to ValidateLicence. The one exception is an expired license
 * the user declines to renew. ValidateLicence asks for an email if none is saved, activates online
 * with a per-machine client GUID and re-parses the returned license. CheckLicenseStatusAsync must
 * run first, because it fills the certificate bytes that ValidateLicence parses with;
 * ShowLicenseInfo then prints Program.License through reflection.
 */
using GenericLicense;
using QLicense;
using QLicense.Activation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.IO;

namespace FunctionGenerator
{
    class LicenceUtils
    {
        /// <summary>
        /// Raw bytes of the embedded certificate, filled by CheckLicenseStatusAsync and passed to
        /// every license parse, including the one in ValidateLicence, so it stays null until that
        /// method has run.
        /// </summary>
        private static byte[] _certPubicKeyData;

        public static async Task<bool> CheckLicenseStatusAsync()
        {
            // Cleared first so that paths returning before any parse leave no license from an
            // earlier call.
            Program.License = null;

            System.Reflection.Assembly myassemb = Assembly.GetExecutingAssembly();
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) { //load the certificate
                // The resource name must match the default namespace plus folder path, otherwise
                // GetManifestResourceStream returns null and CopyTo throws.
                myassemb.GetManifestResourceStream("FunctionGenerator.QLicenseActivation.LicenseVerify.cer").CopyTo(memoryStream);
                _certPubicKeyData = memoryStream.ToArray();
            };
            #region licence code
            LicenseStatus lstat;
            string rslt = QLicense.Activation.RegistrySettings.ReadRegistry(Program.AssemblyTitle, "License");
            DateTime lastRunDate;
            try
            {
                // The stored value is a FILETIME count as text; a missing or unparsable value
                // lands in the catch, which takes now as the last run and saves it, so a first run
                // is not sent online by the age check.
                lastRunDate = DateTime.FromFileTime(long.Parse(QLicense.Activation.RegistrySettings.ReadRegistry(Program.AssemblyTitle, "LastRunDate")));
            }
            catch
            {
                lastRunDate = DateTime.Now;
                QLicense.Activation.RegistrySettings.WriteRegistry(Program.AssemblyTitle, "LastRunDate", lastRunDate.ToFileTime().ToString());
            }
            string email = QLicense.Activation.RegistrySettings.ReadRegistry(Program.AssemblyTitle, "Email");
            // Example: a date stored eight days ago gives a difference of 8 days, which meets the
            // 7-day limit, so even a stored license is ignored and renewed online.
            if (string.IsNullOrWhiteSpace(rslt) || DateTime.Now - lastRunDate >= TimeSpan.FromDays(7))
            {
                lstat = LicenseStatus.Invalid;
                //no licence found, go get email address and get it online

                if (string.IsNullOrWhiteSpace(email))
                {
                    // Asked here only when no email is saved; the address is stored for
                    // ValidateLicence, which reads it back from the registry.
                    QLicenseEmailForm qform = new QLicenseEmailForm();
                    qform.qLicenseEmailControl.customMessage.Text = "your free perpetual license.";
                    if (qform.ShowDialog() == DialogResult.OK)
                    {
                        // Validation runs only on non-blank text, so an empty box passes the check
                        // and an empty email is written.
                        if (!string.IsNullOrWhiteSpace(qform.qLicenseEmailControl.emailAddressBox.Text) && !IsValidEmail(qform.qLicenseEmailControl.emailAddressBox.Text))
                        {
                            MessageBox.Show("The email address that you have entered appears to be invalid. Please restart this program and try again.", "Invalid Email", MessageBoxButtons.OK, MessageBoxIcon.Question);
                            return false;
                        }
                        QLicense.Activation.RegistrySettings.WriteRegistry(Program.AssemblyTitle, "Email", qform.qLicenseEmailControl.emailAddressBox.Text);
                    }
                    else
                    {
                        // Cancelling the dialog ends the license check with false.
                        return false;
                    }
                    qform.Dispose();
                }
            }
            else //can be invalid
            {
                string ErrMessage;
                // The parse both yields the license object and sets lstat, which picks the branch
                // below; ErrMessage is not read.
                Program.License = LicenseHandler.ParseLicenseFromBASE64String(typeof(GenericLicense.GenericLicense), Program.AssemblyTitle, rslt, _certPubicKeyData, out lstat, out ErrMessage);


            }
            // Only Valid returns true without going online.
            switch (lstat)
            {
                case LicenseStatus.Valid:

                    //License is Valid!!: Please proceed with methods of your program as normal etc. Here and its current state!

                    return true;
                case LicenseStatus.Expired:

                    // A Yes answer renews through the same online activation used for invalid
                    // licenses.
                    if (MessageBox.Show($"Your license has expired on {Program.License.ExpiryDate}" + Environment.NewLine + "Would you like to renew it? (Y/N)", "License Expired", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        return await Task.Run(() =>
                        {
                            return ValidateLicence();
                        });
                    }
                    else
                    {
                        MessageBox.Show("The license to use this software has expired.", "License Expired", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                // Parsed as valid, but the library asks for an online check, so activation is
                // repeated and its result replaces Program.License.
                case LicenseStatus.ValidPromptForInternetCheck: //check online
                    return await Task.Run(() =>
                    {
                        return ValidateLicence();
                    });
                case LicenseStatus.Invalid:
                // Also reached when no license was stored or the last-run date was too old, since
                // lstat was set to Invalid above.
                default://get online
                    return await Task.Run(() =>
                    {
                        return ValidateLicence();
                    });
            }
            #endregion

        }

        /// <summary>
        /// Returns true only when the server hands back a license string that parses as Valid or
        /// ValidPromptForInternetCheck. The result of ActivateLicense is overwritten by that parse,
        /// and an empty license string gives false.
        /// </summary>
        private static bool ValidateLicence()
        {
            bool res;
            string email = QLicense.Activation.RegistrySettings.ReadRegistry(Program.AssemblyTitle, "Email");
            // An empty string triggers the prompt but whitespace does not, unlike the
            // IsNullOrWhiteSpace check in CheckLicenseStatusAsync.
            if (string.IsNullOrEmpty(email))
            {
                QLicenseEmailForm qform = new QLicenseEmailForm();
                // A cancelled dialog leaves email empty, and activation still goes ahead with it.
                if (qform.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(qform.qLicenseEmailControl.emailAddressBox.Text) && !IsValidEmail(qform.qLicenseEmailControl.emailAddressBox.Text))
                    {
                        MessageBox.Show("The email address that you have entered appears to be invalid. Please restart this program and try again.", "Invalid Email", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        return false;
                    }
                    QLicense.Activation.RegistrySettings.WriteRegistry(Program.AssemblyTitle, "Email", qform.qLicenseEmailControl.emailAddressBox.Text);
                    email = qform.qLicenseEmailControl.emailAddressBox.Text;
                }
            }

            using (NetworkLicenseActivate licensekey = new NetworkLicenseActivate(Program.AssemblyTitle, Program.AssemblyVersion, Program.ActivationURL))
            {
                licensekey.AppName = Program.AssemblyTitle;
                //try to get a client id

                if (!Guid.TryParse(QLicense.Activation.RegistrySettings.ReadRegistry("ClientID"), out Guid myguid))
                {
                    // A new GUID is made and saved only when none parses from the registry, so
                    // later activations from this machine reuse the same client id.
                    myguid = Guid.NewGuid();
                    QLicense.Activation.RegistrySettings.WriteRegistry("ClientID", myguid.ToString());
                }
                // A successful activation stores the license so the next CheckLicenseStatusAsync
                // can parse it without going online.
                if (licensekey.ActivateLicense(myguid, email)) // <-- returns whether the activation has succeeded
                {//save the multi-licence in the registry
                    QLicense.Activation.RegistrySettings.WriteRegistry(Program.AssemblyTitle, "License", licensekey.LicenseBASE64String);

                    res = true;
                }
                // The string is parsed whenever it is present, even when activation reported
                // failure, and Program.License is replaced by the result.
                if (!string.IsNullOrWhiteSpace(licensekey.LicenseBASE64String))
                {

                    LicenseStatus lstat;
                    string ErrMessage;
                    Program.License = LicenseHandler.ParseLicenseFromBASE64String(typeof(GenericLicense.GenericLicense), Program.AssemblyTitle, licensekey.LicenseBASE64String, _certPubicKeyData, out lstat, out ErrMessage);
                    res = lstat == LicenseStatus.Valid || lstat == LicenseStatus.ValidPromptForInternetCheck;
                }
                else
                {
                    res = false;
                }
            }

            return res;
        }

        /// <summary>
        /// Writes to the console each license property that carries ShowInLicenseInfoAttribute with
        /// its ShowInLicenseInfo flag set, one "DisplayAs: value" line each; nothing prints when no
        /// license is loaded.
        /// </summary>
        public static void ShowLicenseInfo()
        {
            if (Program.License == null)
                return;
            try
            {
                StringBuilder lic = new StringBuilder(1024);
                PropertyInfo[] properties = Program.License.GetType().GetProperties();
                object val = null;
                string strval = string.Empty;
                foreach (PropertyInfo p in properties)
                {
                    // Errors for one property are swallowed, so the remaining properties are still
                    // listed.
                    try
                    {
                        ShowInLicenseInfoAttribute lia = (ShowInLicenseInfoAttribute)Attribute.GetCustomAttribute(p, typeof(ShowInLicenseInfoAttribute));
                        if (lia != null && lia.ShowInLicenseInfo)
                        {
                            val = p.GetValue(Program.License, null);
                            lic.Append(lia.DisplayAs);
                            lic.Append(": ");
                            // A null value prints only the label followed by the line break.
                            if (val != null)
                            {
                                switch (lia.DataFormatType)
                                {
                                    case ShowInLicenseInfoAttribute.FormatType.Upper:
                                        strval = val.ToString().ToUpper();
                                        break;
                                    case ShowInLicenseInfoAttribute.FormatType.ShortStringDateTime:
                                        // This date format and the next both use the default
                                        // DateTime.ToString of the current culture; values that
                                        // are not DateTime fall back to their own ToString.
                                        if (p.PropertyType == typeof(DateTime))
                                            strval = ((DateTime)val).ToString();
                                        else
                                            strval = val.ToString();
                                        break;
                                    case ShowInLicenseInfoAttribute.FormatType.ShortStringShortDate:
                                        if (p.PropertyType == typeof(DateTime))
                                            strval = ((DateTime)val).ToString();
                                        else
                                            strval = val.ToString();
                                        break;
                                    case ShowInLicenseInfoAttribute.FormatType.DescriptionEnum:
                                        // GetName returns null for values not defined in the enum,
                                        // such as combined flags, and those fall back to ToString;
                                        // defined members show their Description attribute text
                                        // when they have one.
                                        string _EnumName = Enum.GetName(p.PropertyType, val);
                                        if (_EnumName != null)
                                        {
                                            DescriptionAttribute _description =
                                                (DescriptionAttribute)Attribute.GetCustomAttribute(p.PropertyType.GetField(_EnumName), typeof(DescriptionAttribute));
                                            if (_description != null)
                                                strval = _description.Description;
                                            else
                                                strval = val.ToString();
                                        }
                                        else
                                        {
                                            strval = val.ToString();
                                        }
                                        break;
                                }
                                lic.Append(strval);

                            }
                            lic.Append("\r\n");
                        }
                    }
                    catch { }
                }
                Console.WriteLine(lic);
            }
            catch { }
        }

 
        private static bool IsValidEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;

            Regex r = new Regex(@"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$");
            return r.IsMatch(email);
        }
    }
}
