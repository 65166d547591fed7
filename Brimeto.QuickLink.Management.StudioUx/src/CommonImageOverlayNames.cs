// Stands in for the missing overlay names of the restore log page.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class CommonImageOverlayNames
    {
        public const string RemoveImageOverlayName = "Overlay.Common.Delete";
    }
}
