/*
 * Sorts StudioUxFeature items into ribbon display order. Nulls go first and end the comparison at
 * once. Otherwise the first nonzero result wins, taken in this order: start-page flag, ribbon
 * page, page group, Order, then text.
 */
using System.Collections.Generic;

namespace Brimeto.QuickLink.Core.Ux
{
    public class StudioUxFeatureComparer : IComparer<StudioUxFeature>
    {
        public int Compare(StudioUxFeature x, StudioUxFeature y)
        {
            // Continuing after a null would dereference it, so any null returns here.
            var compare = CheckNull(x, y, out var doReturn);
            if (doReturn)
            {
                return compare;
            }

            if (compare == 0) compare = GetStartPageOrder(x, y);
            if (compare == 0) compare = GetRibbonPageOrder(x, y);
            if (compare == 0) compare = RibbonPageOrdering.PageGroupCompare(x, y);
            // For example, NearBeginning (1) minus NearEnd (3) gives -2, so x sorts first.
            if (compare == 0) compare = (int) x.Order - (int) y.Order;
            if (compare == 0) compare = GetTextOrder(x, y);
            return compare;
        }

        private static int GetTextOrder(StudioUxFeature x, StudioUxFeature y)
        {
            var xText = x.GetText();
            var yText = y.GetText();
            // Uses string.CompareTo, which follows the current culture's ordering.
            return xText.CompareTo(yText);
        }

        /// <summary>
        /// Start pages sort ahead of all others. Two features with the same flag tie at 0.
        /// </summary>
        private static int GetStartPageOrder(StudioUxFeature x, StudioUxFeature y)
        {
            var compare = 0;
            if (x.IsStartPage == y.IsStartPage)
            {
                compare = 0;
            }
            else if (x.IsStartPage)
            {
                compare = -1;
            }
            else if (y.IsStartPage)
            {
                compare = 1;
            }

            return compare;
        }

        private static int GetRibbonPageOrder(StudioUxFeature x, StudioUxFeature y)
        {
            // RibbonPageOrdering ranks the pages first. Only when that ties does the page's
            // display text decide.
            var compare = RibbonPageOrdering.PageCompare(x.RibbonPage, y.RibbonPage);
            if (compare == 0)
            {
                var xRibbonPageName = x.GetRibbonPageText();
                var yRibbonPageName = y.GetRibbonPageText();
                compare = xRibbonPageName.CompareTo(yRibbonPageName);
            }

            if (compare == 0)
            {
                // The group is compared here only when both features sit on the same page, first
                // by rank and then by group text.
                compare = RibbonPageOrdering.PageGroupCompare(x, y);
                if (compare == 0)
                {
                    var xRibbonPageGroupName = x.GetRibbonPageGroupText();
                    var yRibbonPageGroupName = y.GetRibbonPageGroupText();
                    compare = xRibbonPageGroupName.CompareTo(yRibbonPageGroupName);
                }
            }

            return compare;
        }

        /// <summary>
        /// Reports doReturn as true when either argument is null. A null counts as smaller than a
        /// non-null value, and two nulls compare equal.
        /// </summary>
        private static int CheckNull(StudioUxFeature x, StudioUxFeature y, out bool doReturn)
        {
            doReturn = x == null || y == null;
            
            var compare = 0;
            if (x == null)
            {
                if (y == null)
                {
                    compare = 0;
                }
                else
                {
                    compare = -1;
                }
            }
            else if (y == null)
            {
                compare = 1;
            }

            return compare;
        }
    }
}
