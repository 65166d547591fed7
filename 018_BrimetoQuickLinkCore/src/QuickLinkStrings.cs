// Stands in for the missing QuickLinkStrings: texts of the QuickLink error messages.
namespace Brimeto.QuickLink.Core
{
    public static class QuickLinkStrings
    {
        /// <summary>
        /// {0} the incoming message, {1} a new line, {2} the response.
        /// </summary>
        public const string Message_ErrorDataWithResponse = "{0}{1}{2}";
    }
}
