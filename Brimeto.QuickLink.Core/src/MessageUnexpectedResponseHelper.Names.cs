// Stands in for the missing half of MessageUnexpectedResponseHelper: the name of the unexpected response element.
namespace Brimeto.QuickLink.Core
{
    public static partial class MessageUnexpectedResponseHelper
    {
        /// <summary>
        /// The element that StandardMessageHeader writes an unexpected response into.
        /// </summary>
        private const string UnexpectedResponseNodeName = QuickLinkMessageConstants.MessageUnexpectedResponseElement;
    }
}
