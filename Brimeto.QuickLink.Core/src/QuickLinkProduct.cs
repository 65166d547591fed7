/*
 * Describes one product's seat-lending and unique-login settings and serializes them to both JSON
 * and the XML payload format. Because of the opt-in mode, only members marked JsonProperty go into
 * JSON. The XmlPayload attributes drive XmlHelper in both directions.
 */
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QuickLinkProduct : IQuickLinkProductSettings, IXmlPayloadRequiresSpecialProcessing
    {
        [JsonProperty]
        [XmlPayload(AttributeName = "AllowBorrowSeat",Root = true)]
        public bool BorrowedSeatsAllowed { get; set; }
        [JsonProperty]
        [XmlPayload(AttributeName = "ForceUniqueLoginName", Root = true)]
        public bool ForceUniqueLoginName { get; set; }
        [JsonProperty]
        [XmlPayload(AttributeName = "Name", Root = true)]
        public string Name { get { return  Product.ToString(); } }
        [JsonProperty]
        [XmlPayload(XmlType = typeof(int), Root = true)]
        public Product Product { get; set; }

        public void FromXml(XElement payloadElement)
        {
            XmlHelper.InitializeObjectFromElement(payloadElement, this);
        }

        public void ToXml(XmlNode payloadNode)
        {
            // payloadNode must belong to a document, because an XmlDocument's own OwnerDocument is
            // null. Each call appends a new QuickLinkCoreProduct child, and FromXml expects to be
            // given that child element itself.
            XmlNode productRootNode = payloadNode.OwnerDocument.CreateElement("QuickLinkCoreProduct"); // same as Quick Link Core Product
            XmlNode quickLinkCoreProductNode = payloadNode.AppendChild(productRootNode);
            XmlHelper.ConvertPayloadToXmlNode(productRootNode, this);
        }
    }
}
