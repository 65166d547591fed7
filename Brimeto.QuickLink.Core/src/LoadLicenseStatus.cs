using System.Linq;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Tells the result of loading a license.
    /// </summary>
    public enum LoadLicenseStatus
    {
        /// <summary>
        /// The license was loaded.
        /// </summary>
        Okay = 0,
        /// <summary>
        /// The license server could not contact the Brimeto server to ask for a license.
        /// </summary>
        FailureCouldNotRouteMessageToCentral = 1,
        /// <summary>
        /// The license could not be saved to disk. The file or folder might be locked.
        /// </summary>
        FailureCouldNotSaveLicenseFile = 2,
        /// <summary>
        /// A protocol error - the license could not be sent back to the Brimeto server
        /// </summary>
        FailureCouldNotSendAcknowledgment = 3,
        /// <summary>
        /// Did not receive acknowledgment back from the Brimeto server - the license might be corrupted.
        /// </summary>
        FailureQuickLinkCentralReturnedErrorMessage = 4,
        /// <summary>
        /// The license file is empty. It could have never been downloaded or it was damaged on disk.
        /// </summary>
        FailureLicenseFileIsEmptyXml = 5,
        /// <summary>
        /// The license is not well formed XML
        /// </summary>
        FailureLicenseFileIsNotValidXml = 6,
        /// <summary>
        /// The license could not be serialized into memory because the XML was corrupted
        /// </summary>
        FailureLicenseCouldNotBeLoadedFromTheXml = 7,
        /// <summary>
        /// The new license is successfully read in to memory, but the customer ID is different than what we already had before.
        /// </summary>
        FailureUnregisteredCustomerID = 8,
        /// <summary>
        /// There is a very old license type, and we can't read it.
        /// </summary>
        FailureCouldNotConvertLegacyLicense = 9,
        /// <summary>
        /// The license file was requested for download, but we got back a null reference - this might be because of a corrupted license on the Brimeto Server. Opening a support ticket might be required.
        /// </summary>
        FailureCouldNotGetLicenseFromQuickLinkCentral = 10,
        /// <summary>
        /// The license file seats us as "Unlimited" - we don't support that as of 3.0 (ever?)
        /// </summary>
        FailureLicenseFileNotFormedCorrectly = 11,
        /// <summary>
        /// Information about the license is in the basic object structure is missing or corrupted
        /// </summary>
        FailureLicenseFileNotFormedCorrectlyBasicInformation = 12,
        /// <summary>
        /// Information about the company is missing or corrupted.
        /// </summary>
        FailureLicenseFileNotFormedCorrectlyCompanyInformation = 13,
        /// <summary>
        /// Information about various options are missing or corrupted.
        /// </summary>
        FailureLicenseFileNotFormedCorrectlyCompanWideOptions = 14,
        /// <summary>
        /// Information about devices are missing or corrupted
        /// </summary>
        FailureLicenseFileNotFormedCorrectlyDeviceInformation = 15,
        /// <summary>
        /// Information about seats is missing or corrupted
        /// </summary>
        FailureLicenseFileNotFormedCorrectlySeatInformation = 16,
        /// <summary>
        /// Error deserializing lent seats (failure will occur if the agent field is null - 17) 
        /// </summary>
        FailureLicenseFileNotFormedCorrectlyLentSeatInformation = 17,
        /// <summary>
        /// No seats have been lent out
        /// </summary>
        FailureCouldNotLoadLentSeats = 18,
        /// <summary>
        /// Identifier  machine data mismatch
        /// </summary>
        FailureComputerNameMismatch = 19,
        /// <summary>
        /// Identifier machine data mismatch
        /// </summary>
        FailureDomainNameMismatch = 20,
        /// <summary>
        /// Identifier machine data mismatch
        /// </summary>
        FailureIpAddressMismatch = 21,
        /// <summary>
        /// Identifier machine data mismatch
        /// </summary>
        FailureOwnerIdMismatch = 22,
        /// <summary>
        /// The license was corrupted and could not be decrypted.
        /// </summary>
        FailureLicenseSignatureCouldNotBeVerified = 23,
        /// <summary>
        /// The license was bad
        /// </summary>
        FailureLicenseSecurityMismatch = 24,
        /// <summary>
        /// There was a synchronization error resynchronizing the licenses between the Hub and the QuickLinkCentral website servers
        /// </summary>
        FailureLicenseCouldNotBeResynced = 25
    }
}
