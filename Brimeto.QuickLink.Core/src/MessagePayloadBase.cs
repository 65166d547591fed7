using System.Linq;
using Brimeto.QuickLink.Core;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;
using System.IO.Compression;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// MessagePayloadBase
    /// 
    /// This class is the base model/controller for messages. It's purpose is
    /// to expose a single wrapper for message manipulation.
    /// 
    /// Using DorsaVo.Common.Tools.XmlHelper.* the payload is serialized to and from xml
    /// when passing messages on the bus. The xml root carries the payload name, which
    /// defaults to the name of the payload type.
    /// 
    /// This is an abstract class so that specific messages can be created for circumstancial misc. messaging.
    /// </summary>
    public abstract class MessagePayloadBase : IMessagePayload
    {
        private const string PayloadElementName = "Payload";

        protected string payloadName;

        #region constructor
        protected MessagePayloadBase()
        {
        }
        #endregion

        #region public properties
        [XmlPayloadAttribute(Root = true, AttributeName = "Name")]
        public string PayloadName
        {
            get
            {
                // A null name falls back to the runtime type name, so subclasses get a distinct
                // root name without setting it; an empty string is kept as is.
                if (payloadName == null)
                {
                    payloadName = GetType().Name;
                }
                return payloadName;
            }
            set
            {
                payloadName = value;
            }
        }

        [XmlPayloadAttribute(Root = true, IgnoreIfDefault = true, AttributeName = "IsJson")]
        public bool IsJson
        {
            get;
            set;
        }

        [XmlPayloadAttribute(IgnoreIfDefault = true)]
        public string Json
        {
            get;
            set;
        }

        [XmlPayloadAttribute(IgnoreIfDefault = true)]
        public bool RequestJson
        {
            get;
            set;
        }
        #endregion

        #region public methods
        public virtual bool FromXml(XDocument document)
        {
            // Expects a "Payload" element directly under the document root; when it is absent, the
            // element passed on is null.
            XElement element = document.Root.Element(PayloadElementName);
            XmlHelper.InitializeObjectFromElement(element, this);
            // Always reports success once the document is parsed; only the string overload can
            // return false, when the XML does not parse.
            return true;
        }

        public virtual bool FromXml(string xml)
        {
            XDocument document = MessageHelper.GetXDocument(xml);
            if (document == null)
            {
                return false;
            }
            return FromXml(document);
        }

        public void ToXmlNode(XmlNode node)
        {
            XmlHelper.ConvertPayloadToXmlNode(node, this);
        }

        public virtual string ToXmlString()
        {
            XmlDocument document = new XmlDocument();
            // The element is created but never appended, so OuterXml holds just this payload
            // element without a document wrapper.
            XmlNode node = document.CreateElement(PayloadElementName);
            ToXmlNode(node);
            return node.OuterXml;
        }
        #endregion
    }
}
