/*
 * Maps each product to its ProductAvailableChanges, building the map from a payload element's
 * Products child or writing it back there. Reading creates one entry per Product element, and each
 * entry also takes the Device changes for its own product. When there are no Product elements, it
 * creates one entry per distinct Product attribute found on the Device elements. In both
 * directions the list's own AddDeviceMaster and ReturnDeviceMaster values go through XmlHelper.
 */
using System;
using System.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// Keyed by product, so there is one entry per product, and adding the same product twice makes
    /// Dictionary.Add throw.
    /// </summary>
    public class ProductAvailableChangesList : Dictionary<DorsaVo.Common.Interface.Product, ProductAvailableChanges>, IXmlPayloadRequiresSpecialProcessing
    {
        #region Constructors

        public ProductAvailableChangesList()
        {
        }

        #endregion Constructors

        #region Properties

        [XmlPayload(IgnoreIfDefault = true)]
        public int AddDeviceMaster { get; set; }

        [XmlPayload(IgnoreIfDefault = true)]
        public int ReturnDeviceMaster { get; set; }

        #endregion Properties

        #region Public Methods and Operators

        /// <summary>
        /// Returns a new list of the keys, which is empty when there are no entries; a product is
        /// listed even if its change list is empty.
        /// </summary>
        public List<DorsaVo.Common.Interface.Product> GetProductsWithAvailableChanges()
        {
            var products = new List<DorsaVo.Common.Interface.Product>();
            if (Count == 0)
            {
                return products;
            }
            foreach (var product in Keys)
            {
                products.Add(product);
            }
            return products;
        }

        /// <summary>
        /// Returns null when the product has no entry, and an empty list when its entry is null.
        /// Otherwise it returns a new list holding the same item objects, so edits to an item show
        /// up in the map, while adding or removing items does not.
        /// </summary>
        public List<ChangeItemBase> GetAvailableProductChanges(DorsaVo.Common.Interface.Product product)
        {
            if(!ContainsKey(product))
            {
                return null;
            }

            var items = new List<ChangeItemBase>();

            ProductAvailableChanges productAvailableChanges;
            if (TryGetValue(product, out productAvailableChanges) && productAvailableChanges != null)
            {
                foreach (var item in productAvailableChanges)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Existing entries are cleared first, so the map ends up holding only what this element
        /// describes.
        /// </summary>
        public void FromXml(XElement payloadElement)
        {
            Clear();
            IEnumerable<XElement> productElements = null;
            if (payloadElement.Element("Products") != null)
            {
                productElements = from product in payloadElement.Element("Products").Elements("Product") select product;
            }
            IEnumerable<XElement> deviceElements = null;
            // Device elements are looked for only under Products, next to the Product elements.
            if ((payloadElement.Element("Products") != null) && (payloadElement.Element("Products").Element("Device") != null))
            {
                deviceElements = payloadElement.Element("Products").Elements("Device").Select(device => device);
            }
            // When any Product element exists, Device elements for a product without its own
            // Product element are not read. Two Product elements that end up with the same Product
            // make Add throw; that happens with equal Ids, or with Ids that fail to parse and
            // leave the default.
            if (productElements != null && productElements.Count() > 0)
            {
                foreach (XElement element in productElements)
                {
                    var productAvailableChanges = new ProductAvailableChanges();
                    productAvailableChanges.FromXml(element, deviceElements);
                    Add(productAvailableChanges.Product, productAvailableChanges);
                }
            }
            else if (deviceElements != null && deviceElements.Count() > 0)
            {
                // Distinct compares the attribute strings, and each one is then converted to an
                // integer and a Product; each entry reads only the devices for its own product.
                var products = (from d in deviceElements select d.Attribute("Product").Value).Distinct();
                foreach (var product in products)
                {
                    var p = EnumHelper.FromInt<DorsaVo.Common.Interface.Product>(Convert.ToInt32(product));
                    var productAvailableChanges = new ProductAvailableChanges();
                    productAvailableChanges.FromXml(p, deviceElements);
                    Add(productAvailableChanges.Product, productAvailableChanges);
                }
            }
            // Runs after the entries are built and reads the list's own XmlPayload properties from
            // the payload element.
            XmlHelper.InitializeObjectFromElement(payloadElement, this);
        }

        /// <summary>
        /// Products is appended before it is filled. Each entry writes its Product and Device
        /// elements into it in dictionary order, and afterward the list's own properties go onto
        /// the payload node itself.
        /// </summary>
        public void ToXml(XmlNode payloadNode)
        {
            XmlNode products = payloadNode.OwnerDocument.CreateElement("Products");
            XmlNode productsNode = payloadNode.AppendChild(products);
            foreach (ProductAvailableChanges productAvailableChanges in Values)
            {
                productAvailableChanges.ToXml(products);
            }
            XmlHelper.ConvertPayloadToXmlNode(payloadNode, this);
        }

        #endregion Methods
    }
}
