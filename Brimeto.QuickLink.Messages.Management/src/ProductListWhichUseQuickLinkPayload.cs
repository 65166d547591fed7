/*
 * Carries the product list as a QuickLinkProductList, created in the constructor so a new payload
 * never holds null, and marked for special processing when serialized.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class ProductListWhichUseQuickLinkPayload : MessagePayloadBase
    {
        public ProductListWhichUseQuickLinkPayload()
        {
            Products = new QuickLinkProductList();
        }

        [XmlPayload(RequiresSpecialProcessing = true)]
        public QuickLinkProductList Products { get; set; }
    }
}
