// Stand-in for the QLicense library: the licence status, the licence-info attribute and the
// parsing of a signed licence against the certificate's public key.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace QLicense
{
    public enum LicenseStatus
    {
        Valid,
        Invalid,
        Expired,
        ValidPromptForInternetCheck
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ShowInLicenseInfoAttribute : Attribute
    {
        public enum FormatType
        {
            Upper,
            ShortStringDateTime,
            ShortStringShortDate,
            DescriptionEnum
        }

        public ShowInLicenseInfoAttribute(bool showInLicenseInfo, string displayAs, FormatType dataFormatType)
        {
            ShowInLicenseInfo = showInLicenseInfo;
            DisplayAs = displayAs;
            DataFormatType = dataFormatType;
        }

        public bool ShowInLicenseInfo { get; }
        public string DisplayAs { get; }
        public FormatType DataFormatType { get; }
    }

    /// <summary>
    /// What every licence type holds.
    /// </summary>
    public abstract class LicenseData
    {
        [ShowInLicenseInfo(true, "Expiry Date", ShowInLicenseInfoAttribute.FormatType.ShortStringShortDate)]
        public DateTime ExpiryDate { get; set; }
    }

    public static class LicenseHandler
    {
        /// <summary>
        /// Decodes the base64 text, checks its XML signature against the certificate's public key and
        /// deserializes it into licenseType. Anything that fails gives null and Invalid.
        /// </summary>
        public static LicenseData ParseLicenseFromBASE64String(Type licenseType, string appName, string licenseString, byte[] certificate, out LicenseStatus status, out string message)
        {
            try
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(licenseString)));
                SignedXml signedXml = new SignedXml(doc);
                signedXml.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                if (!signedXml.CheckSignature(new X509Certificate2(certificate), true))
                    throw new CryptographicException("The licence's signature does not match the certificate.");
                LicenseData license = (LicenseData)new XmlSerializer(licenseType).Deserialize(new XmlNodeReader(doc));
                status = license.ExpiryDate < DateTime.Now ? LicenseStatus.Expired : LicenseStatus.Valid;
                message = status.ToString();
                return license;
            }
            catch (Exception ex)
            {
                status = LicenseStatus.Invalid;
                message = ex.Message;
                return null;
            }
        }
    }
}
