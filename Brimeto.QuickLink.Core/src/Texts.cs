// Stands in for the missing Texts of the QuickLink core: load-license status texts and keys.
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Holds only const strings, and C# copies a const value into every assembly that uses it when
    /// that assembly is compiled, so a changed value reaches the other projects only after they are
    /// rebuilt. The keys in the first region are looked up elsewhere, while the texts in the second
    /// region are shown to the user exactly as written.
    /// </summary>
    public static class Texts
    {
        #region Keys

        /// <summary>
        /// State key of the List&lt;LoadLicenseStatus&gt; that collects the failures of a license load.
        /// </summary>
        public const string StateKeyForLoadLicenseFailureStatusList = "StateKeyForLoadLicenseFailureStatusList";

        /// <summary>
        /// Localization key; the same text as SeatInformation's cast error: {0} the error, {1} the item read.
        /// </summary>
        public const string LicenseXmlStatusInvalidCast = "LICENSECONVERTERROR_LBL";

        /// <summary>
        /// Localization key; the same text as SeatInformation's missing item error: {0} the error, {1} the item read.
        /// </summary>
        public const string LicenseXmlStatusNullReference = "LICENSENOREFERENCEERROR_LBL";

        #endregion

        #region Load license status texts

        /// <summary>
        /// Each status text is a complete English sentence ending with a period, and none takes a
        /// format argument, unlike the unknown-status text below. Because the license-delete suffix
        /// starts with a space, it can be appended directly: the empty-file text plus that suffix
        /// gives "The license file is empty. The license must be deleted."
        /// </summary>
        public const string LoadLicenseStatusFailureUnregisteredCustomerID = "The customer ID is not registered.";
        public const string LoadLicenseStatusFailureCouldNotSendToCentral = "The license request could not be sent to QuickLink Central.";
        public const string LoadLicenseStatusFailureCouldNoteImportLicense = "The license could not be imported.";
        public const string LoadLicenseStatusFailureCouldNotSendAcknowledgement = "The license acknowledgement could not be sent.";
        public const string LoadLicenseStatusFailureLicenseFileIsNotValidXml = "The license file is not valid XML.";
        public const string LoadLicenseStatusFailureLicenseCouldNotBeLoadedFromXml = "The license could not be loaded from its XML.";
        public const string LoadLicenseStatusFailureLicenseModuleMisMatch = "The license does not match this computer's name.";
        public const string LoadLicenseStatusFailureModuleDomainNameMismatch = "The license does not match this computer's domain name.";
        public const string LoadLicenseStatusFailureLicenseIpAddressMismatch = "The license does not match this computer's IP address.";
        public const string LoadLicenseStatusFailureOwnerIdMisMatch = "The license does not match this computer's owner ID.";
        public const string LoadLicenseStatusFailureCouldNotLoadLentSeats = "The lent seats could not be loaded.";
        public const string LoadLicenseStatusFailureCouldNotConvertLegacyLicense = "The legacy license could not be converted.";
        public const string LoadLicenseStatusFailureCouldNotGetLicenseFromQuickLinkCentral = "The license could not be obtained from QuickLink Central.";
        public const string LoadLicenseStatusFailureServerHadAnError = "The server had an error.";
        public const string LoadLicenseStatusFailureEmptyLicenseFile = "The license file is empty.";
        public const string LoadLicenseStatusFailureLicenseSignatureVerification = "The license signature could not be verified.";
        public const string LoadLicenseStatusFailureLicenseSecurityMismatch = "The license security does not match.";
        /// <summary>
        /// The general malformed-file text is followed by one variant for each part of the license
        /// file: basic information, company information, company options, device, seat and lent
        /// seat information. The variants let the shown message name the part that failed.
        /// </summary>
        public const string LoadLicenseStatusFailureNotFormedCorrectly = "The license file is not formed correctly.";
        public const string LoadLicenseStatusFailureNotFormedCorrectlyBasicInfo = "The basic information of the license file is not formed correctly.";
        public const string LoadLicenseStatusFailureNotFormedCorrectlyCompanyInfo = "The company information of the license file is not formed correctly.";
        public const string LoadLicenseStatusFailureNotFormedCorrectlyCompanyOptions = "The company options of the license file are not formed correctly.";
        public const string LoadLicenseStatusFailureNotFormedCorrectlyDevice = "The device information of the license file is not formed correctly.";
        public const string LoadLicenseStatusFailureNotFormedCorrectlySeat = "The seat information of the license file is not formed correctly.";
        public const string LoadLicenseStatusFailureNotFormedCorrectlyLentSeatInfo = "The lent seat information of the license file is not formed correctly.";
        public const string LoadLicenseStatusFailureLicenseCouldNotBeResynced = "The license could not be resynchronized.";

        /// <summary>
        /// {0} the status, as a sentence.
        /// </summary>
        public const string LoadLicenseStatusFailureUnknownEncoutered = "An unknown license load status was encountered: {0}.";

        /// <summary>
        /// Appended to the text of a status that forces the license to be deleted.
        /// </summary>
        public const string LoadLicenseStatusFailureRequiresLicenseDelete = " The license must be deleted.";

        /// <summary>
        /// This text is a plain sentence with no placeholder, so it can be shown without a
        /// string.Format call.
        /// </summary>
        public const string LoadLicenseStatusFailureNoSpecificErrorEncountered = "No specific license error was encountered.";

        #endregion
    }
}
