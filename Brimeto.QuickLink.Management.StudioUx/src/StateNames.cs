// Stands in for the missing state names the licence view reads.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class StateNames
    {
        internal static class ClientTester
        {
            public const string USE_CACHED_LICENSE = "USE_CACHED_LICENSE";

            public const string SERVER_OFFLINE = "SERVER_OFFLINE";

            public const string SIMPLE_UX_VIEW = QuickLinkStateNames.ShowSimpleUxView;
        }
    }
}
