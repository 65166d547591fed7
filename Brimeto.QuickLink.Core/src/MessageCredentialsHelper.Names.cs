// Stands in for the missing half of MessageCredentialsHelper: the name of the credentials element.
namespace Brimeto.QuickLink.Core
{
   public static partial class MessageCredentialsHelper
   {
      /// <summary>
      /// The element that StandardMessageHeader writes the credentials into.
      /// </summary>
      private const string CredentialsNodeName = QuickLinkMessageConstants.MessageCredentialsElement;
   }
}
