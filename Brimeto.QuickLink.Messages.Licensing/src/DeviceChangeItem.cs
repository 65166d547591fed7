/*
 * Represents a seat change for a device. GetElementName joins the SeatChangeType text and
 * "Device". ToXml replaces the base output: it tags the given element with the device type, name
 * and product, then appends a child carrying an Action attribute and AvailableDelta as text. Base
 * ToXml is not called, so no AllOrNothing attribute is written.
 */
using System;
using System.Linq;
using DorsaVo.Common.Interface;
using System.Xml;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class DeviceChangeItem : ChangeItemBase
    {
        private const string DeviceElementName = "Device";
        private const string DeviceTypeElementName = "Type";
        private const string DeviceNameElementName = "Name";
        private const string DeviceProductElementName = "Product";

        #region Capability
        public DeviceType DeviceType{ get; set; }

        public string DeviceName { get; set; }
        #endregion

        protected override string GetElementName()
        {
            // If SeatChangeType prints as X, the element name is XDevice.
            return string.Format("{0}{1}",SeatChangeType,DeviceElementName);
        }

        public override string DisplayName()
        {
            // The text comes from the localized string keyed by DeviceChanged-Display-String for
            // this runtime type.
            return string.Format(Localization.Get<string>("DeviceChanged-Display-String",
                GetType()));
        }
        
        internal override void ToXml(XmlNode deviceElement)
        {
            XmlAttribute deviceTypeAttribute = deviceElement.OwnerDocument.CreateAttribute(DeviceTypeElementName);
            // Enum values are written in their integer form, not their names.
            deviceTypeAttribute.Value = EnumHelper.ToInt(DeviceType).ToString();
            XmlAttribute attrResult = deviceElement.Attributes.Append(deviceTypeAttribute);
            XmlAttribute deviceNameAttribute = deviceElement.OwnerDocument.CreateAttribute(DeviceNameElementName);
            deviceNameAttribute.Value = DeviceName;
            XmlAttribute nameResult = deviceElement.Attributes.Append(deviceNameAttribute);
            XmlAttribute deviceProductAttribute = deviceElement.OwnerDocument.CreateAttribute(DeviceProductElementName);
            deviceProductAttribute.Value = EnumHelper.ToInt(Product).ToString();
            XmlAttribute productResult = deviceElement.Attributes.Append(deviceProductAttribute);
            XmlElement node = deviceElement.OwnerDocument.CreateElement(GetElementName());
            // Action repeats SeatChangeType as text, e.g. X on an XDevice child that holds the
            // AvailableDelta count.
            XmlAttribute attribute = deviceElement.OwnerDocument.CreateAttribute(actionAttributeName);
            attribute.Value = SeatChangeType.ToString();
            XmlAttribute nameAttribute = node.Attributes.Append(attribute);
            node.InnerXml = AvailableDelta.ToString();
            XmlNode nodeReturn = deviceElement.AppendChild(node);
        }
    }
}
