// Stands in for the missing product names the restore dialog compares with.
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class DorsaVoProduct
    {
        public const Product Unknown = Product.Unknown;
    }
}
