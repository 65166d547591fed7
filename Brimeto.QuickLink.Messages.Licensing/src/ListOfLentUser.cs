using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// When dealing with a FloatingSeat License mode, then we need to track the currently lent users as well.
    /// This class contains the basic information for the person currently lending the license.
    /// Levelname is the name of the role, name would be the username.
    ///
    /// Adds additional information dealing with the date the license is due back. This is used with
    /// the LEND / BORROW licensing modes, in addition to the SEAT FloatingSeat method as well.
    /// </summary>
    public class LentForProduct
    {
        public LentForProduct()
        {
            // DueBackUTC is still DateTime.MinValue here, and the result is not assigned back, so
            // this line leaves the property unchanged.
            DateTime adjustedUTC = DateTime.SpecifyKind(DueBackUTC, DateTimeKind.Utc);
        }

        /// <summary>
        /// Name, LevelName and DueBackUTC all map to attributes of the one LentTo element.
        /// </summary>
        [XmlPayload(ElementName = "LentTo", AttributeName = "UserName")]
        public string Name { get; set; }

        [XmlPayload(ElementName = "LentTo", AttributeName = "LevelName")]
        public string LevelName { get; set; }

        /// <summary>
        /// If provided, when the LEND/CHECKOUT  license was allowed to be due back (or was due back,
        /// if the license was a licesne library .DLL)
        /// </summary>
        /// <remarks>
        /// ONLY used for FloatingSeat (i.e, LEND / CHECKOUT ) licensing.
        /// </remarks>
        [XmlPayload(IgnoreIfDefault=true, ElementName="LentTo", AttributeName="DueBackUTC")]
        public DateTime DueBackUTC { get; set; }

        /// <summary>
        /// Helper function to turn the XElement into a LentForProduct payload. Should not normally be used.
        /// </summary>
        /// <param name="lentElement">XElement for a LentForProduct payload.</param>
        internal void FromXml(XElement lentElement)
        {
            Name = lentElement.GetRootAttributeValue<string>("UserName");
            LevelName = lentElement.GetRootAttributeValue<string>("LevelName");
            // Read back as whatever the attribute parser yields; ToXml writes it in sortable "s"
            // form without a zone suffix.
            DueBackUTC = lentElement.GetRootAttributeValue<DateTime>("DueBackUTC");
        }

        /// <summary>
        /// Helper function to turn the LentForProduct into a usable payload to be sent back to the client.
        /// Should not normally be used.
        /// </summary>
        /// <param name="lentNode">XmlNode that receives the LentForProduct attributes.</param>
        internal void ToXml(XmlNode lentNode)
        {
            lentNode.AppendAttribute("UserName", Name);
            lentNode.AppendAttribute("LevelName", LevelName);
            // The "s" format gives e.g. 2000-01-31T08:00:00 with no offset, so the value is only
            // read as UTC by convention.
            lentNode.AppendAttribute("DueBackUTC", DueBackUTC.ToString("s"));    // DueBackUTC is a DateTime, the attribute needs a string.

        }
    }

    /// <summary>
    /// Contains a list of all users currently lending on the system, encapsulated with the description of
    /// the product obtained.
    /// </summary>
    public class ListOfLentUser : List<LentForProduct>, IXmlPayloadRequiresSpecialProcessing
    {
        /// <summary>
        /// Fills this list from a xml payload message.
        /// </summary>
        /// <param name="payloadElement">XElement to perform processing from.</param>
        public void FromXml(XElement payloadElement)
        {
            // Element("Lent") returns null when there is no Lent element, and the Elements call
            // then throws; an empty Lent element just yields no users.
            var lentElements = from lent in payloadElement.Element("Lent").Elements("User") select lent;
            // The query is never null; Count() enumerates it once more before the foreach does.
            if ((lentElements != null) && (lentElements.Count() > 0))
            {
                foreach (var currentLentElement in lentElements)
                {
                    var lentFor = new LentForProduct();
                    lentFor.FromXml(currentLentElement);
                    // Items are appended, so calling FromXml on a list that already has entries
                    // keeps the old ones.
                    this.Add(lentFor);
                }
            }
        }

        /// <summary>
        /// Converts all the data in this class to POPULATE an XmlNone with payload data.
        /// </summary>
        /// <param name="payloadNode">XmlNode to populate.</param>
        public void ToXml(XmlNode payloadNode)
        {
            // A Lent element is written even when the list is empty, so a reader always finds it.
            XmlNode newElement = payloadNode.OwnerDocument.CreateElement("Lent");
            XmlNode parentNode = payloadNode.AppendChild(newElement);
            foreach (var currentLent in this)
            {
                // Each user is its own User element inside Lent, matching what FromXml reads.
                XmlNode currentLentElement = payloadNode.OwnerDocument.CreateElement("User");
                currentLent.ToXml(currentLentElement);
                XmlNode adjustedNode = newElement.AppendChild(currentLentElement);
            }
        }
    }
}
