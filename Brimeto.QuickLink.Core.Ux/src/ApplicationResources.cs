// Stands in for the missing ApplicationResources of the QuickLink UX core: texts of its log entries.
namespace Brimeto.QuickLink.Core.Ux
{
    internal static class ApplicationResources
    {
        /// <summary>
        /// {0} the key that has no localized entry.
        /// </summary>
        public const string UXNoLocalizedEntry = "UX no localized entry: {0}";
    }
}
