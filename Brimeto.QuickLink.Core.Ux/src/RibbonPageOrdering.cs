/*
 * Gives comparison functions for sorting ribbon pages and page groups into a fixed layout,
 * whatever order they are created in. A page key maps to a UxOrder rank, and the result is the
 * difference of the two ranks, so a negative value puts x first.
 */
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;

namespace Brimeto.QuickLink.Core.Ux
{
    /// <summary>
    /// The pages might arrive in any order. Base when they are created on a notion of our desired order.
    /// </summary>
    public static class RibbonPageOrdering
    {
        #region Static Methods

        public static int PageCompare(string xKey, string yKey)
        {
            UxOrder x = GetPageOrder(xKey);
            UxOrder y = GetPageOrder(yKey);

            // The sign follows the underlying UxOrder values. Equal ranks give 0, for example View
            // against Tools, or any two unlisted pages.
            return x - y;
        }

        public static int PageGroupCompare(StudioUxFeature x, StudioUxFeature y)
        {
            // Groups are ranked by each feature's own RibbonPageGroupOrder rather than by a key
            // table.
            return x.RibbonPageGroupOrder - y.RibbonPageGroupOrder;
        }

        static UxOrder GetPageOrder(string key)
        {
            switch (key)
            {
                case "RibbonPageHome":
                    return UxOrder.AtBeginning;

                case "RibbonPageLicensing":
                    return UxOrder.NearBeginning;

                case "RibbonPageView":
                    return UxOrder.NearEnd;

                case "RibbonPageTools":
                    return UxOrder.NearEnd;

                case "RibbonPageHelp":
                    return UxOrder.AtEnd;

                // Any key not listed above, including null, ranks as Middle.
                default:
                    return UxOrder.Middle;
            }
        }

        #endregion Static Methods
    }
}
