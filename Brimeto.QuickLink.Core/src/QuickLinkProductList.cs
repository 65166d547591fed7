/*
 * A list of QuickLinkProduct entries that converts itself to and from a MovableProducts XML
 * element holding one QuickLinkCoreProduct child per entry. It also answers which products allow
 * borrowed seats or force unique login names.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Core
{
    public class QuickLinkProductList : List<QuickLinkProduct>, IXmlPayloadRequiresSpecialProcessing
    {
        public QuickLinkProductList()
        {
            
        }

        public bool ContainsProduct(Product product)
        {
            // Matches on Product only; duplicate entries are allowed, and an empty list returns
            // false.
            var result = this.Where(item => (item.Product == product)).FirstOrDefault();
            return result != null;
        }

        #region IXmlPayloadRequiresSpecialProcessing
        public void FromXml(XElement payloadElement)
        {
            // Clearing first makes the list mirror the payload, so a payload without a
            // MovableProducts child leaves it empty.
            Clear();

            XElement movableProducts = payloadElement.Element("MovableProducts");
            if (movableProducts != null)
            {
                // Only direct QuickLinkCoreProduct children are read, in document order, and
                // children with other names are ignored.
                var items = (from product
                                 in movableProducts.Elements("QuickLinkCoreProduct")
                             select product);
                foreach (var productElement in items)
                {
                    QuickLinkProduct linkProduct = new QuickLinkProduct();
                    linkProduct.FromXml(productElement);
                    Add(linkProduct);
                }
                
            }
        }

        public void ToXml(XmlNode payloadNode)
        {
            XmlNode movableProductsRootNode = payloadNode.OwnerDocument.CreateElement("MovableProducts");
            XmlNode movableProductsNode = payloadNode.AppendChild(movableProductsRootNode);

            foreach (var product in this)
            {
                // Each product appends its own QuickLinkCoreProduct element under the new node, so
                // an empty list still writes an empty MovableProducts element.
                product.ToXml(movableProductsRootNode);
            }
        }
        #endregion

        public IEnumerable<Product> ProductWhichForceUniqueLoginName
        {
            get
            {
                // The query runs only when enumerated, so it reflects the list at that moment. For
                // example, with product A forcing unique names and B not, it yields only A.
                return (from item in this
                        where (item.ForceUniqueLoginName)
                        select item.Product);
            }
        }

        public IEnumerable<Product> ProductWhichSupportsBorrowedLicenses
        {
            get
            {
                return (from item in this
                        where (item.BorrowedSeatsAllowed)
                        select item.Product);
            }
        }
    }
}
