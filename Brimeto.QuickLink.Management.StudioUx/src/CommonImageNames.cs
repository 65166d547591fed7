// Stands in for the missing image names of the restore log page.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class CommonImageNames
    {
        public const string DeleteFileImageName16 = "Image.Common.Delete";
    }
}
