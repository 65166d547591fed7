using Brimeto.QuickLink.Client;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
    /// <summary>
    /// Key names under which studio values are kept in shared state. Both keys share the
    /// "QuickLink.ManagementStudio." prefix, which keeps them apart from other keys.
    /// </summary>
    public class ManagementStudioStateNames
    {
        /// <summary>
        /// Used to track if the the automatic wizard has been shown.
        /// Intended to prevent the user from reimporting the database multiple times in the same session.
        /// </summary>
        public const string AutomaticWizardHasBeenShown = "QuickLink.ManagementStudio.AutomaticWizardHasBeenShown";

        /// <summary>
        /// Remembers the previously used studio UX feature.
        /// </summary>
        public const string CurrentStudioUxFeature = "QuickLink.ManagementStudio.CurrentStudioUxFeature";
    }
}
