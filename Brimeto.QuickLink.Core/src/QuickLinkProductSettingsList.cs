/*
 * Answers per-product settings questions by using the first entry whose Product matches.
 */
using DorsaVo.Common.Interface;
using System.Collections.Generic;

namespace Brimeto.QuickLink.Core
{
    public class QuickLinkProductSettingsList : List<IQuickLinkProductSettings>, IQuickLinkProductSettingsList
    {
        public bool ProductAllowsLendingOfSeats(Product product)
        {
            var item = Find(p => p.Product == product);
            if (item == null)
            {
                // An unknown product does not allow lending seats.
                return false;
            }
            return item.BorrowedSeatsAllowed;

        }

        public bool ProductEnforcesUniqueLoginName(Product product)
        {
            var item = Find(p => p.Product == product);
            if (item == null)
            {
                // An unknown product is treated as enforcing unique login names.
                return true;
            }
            return item.ForceUniqueLoginName;
        }
    }
}
