/*
 * Keeps a list of enum values and moves it to and from XML under one list element. The constructor
 * rejects any T that is not an enum, and the two element names default from the enum's type name
 * until they are set. FromXml reads with LINQ to XML and replaces the list's contents, while ToXml
 * writes through the DOM onto a given node. ItemsAllHaveSameElementName picks the layout, and both
 * directions must use the same setting for values to round-trip.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using System.Linq;

namespace DorsaVo.Common.Tools
{
    public class EnumList<T> : List<T>, IXmlPayloadRequiresSpecialProcessing
    {
        #region Member Variable
        private string listElementName;
        private string itemElementName;
        #endregion

        #region Constructors
        public EnumList()
        {
            // T carries no generic constraint, so the enum check runs here; a non-enum T throws
            // InvalidOperationException before the list can be used.
            this.EnsureTIsEnum();
            // Default layout: every item shares one element name and carries its value as element
            // text.
            this.ItemsAllHaveSameElementName = true;
        }
        #endregion

        #region Methods
        private void EnsureTIsEnum()
        {
            if (!typeof(T).IsEnum)
            {
                throw new System.InvalidOperationException(@"EnumList requires an Enum Type as its generator class");
            }
        }
        #endregion

        #region Properties
        public bool ItemsAllHaveSameElementName { get; set; }

        public string ItemElementName
        {
            get
            {
                // A null backing field falls back to the enum's type name, so assigning null later
                // restores the default; for an enum named Color the item element is "Color".
                if (itemElementName == null)
                {
                    itemElementName = typeof(T).Name;
                }

                return itemElementName;
            }
            set { this.itemElementName = value; }
        }

        public string ListElementName
        {
            get
            {
                if (listElementName == null)
                {
                    // For an enum named Color this yields "ColorList".
                    listElementName = string.Format(@"{0}List", typeof(T).Name);
                }

                return listElementName;
            }
            set { listElementName = value; }
        }
        #endregion

        #region IXmlPayloadRequiresSpecialProcessing Implementations
        public void FromXml(XElement payloadElement)
        {
            // Existing items are dropped first, so a payload without the list element leaves the
            // list empty.
            this.Clear();
            // Only a direct child of payloadElement is looked up.
            XElement xmlList = payloadElement.Element(this.ListElementName);

            if (xmlList != null)
            {
                IEnumerable<XElement> xElements;

                if (ItemsAllHaveSameElementName)
                {
                    // Children with any other name are skipped in this mode.
                    xElements = from item in xmlList.Elements(this.ItemElementName) select item;
                }
                else
                {
                    xElements = xmlList.Elements();
                }

                foreach (XElement XMLElement in xElements)
                {
                    string enumText;

                    if (ItemsAllHaveSameElementName)
                    {
                        // Reads the element text, not the "enum" attribute that ToXml also writes,
                        // so parsing relies on EnumHelper.Parse accepting the text that
                        // EnumHelper.GetValue produced.
                        enumText = XMLElement.Value;
                    }
                    else
                    {
                        // In this mode the element's own name is the enum text, e.g. <Red/> yields
                        // the Red member.
                        enumText = XMLElement.Name.LocalName;
                    }

                    // get the enum from its value that is stored within the Xml
                    T processedEnum = EnumHelper.Parse<T>(enumText, true);

                    this.Add(processedEnum);
                }
            }
        }

        public void ToXml(XmlNode payloadNode)
        {
            // The list element is appended even when the list is empty.
            XmlNode xmlList = payloadNode.OwnerDocument.CreateElement(this.ListElementName);
            payloadNode.AppendChild(xmlList);


            foreach (T item in this)
            {
                XmlNode xmlFileType;

                if (ItemsAllHaveSameElementName)
                {
                    xmlFileType = payloadNode.OwnerDocument.CreateElement(this.ItemElementName);

                    XmlAttribute enumAttribute = payloadNode.OwnerDocument.CreateAttribute(@"enum");
                    enumAttribute.Value = item.ToString();
                    xmlFileType.Attributes.Append(enumAttribute);

                    // set its inner text to the enums value
                    xmlFileType.InnerText = EnumHelper.GetValue<T>(item).ToString();
                }
                else
                {
                    // Each item becomes an empty element named after the enum member, e.g.
                    // <ColorList><Red/><Blue/></ColorList>, which FromXml reads back by local
                    // name.
                    xmlFileType = payloadNode.OwnerDocument.CreateElement(item.ToString());
                }

                xmlList.AppendChild(xmlFileType);
            }
        }
        #endregion
    }
}
