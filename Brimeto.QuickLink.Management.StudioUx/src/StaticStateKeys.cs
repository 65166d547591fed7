// Stands in for the missing state names of the start page.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class StaticStateKeys
    {
        public const string QuickStartWizardHasOpenedStateKey = "QuickStartWizardHasOpenedStateKey";
    }
}
