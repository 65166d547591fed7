// Stands in for the missing QuickLinkResources: state keys set when the hub starts.
namespace Brimeto.QuickLink.Core
{
    public static class QuickLinkResources
    {
        public static class Strings
        {
            /// <summary>
            /// State key of the QuickLink server (hub) name.
            /// </summary>
            public const string QuickLinkServerKeyPath = "QuickLinkServerKeyPath";
        }
    }
}
