/*
 * Payload bases that carry a Product value, where the enum is written to XML as an int and its
 * abbreviation is written as a Name attribute on a Product element. ProductPayload is a concrete,
 * otherwise empty form for messages that only need the product.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    public abstract class ProductPayloadBase : MessagePayloadBase
    {
        #region constructor
        protected ProductPayloadBase() : base() { }
        #endregion

        #region public properties

        /// <summary>
        /// DorsaVo.Common.Interface.Product value, cached as int in the xml.
        /// </summary>
        [XmlPayloadAttribute(XmlType = typeof(int))]
        public Product Product
        {
            get;
            set;
        }

        /// <summary>
        /// Derived from Product on every read, so it always matches the current product and has no
        /// setter.
        /// </summary>
        [XmlPayloadAttribute(ElementName = "Product", AttributeName = "Name")]
        public string ProductName
        {
            get
            {
                return DorsaVoProductHelper.Abbreviation(Product);
            }
        }
        #endregion
    }

    /// <summary>
    /// ProductPayload
    /// 
    /// Helpful base payload for a message wrapping DorsaVo.Common.Interface.Product.
    /// </summary>
    public class ProductPayload : ProductPayloadBase
    {
        #region constructor
        public ProductPayload()
            : base()
        { }
        #endregion
    }
}
