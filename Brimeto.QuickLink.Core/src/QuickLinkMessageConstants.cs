/*
 * String names of the elements and attributes in a QuickLink message's XML, grouped by section:
 * the QPIM root attributes, MessageInfo, Credentials, UnexpectedResponse, and the Payload and
 * Debug nodes. XmlOutputMessageExtensions writes the same names as literals. A change here must
 * therefore be matched there, or the XML that is written and the XML that is read stop agreeing.
 */
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// XML tag names
    /// </summary>
    public static class QuickLinkMessageConstants
    {  
        /// <summary>
        /// This is a standard constant that will be used to find our QuickLink message elements.
        /// </summary>
        public const string MessageRootName = "QPIM";

        /// <summary>
        /// Root attributes of QPIM, which StandardMessageHeader writes in the order Size, AgentID,
        /// MessageID, i18n and MustRespond.
        /// </summary>
        public const string MessageRootAttributeSize = "Size";

        public const string MessageRootAttributeAgentID = "AgentID";

        public const string MessageRootAttributeID = "MessageID";

        public const string MessageRootAttributeLanguage = "i18n";

        public const string MessageRootAttributeMustRespond = "MustRespond";

        /// <summary>
        /// MessageInfo elements/attributes
        /// </summary>
        public const string MessageInfoElement = "MessageInfo";

        /// <summary>
        /// First child of MessageInfo, which the MessageInfo extension fills from MessageInfo.Guid.
        /// </summary>
        public const string MessageInfoGuid = "MessageGUID";

        public const string MessageInfoDirection = "Direction";

        public const string MessageInfoVector = "Vector";

        public const string MessageInfoAgentName = "AgentName";

        public const string MessageInfoName = "MessageName";

        public const string MessageInfoProductName = "ProductName";

        /// <summary>
        /// Version and the four names after it concern product version data; the MessageInfo
        /// extension writes none of them.
        /// </summary>
        public const string MessageInfoProductVersion = "Version";

        public const string MessageInfoAttributeProductIsYearVersion = "IsYearVersion";

        public const string MessageInfoAttributeProductVersionMajor = "MajorVersion";

        public const string MessageInfoAttributeProductVersionMinor = "MinorVersion";

        public const string MessageInfoAttributeProductVersionRelease = "Release";

        /// <summary>
        /// Holds the serialization time, written by the MessageInfo extension in round-trip "o"
        /// format.
        /// </summary>
        public const string MessageInfoDateTimeUtc = "DateTimeUtc";

        public const string MessageInfoWindowsLoginName = "WindowsLoginName";

        /// <summary>
        /// ComputerName, DomainName and TCPIPAddress reappear among the credential names. They are
        /// told apart only by whether they sit under MessageInfo or under Credentials.
        /// </summary>
        public const string MessageInfoComputerName = "ComputerName";

        public const string MessageInfoDomainName = "DomainName";

        public const string MessageInfoIPAddress = "TCPIPAddress";

        /// <summary>
        /// Same text as QuickLinkConstants.ServerSignatureListenerPort and ConfigStoreListenerPort.
        /// Here it names a MessageInfo child that is filled from MessageInfo.IPPort.
        /// </summary>
        public const string MessageInfoIPPort = "ListenerPort";

        /// <summary>
        /// The product name of a message from a process that has no product information registered.
        /// </summary>
        public const string UnknownProduct = "UnknownProduct";

        /// <summary>
        /// MessageCredentials information - licensing.
        /// </summary>
        public const string MessageCredentialsElement = "Credentials";

        /// <summary>
        /// First of the credential children, all written under the Credentials element by the
        /// MessageCredentials extension.
        /// </summary>
        public const string MessageCredentialsOwnerID = "OwnerID";

        public const string MessageCredentialsCustomerID = "CustomerID";

        public const string MessageCredentialsBrimetoCustomerNumber = "BrimetoCustomerNumber";

        public const string MessageCredentialsBrimetoCustomerID = "BrimetoCustomerID";
        
        public const string MessageCredentialsComputerName = "ComputerName";
        
        public const string MessageCredentialsDomainName = "DomainName";
        
        public const string MessageCredentialsTcpipAddress = "TCPIPAddress";
        
        public const string MessageCredentialsPort = "Port";

        public const string MessageCredentialsLicense = "License";

        public const string MessageCredentialsLicenseType = "LicenseType";

        public const string MessageCredentialsHubName = "HubName";

        /// <summary>
        /// UnexpectedResponse - or crash response information
        /// </summary>
        public const string MessageUnexpectedResponseElement = "UnexpectedResponse";

        /// <summary>
        /// Level and Special are attributes on UnexpectedResponse, while Text and en-US are its
        /// child elements.
        /// </summary>
        public const string MessageUnexpectedResponseAttributeLevel = "Level";

        public const string MessageUnexpectedResponseAttributeSuccessful = "Successful";

        public const string MessageUnexpectedResponseText = "Text";

        public const string MessageUnexpectedResponseTextEnUS = "en-US";

        public const string MessageUnexpectedResponseSpecialInstruction = "Special";

        public const string MessageNodePayload = "Payload";
        /// <summary>
        /// The element DebugNode writes, only when the message's Debug text is non-empty.
        /// </summary>
        public const string MessageNodeDebug = "Debug";
    }
}
