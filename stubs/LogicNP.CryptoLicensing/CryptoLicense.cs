// Stand-in for the LogicNP.CryptoLicensing licence library (CryptoLicense, LicenseStatus). It cannot check a
// licence code's signature and never contacts the licence service, so every code reports Invalid: the
// Builder's licence checks stay in force and it runs at its demo level.
namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus
    {
        Valid = 0,
        /// <summary>The code could not be verified.</summary>
        Invalid = 1
    }

    public class CryptoLicense
    {
        public string ValidationKey { get; set; }
        public string LicenseCode { get; set; }
        public string LicenseServiceURL { get; set; }

        /// <summary>Always Invalid: no code is verified here and no service is asked.</summary>
        public LicenseStatus Status => LicenseStatus.Invalid;

        /// <summary>The data carried by a verified code; there is none.</summary>
        public string UserData => "";

        /// <summary>The usage days a verified code grants; there are none.</summary>
        public int RemainingUsageDays => 0;
    }
}
