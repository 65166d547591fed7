/*
 * Holds one seat change on a product: the product, change type, seat counts and the XElement it
 * came from. AllOrNothing is read lazily from that element's AllOrNothing attribute and cached, so
 * Element must be set before AllOrNothing or ToXml is first used. Subclasses supply the element
 * name and display text. ToXml appends a child holding AvailableDelta, and Clone copies the public
 * state from another item.
 */
using System;
using System.Linq;
using System.Text;
using DorsaVo.Common.Interface;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Services;


namespace Brimeto.QuickLink.Messages.Licensing
{
    [System.Diagnostics.DebuggerDisplay("{SeatChangeType} {Product} - Licensed={LicensedCount} / Available={AvailableDelta} / Delta={DeltaValue} / Unavailable={UnavailableCount}")]
    public abstract class ChangeItemBase
    {
        #region Static
        private const string allOrNothingElementName = "AllOrNothing";
        #endregion

        #region Fields
        /// <summary>
        /// Shared with subclasses; DeviceChangeItem puts the change type under this attribute name.
        /// </summary>
        protected const string actionAttributeName = "Action";
        private ILocalization localization;
        bool? allOrNothing;
        UInt32? deltaValue;
        #endregion

        #region Capability
        public UInt32 DeltaValue
        {
            get
            {
                // An unset delta reads as 0, and 0 is stored so later reads skip this branch.
                if (!deltaValue.HasValue)
                    deltaValue = 0;
                return deltaValue.Value;
            }
            set
            {
                deltaValue = value;
            }
        }

        public bool AllOrNothing
        {
            get
            {
                // Parsed once: the attribute text goes to int, then the int to bool. A missing
                // attribute or a failed conversion caches false, and later edits to Element are
                // not seen.
                if (!allOrNothing.HasValue)
                {
                    if (Element.Attribute(allOrNothingElementName) != null)
                    {
                        bool isConvertable;
                        int convertValue = ConverterHelper.Convert<string, int>(Element.Attribute(allOrNothingElementName).Value, out isConvertable);
                        if (isConvertable)
                        {
                            bool iData = ConverterHelper.Convert<int, bool>(convertValue, out isConvertable);
                            if (isConvertable)
                                allOrNothing = iData;
                            else
                                allOrNothing = false;
                        }
                        else
                            // If not convertable, then assume that the Element does not contain the information
                            // otherwise, do not allow change.
                            allOrNothing = false;
                    }
                    else
                        allOrNothing = false;
                }
                if (allOrNothing.HasValue)
                    return allOrNothing.Value;
                return false;
            }
        }
        #endregion

        protected abstract string GetElementName();

        public Product Product { get; set; }
        public SeatChangeType SeatChangeType { get; set; }
        public UInt32 LicensedCount { get; set; }
        public UInt32 AvailableDelta { get; set; }
        public UInt32 UnavailableCount { get; set; }

        public XElement Element { get; set; }

        protected ILocalization Localization
        {
            get
            {
                // Resolved from the factory on first use and reused afterwards.
                if (localization == null)
                    localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                return localization;
            }
        }
        public abstract string DisplayName();

        internal virtual void ToXml(XmlNode product)
        {
            // The element is made through product.OwnerDocument, so product must already sit in a
            // document. Example: with AvailableDelta 5 and AllOrNothing true, the child is <Name
            // AllOrNothing="true">5</Name>, where Name comes from GetElementName.
            XmlElement node = product.OwnerDocument.CreateElement(GetElementName());
            if (AllOrNothing)
            {
                XmlAttribute allOrNothingAttibute = product.OwnerDocument.CreateAttribute(allOrNothingElementName);
                allOrNothingAttibute.Value = "true";
                XmlAttribute allOrNothingAttributeReturn = node.Attributes.Append(allOrNothingAttibute);
            }
            node.InnerXml = AvailableDelta.ToString();
            XmlNode nodeReturn = product.AppendChild(node);
        }

        /// <summary>
        /// The cached AllOrNothing is not copied, so the copy re-reads it from the same shared
        /// Element object. DeltaValue passes through its getter, so an unset delta arrives as 0.
        /// </summary>
        public virtual void Clone(ChangeItemBase itemToClone)
        {
            Product = itemToClone.Product;
            SeatChangeType = itemToClone.SeatChangeType;
            AvailableDelta = itemToClone.AvailableDelta;
            UnavailableCount = itemToClone.UnavailableCount;
            LicensedCount = itemToClone.LicensedCount;
            Element = itemToClone.Element;
            DeltaValue = itemToClone.DeltaValue;
        }
    }
}
