// Stand-in for the GenericLicense library: the licence that activation issues for an e-mail
// address and a client id.
using System;
using QLicense;

namespace GenericLicense
{
    public class GenericLicense : LicenseData
    {
        [ShowInLicenseInfo(true, "Email", ShowInLicenseInfoAttribute.FormatType.Upper)]
        public string Email { get; set; }

        [ShowInLicenseInfo(true, "Client ID", ShowInLicenseInfoAttribute.FormatType.Upper)]
        public Guid ClientID { get; set; }
    }
}
