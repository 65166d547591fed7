// Stands in for the missing StringsUniLicense: localization keys (and one log text) of UniLicense.
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Keys that UniLicense looks up through ILocalization; each key is its own name.
    /// </summary>
    public static class StringsUniLicense
    {
        public const string License = "License";
        public const string BasicInformation = "BasicInformation";
        public const string CompanyName = "CompanyName";
        public const string CustomerNumber = "CustomerNumber";
        public const string LicenseType = "LicenseType";
        public const string UniLicenseNumber = "UniLicenseNumber";
        public const string ComputerName = "ComputerName";
        public const string DomainName = "DomainName";
        public const string OwnerID = "OwnerID";
        public const string IPAddress = "IPAddress";
        public const string LicenseCreationMethod = "LicenseCreationMethod";
        public const string DorsaVoUniVersion = "DorsaVoUniVersion";
        public const string CompanyOptions = "CompanyOptions";
        public const string DeviceInformations = "DeviceInformations";
        public const string LicenseCouldNotVerifyComputerName = "LicenseCouldNotVerifyComputerName";
        public const string LicenseCouldNotVerifyDomainName = "LicenseCouldNotVerifyDomainName";
        public const string LicenseCouldNotVerifyIPAddress = "LicenseCouldNotVerifyIPAddress";
        public const string LicenseCouldNotVerifyOwnerID = "LicenseCouldNotVerifyOwnerID";
        public const string Exception_InvalidCastLoadingBasicInformation = "Exception_InvalidCastLoadingBasicInformation";
        public const string Exception_NullReferenceLoadingBasicInformation = "Exception_NullReferenceLoadingBasicInformation";
        public const string Exception_InvalidCastLoadingCompanyInformation = "Exception_InvalidCastLoadingCompanyInformation";
        public const string Exception_NullReferenceLoadingCompanyInformation = "Exception_NullReferenceLoadingCompanyInformation";
        public const string CompanyInformationWithheldFromLicenseFileDueToVersionConflict = "CompanyInformationWithheldFromLicenseFileDueToVersionConflict";

        /// <summary>
        /// Logged as it is (not looked up).
        /// </summary>
        public const string Error_LicenseFileNotFormedCorrectlyCallCustomerCare = "The license file is not formed correctly. Please call customer care.";
    }
}
