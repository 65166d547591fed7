// Stands in for the missing event name of the wait indicator.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class GlobalConst
    {
        /// <summary>
        /// Shows (true) or hides (false) the main form's wait indicator.
        /// </summary>
        public const string WaitForResponseEvent = QuickLinkEventTopicNames.ShowWaitForm;
    }
}
