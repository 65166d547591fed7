// Stands in for the missing Strings of the QuickLink UX core: the help file name and the values the exception handler passes on.
namespace Brimeto.QuickLink.Core.Ux
{
    internal static class Strings
    {
        /// <summary>
        /// The program's help file, looked for beside the program and in its help folders.
        /// </summary>
        public const string HelpFileName = "QuickLink.htm";

        /// <summary>
        /// Passed with a sent exception report; it is carried as text only, no request goes to it.
        /// </summary>
        public const string ExceptionHandlerUrl = "http://127.0.0.1/ExceptionHandler";

        public const string AuthKey = "AuthKey";

        public const string AuthUID = "AuthUID";
    }
}
