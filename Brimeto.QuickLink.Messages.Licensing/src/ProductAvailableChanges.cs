/*
 * Holds the available seat changes for one product and converts them to and from XML. FromXml
 * reads license changes from a Product element's children, and device changes from the children of
 * Device elements whose Product attribute matches. Each element's text is parsed as a count; zero
 * or unreadable counts are dropped, and the rest become a LicenseChangeItem or DeviceChangeItem.
 * License change types come from the element name, which is split into words giving the change
 * type, an optional access type and the seat type. ToXml writes the license items under one
 * Product element and each device item in its own Device element.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// Entries are ChangeItemBase, so license and device changes share one list, and ToXml tells
    /// them apart by type.
    /// </summary>
    public class ProductAvailableChanges : List<ChangeItemBase>
    {
        public ProductAvailableChanges()
        {
        }

        public Product Product { get; set; }

        public string ProductName { get { return DorsaVo.Common.Interface.DorsaVoProductHelper.Abbreviation(Product); } }

        /// <summary>
        /// Nothing happens unless the Id attribute is present and parses as a Product. In that case
        /// every child element is tried as a license change, and then the device changes for the
        /// same product are added. When nothing happens, Product stays at its default value.
        /// </summary>
        public void FromXml(XElement productElement, IEnumerable<XElement> deviceElements)
        {
            if (productElement.Attribute("Id") != null)
            {
                Product product;
                if (EnumHelper.TryParse(productElement.Attribute("Id").Value, out product))
                {
                    Product = product;
                    foreach (XElement change in productElement.Elements())
                    {
                        AddLicenseChange(change);
                    }
                    FromXml(product, deviceElements);
                }
            }
        }

        /// <summary>
        /// Only device elements that have a DType attribute are used. Each of them needs a Product
        /// attribute holding an integer, because Convert.ToInt32 throws otherwise. The children of
        /// every matching element become device changes. When deviceElements is null, only Product
        /// is set.
        /// </summary>
        public void FromXml(DorsaVo.Common.Interface.Product product, IEnumerable<XElement> deviceElements)
        {
            Product = product;
            if (deviceElements != null)
            {
                foreach (var change in deviceElements.Where(d => d.Attribute("DType") != null && EnumHelper.FromInt<DorsaVo.Common.Interface.Product>(Convert.ToInt32(d.Attribute("Product").Value)) == Product).Elements())
                {
                    AddDeviceChange(change);
                }
            }
        }

        /// <summary>
        /// The Product element is created only when at least one LicenseChangeItem exists. Device
        /// elements are appended as their items are met, but the Product element is appended after
        /// the loop, so in the output all Device elements come before it.
        /// </summary>
        public void ToXml(XmlNode node)
        {
            XmlNode productNode = null;
            if (this.Where(i => i is LicenseChangeItem).FirstOrDefault() != null)
            {
                productNode = CreateProductXmlNode(node);
            }
            foreach (ChangeItemBase item in this)
            {
                if (item is DeviceChangeItem)
                {
                    var deviceNode = node.OwnerDocument.CreateElement("Device");
                    item.ToXml(deviceNode);
                    var addedNode = node.AppendChild(deviceNode);
                    // Writes this list's XmlPayload properties into each Device element, just as
                    // is done for the Product element after the loop.
                    XmlHelper.ConvertPayloadToXmlNode(deviceNode, this);
                }
                else
                {
                    item.ToXml(productNode);
                }
            }
            if (productNode != null)
            {
                node.AppendChild(productNode);
                XmlHelper.ConvertPayloadToXmlNode(productNode, this);
            }
        }

        /// <summary>
        /// The three conversion counts are written under element names that differ from their
        /// property names; this one appears as EnterpriseLeaseToMaster.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true, ElementName = "EnterpriseLeaseToMaster")]
        public int ConvertEnterpriseNotPaidInFullToMaster { get; set; }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "MasterPMToEnterprise")]
        public int ConvertMasterPMToMasterEntprise { get; set; }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "PMLeaseToMaster")]
        public int ConvertPMNotPaidInFullToMaster { get; set; }

        /// <summary>
        /// Builds the element without attaching it; the caller appends it. Id holds the product's
        /// integer enum value and Name holds its abbreviation.
        /// </summary>
        private XmlNode CreateProductXmlNode(XmlNode node)
        {
            XmlNode productNode = node.OwnerDocument.CreateElement("Product");

            XmlAttribute attribute = node.OwnerDocument.CreateAttribute("Id");
            attribute.Value = ((int)Product).ToString();
            XmlAttribute productIdAttribute = productNode.Attributes.Append(attribute);
			
			attribute = node.OwnerDocument.CreateAttribute("Name");
			attribute.Value = ProductName;
			productNode.Attributes.Append(attribute);

            return productNode;
        }

        /// <summary>
        /// A value that fails conversion is logged and treated as 0. A conversion that throws is
        /// treated the same way, since deltaValue is still 0 at that point. A zero count adds
        /// nothing, and neither does an element name that fails to parse into change, access and
        /// seat type.
        /// </summary>
        private void AddLicenseChange(XElement change)
        {
            string changeName = change.Name.LocalName;
            uint deltaValue = 0;
            try
            {
                bool validConvert;
                deltaValue = change.Value.Convert<string, uint>(out validConvert);
                if (!validConvert)
                {
                    EventBroker.Log(string.Format("Change {0} has an invalid number {1}", change.Name, change.Value), LoggerLevel.Error);
                    deltaValue = 0;
                }
            }
            catch (Exception)
            {
                EventBroker.Log(string.Format("Change {0} has an invalid number {1}", change.Name, change.Value), LoggerLevel.Error);
            }

            if (deltaValue > 0)
            {
                SeatType seatType; AccessType accessType; SeatChangeType seatChangeType;
                if (ParseSeatChangeInformation(changeName, out seatType, out accessType, out seatChangeType))
                {
                    var item = new LicenseChangeItem
                                  {
                                      AccessType = accessType,
                                      SeatChangeType = seatChangeType,
                                      Product = Product,
                                      SeatType = seatType,
                                      Element = change,
                                      AvailableDelta = deltaValue
                                  };
                    Add(item);
                }
            }
        }

        /// <summary>
        /// Counts are read and checked as for a license change. The change type comes from the
        /// element's Type attribute, and the device type and name come from the parent Device
        /// element's DType and Name attributes. All three must be present, because reading Value
        /// from a missing attribute throws.
        /// </summary>
        private void AddDeviceChange(XElement change)
        {
            string changeName = change.Name.LocalName;
            uint deltaValue = 0;
            try
            {
                bool validConvert;
                deltaValue = change.Value.Convert<string, uint>(out validConvert);
                if (!validConvert)
                {
                    EventBroker.Log(string.Format("Change {0} has an invalid number {1}", change.Name, change.Value), LoggerLevel.Error);
                    deltaValue = 0;
                }
            }
            catch (Exception)
            {
                EventBroker.Log(string.Format("Change {0} has an invalid number {1}", change.Name, change.Value), LoggerLevel.Error);
            }

            if (deltaValue > 0)
            {
                var seatChangeType = EnumHelper.Parse<SeatChangeType>(change.Attribute("Type").Value, true);
                var item = new DeviceChangeItem
                {
                    SeatChangeType = seatChangeType,
                    Product = Product,
                    Element = change,
                    AvailableDelta = deltaValue,
                    DeviceType = EnumHelper.Parse<Brimeto.QuickLink.Core.DeviceType>(change.Parent.Attribute("DType").Value, true),
                    DeviceName = change.Parent.Attribute("Name").Value   
                };
                Add(item);
            }
        }

        /// <summary>
        /// All outputs start at their defaults, and the name is turned into space-separated words.
        /// The first word is the change type. With two words the access type is Permanent and the
        /// second word is the seat type; for example, Add and Meetings give Add, Permanent,
        /// Meetings. With three or more words the second is the access type and the third the seat
        /// type, and any later words are ignored. With one word only the change type is set. The
        /// result is false when any part that was tried fails to parse.
        /// </summary>
        private bool ParseSeatChangeInformation(string name, out SeatType seatType, out AccessType accessType, out SeatChangeType seatChangeType)
        {
            seatType = ObjectHelper.GetDefaultValue<SeatType>();
            accessType = ObjectHelper.GetDefaultValue<AccessType>();
            seatChangeType = ObjectHelper.GetDefaultValue<SeatChangeType>();

            bool valid = true;
            var sentenceFromCamelCapped = StringHelper.SentenceFromCamelCapped(name);

            var parts = sentenceFromCamelCapped.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            valid = ParseSeatChangeItem(parts, 0, out seatChangeType);
            if (parts.Length == 2)
            {
                accessType = AccessType.Permanent;
                valid = ParseSeatChangeItem(parts, 1, out seatType) ? valid : false;
            }
            else if (parts.Length > 2)
            {
                valid = ParseSeatChangeItem(parts, 1, out accessType) && ParseSeatChangeItem(parts, 2, out seatType) ? valid : false;
            }
            return valid;
        }

        /// <summary>
        /// When index is past the end, value stays at its default and the result is true. The
        /// result is false, with a log entry, only when the word exists but does not parse as T.
        /// </summary>
        private bool ParseSeatChangeItem<T>(string[] parts, int index, out T value)
        {
            bool valid = true;
            value = default(T);
            if (parts.Length > index)
            {
                if (!EnumHelper.TryParse<T>(parts[index], out value))
                {
                    valid = false;
                    EventBroker.Log(string.Format("Change {0} has an invalid number {1}", typeof(T), parts[index]), LoggerLevel.Error);
                }
            }
            return valid;
        }
    }
}
