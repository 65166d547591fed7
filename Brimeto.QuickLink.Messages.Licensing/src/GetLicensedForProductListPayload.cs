/*
 * Payload holding a list of products; the list starts empty and is marked for special processing
 * when turned into XML.
 */
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class GetLicensedForProductListPayload : MessagePayloadBase
    {
        #region Constructors

        /// <summary>
        /// Because the list starts empty, callers can add products at once without creating it
        /// first.
        /// </summary>
        public GetLicensedForProductListPayload()
        {
            Products = new DorsaVo.Common.Tools.EnumList<Product>();
        }

        #endregion Constructors

        #region Properties

        [XmlPayload(RequiresSpecialProcessing=true)]
        public EnumList<DorsaVo.Common.Interface.Product> Products { get; set; }
        #endregion Properties
    }
}
