// Stands in for the missing agent id of the hub's management agent.
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class ProductEnum
    {
        public const int Hub = (int)Product.Hub;
    }
}
