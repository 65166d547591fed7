/*
 * Reads and writes a string-keyed dictionary as "Item" children of a payload node. FromXml
 * rebuilds the entries from an XElement and converts each value text to T through ConverterHelper.
 * ToXml appends one element per entry to an XmlNode through XmlHelper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Named values that travel in a message payload, one "Item" element with the attributes
    /// "Key" and "Value" for each.
    /// </summary>
    public class KeyValueInformation<T> : Dictionary<string, T>, IXmlPayloadRequiresSpecialProcessing
    {
        private const string ItemElementName = "Item";
        private const string KeyAttributeName = "Key";
        private const string ValueAttributeName = "Value";

        /// <summary>
        /// A null element leaves the collection empty.
        /// </summary>
        public void FromXml(XElement payloadElement)
        {
            // Clearing before the null check means entries from an earlier load never survive a
            // reload.
            Clear();
            if (payloadElement == null)
            {
                return;
            }

            foreach (XElement item in payloadElement.Elements(ItemElementName))
            {
                XAttribute key = item.Attribute(KeyAttributeName);
                if (key == null)
                {
                    continue;
                }

                XAttribute value = item.Attribute(ValueAttributeName);
                bool converted;
                // The indexer overwrites, so a repeated key keeps the last item's value. An item
                // with no Value attribute stores default(T).
                this[key.Value] = value == null ? default(T) : ConverterHelper.Convert<string, T>(value.Value, out converted);
            }
        }

        public void ToXml(XmlNode payloadNode)
        {
            foreach (KeyValuePair<string, T> pair in this.ToList())
            {
                XmlElement item = payloadNode.OwnerDocument.CreateElement(ItemElementName);
                XmlHelper.AppendAttribute(item, KeyAttributeName, pair.Key);
                // A null value is written as empty text, so the attribute is always present.
                // Reading it back passes that empty text to the converter rather than giving
                // default(T).
                XmlHelper.AppendAttribute(item, ValueAttributeName, pair.Value == null ? string.Empty : (object)pair.Value);
                payloadNode.AppendChild(item);
            }
        }
    }
}
