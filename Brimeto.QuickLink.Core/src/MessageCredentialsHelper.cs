/*
 * Reads credential fields from a message XML document. Each getter asks
 * MessageHelperCore.GetElementValue for a named child under the CredentialsNodeName element
 * directly below the root, and converts that element's text to the getter's return type. When the
 * credentials node or the field is missing, the result is the type's default: null for strings, 0
 * for numbers, and the zero value for enums.
 */
namespace Brimeto.QuickLink.Core
{
   using System.Xml.Linq;

   public static partial class MessageCredentialsHelper
   {
      #region Public Methods

      public static string GetComputerName(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, "ComputerName");
         return val;
      }

      public static string GetCustomerID(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, "CustomerID");
         return val;
      }

      public static string GetDomainName(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, "DomainName");
         return val;
      }

      /// <summary>
      /// The seat element's text is read as a long, so a missing seat element gives 0.
      /// </summary>
      public static long GetLicense(XDocument document)
      {
         return MessageHelperCore.GetElementValue<long>(document, CredentialsNodeName, SeatHelper.SeatElementName);
      }

      /// <summary>
      /// Conversion from the element text to the enum is done by ConverterHelper. If the element is
      /// absent, the result is the enum's zero value.
      /// </summary>
      public static UniLicenseType GetLicenseType(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<UniLicenseType>(document, CredentialsNodeName, SeatHelper.LicenseTypeNodeName);
         return val;
      }

      public static long GetOwnerID(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<long>(document, CredentialsNodeName, SeatHelper.LicenseOwnerIdNodeName);
         return val;
      }

      public static int GetPort(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<int>(document, CredentialsNodeName, "Port");
         return val;
      }

      public static string GetTcpipAddress(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, QuickLinkMessageConstants.MessageCredentialsTcpipAddress);
         return val;
      }

      /// <summary>
      /// Reads document.Root directly, so the document must have a root element. Only the presence
      /// of the credentials node is checked, not whether any field inside it is filled.
      /// </summary>
      public static bool HasCredentials(XDocument document)
      {
         return document.Root.Element(CredentialsNodeName) != null;
      }

      public static bool Validate(IMessage message1, IMessage message2)
      {
         return true;
      }

      #endregion

      #region Methods

      /// <summary>
      /// These internal getters read further string fields the same way. They return null when the
      /// field is absent.
      /// </summary>
      internal static string GetHubNameAddress(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, "HubName");
         return val;
      }

      internal static string GetBrimetoCustomerNumber(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, "BrimetoCustomerNumber");
         return val;
      }

      internal static string GetBrimetoCustomerID(XDocument document)
      {
         var val = MessageHelperCore.GetElementValue<string>(document, CredentialsNodeName, "BrimetoCustomerID");
         return val;
      }
      #endregion
   }
}
