using System.Collections.Generic;
using System.Xml;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Builds an XML document fluently. Node adds an element in the current scope and makes it
    /// the current node; Attribute and InnerText set the current node; Within opens the current
    /// node as the scope of the next nodes, and EndWithin closes it again. The first node becomes
    /// the document element.
    /// </summary>
    public class XmlOutput
    {
        private readonly XmlDocument document;
        private readonly Stack<XmlNode> scopes;
        private XmlNode currentNode;

        public XmlOutput()
        {
            document = new XmlDocument();
            scopes = new Stack<XmlNode>();
            scopes.Push(document);
        }

        public XmlOutput Node(string name)
        {
            XmlElement element = document.CreateElement(name);
            scopes.Peek().AppendChild(element);
            currentNode = element;
            return this;
        }

        /// <summary>
        /// Null is written as an empty value.
        /// </summary>
        public XmlOutput Attribute(string name, object value)
        {
            XmlAttribute attribute = document.CreateAttribute(name);
            attribute.Value = value == null ? string.Empty : value.ToString();
            currentNode.Attributes.Append(attribute);
            return this;
        }

        /// <summary>
        /// Null is written as an empty text.
        /// </summary>
        public XmlOutput InnerText(object text)
        {
            currentNode.InnerText = text == null ? string.Empty : text.ToString();
            return this;
        }

        public XmlOutput Within()
        {
            scopes.Push(currentNode);
            return this;
        }

        public XmlOutput EndWithin()
        {
            currentNode = scopes.Pop();
            return this;
        }

        public XmlDocument GetXmlDocument()
        {
            return document;
        }

        public string GetOuterXml()
        {
            return document.OuterXml;
        }

        /// <summary>
        /// The markup inside the document element, without its own tags; empty when there is none.
        /// </summary>
        public string GetRootNodeInnerXml()
        {
            return document.DocumentElement == null ? string.Empty : document.DocumentElement.InnerXml;
        }
    }
}
