/*
 * Holds one product's lending and login settings without any serialization markup. Clone copies
 * all three values from any IQuickLinkProductSettings, such as a QuickLinkProduct read from XML.
 */
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    public class QuickLinkProductSettings : IQuickLinkProductSettings, ICloneableQuickLinkProductSettings
    {
        public bool BorrowedSeatsAllowed { get; set; }
        public bool ForceUniqueLoginName { get; set; }

        public Product Product { get; set; }

        public void Clone(IQuickLinkProductSettings source)
        {
            Product = source.Product;
            BorrowedSeatsAllowed = source.BorrowedSeatsAllowed;
            ForceUniqueLoginName = source.ForceUniqueLoginName;
        }
    }
}
