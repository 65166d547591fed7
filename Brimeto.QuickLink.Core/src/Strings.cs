// Stands in for the missing Strings of the QuickLink core (also the alias targets QuickLinkStrings and StringsUniLicense): wire names and formats, agent names, keys and texts.
namespace Brimeto.QuickLink.Core
{
    public static class Strings
    {
        #region Message wire format

        /// <summary>
        /// The element of a message that holds its payload.
        /// </summary>
        public const string Payload = QuickLinkMessageConstants.MessageNodePayload;

        /// <summary>
        /// The attribute of the payload element that names the payload (MessagePayloadBase.PayloadName).
        /// </summary>
        public const string PayloadName = "Name";

        /// <summary>
        /// The root element of every message.
        /// </summary>
        public const string MessageWrapperTag = QuickLinkMessageConstants.MessageRootName;

        /// <summary>
        /// The root attribute holding the size of the message; also the name of the regex group
        /// that captures it.
        /// </summary>
        public const string MessageWrapperSizeAttribute = QuickLinkMessageConstants.MessageRootAttributeSize;

        /// <summary>
        /// {0} the root element, {1} the size attribute (and group name), {2} the number of digits.
        /// </summary>
        public const string MessageSizeRegex = "<{0}\\b[^>]*?\\s{1}\\s*=\\s*[\"'](?<{1}>\\d{{{2}}})[\"']";

        /// <summary>
        /// {0} the number of digits; gives e.g. D10.
        /// </summary>
        public const string PadMessageSizeFormat = "D{0}";

        #endregion

        #region Agent names

        public const string IdMessages = "IdMessages";

        public const string AgentMessages = "AgentMessages";

        public const string InternalAgentMessages = "InternalAgentMessages";

        public const string UnknownCloudAgentMessages = "UnknownCloudAgentMessages";

        public const string EnumLimit = "EnumLimit";

        #endregion

        #region Writing messages to disk and to the message sink

        /// <summary>
        /// {0} category, {1} date and time, {2} direction, {3} end points, {4} message name, {5} extension.
        /// </summary>
        public const string WritingMessagesFileFormat = "{0}_{1}_{2}_{3}_{4}.{5}";

        /// <summary>
        /// Put in front of the direction in the file name of a text that is not a message.
        /// </summary>
        public const string WritingMessagesFileInvalid = "Invalid";

        public const string DefaultMessageFileXmlExtension = "xml";

        public const string DefaultMessageFileRawExtension = "raw";

        public const string SinkMessageTypeMessage = "Message";

        /// <summary>
        /// Stands for a missing address (unspecified address).
        /// </summary>
        public const string NoneIpAddress = "0.0.0.0";

        /// <summary>
        /// State key of the module a message comes from.
        /// </summary>
        public const string MessageSourceStatePath = "MessageSourceStatePath";

        /// <summary>
        /// State key of the write-messages debug option.
        /// </summary>
        public const string MessageDebugStatePath = "MessageDebugStatePath";

        #endregion

        #region Log texts

        /// <summary>
        /// {0} the text that is not a message.
        /// </summary>
        public const string InvalidMessage = "Invalid message: {0}";

        public const string Messages_QuickLinkException = "An exception occurred while writing a QuickLink message.";

        public const string Messages_OptionalProductStateNull = "The state or the QuickLink server database access is not available.";

        #endregion

        #region Error messages (ErrorMessage)

        /// <summary>
        /// {0} the incoming message, {1} a new line, {2} the response.
        /// </summary>
        public const string Message_ErrorDataWithResponse = "{0}{1}{2}";

        #endregion

        #region UniLicense: localization keys, each its own name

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

        #endregion
    }
}
