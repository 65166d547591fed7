/*
 * Describes one user holding a product seat: name, computer, seat type name, level name, database
 * and an optional UTC expiry. UsersForProductList builds these from User elements and writes them
 * back through FromXml and ToXml. Each value is read and written as an attribute of the same name,
 * and the ExpiresUTC attribute is left out when there is no expiry.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class UserForProduct
    {
        #region Payload Implementation

        [XmlPayload(ElementName = "User", AttributeName = "Name")]
        public string Name { get; set; }

        [XmlPayload(ElementName = "User", AttributeName = "Computer")]
        public string Computer { get; set; }

        [XmlPayload(ElementName = "User", AttributeName = "SeatTypeName")]
        public string SeatTypeName { get; set; }

        [XmlPayload(ElementName = "User", AttributeName = "LevelName")]
        public string LevelName { get; set; }

        [XmlPayload(ElementName = "User", AttributeName = "Database")]
        public string Database { get; set; }

        private DateTime? expiresUTC = null;
        [XmlPayload(IgnoreIfDefault = true, ElementName = "User", AttributeName = "ExpiresUTC")]
        public DateTime? ExpiresUTC
        {
            get
            {
                return expiresUTC;
            }
            set
            {
                expiresUTC = value;
                if (value != null)
                {
                    // SpecifyKind only relabels the value as UTC without shifting the clock time,
                    // so a local 10:00 stays 10:00 but is treated as UTC from then on; null is
                    // kept as null.
                    expiresUTC = DateTime.SpecifyKind(expiresUTC.Value, DateTimeKind.Utc);
                }
            }
        }

        /// <summary>
        /// XML Serialization Constructor
        /// </summary>
        public UserForProduct()
        {
        }

        internal void FromXml(XElement userElement)
        {
            Name = XmlHelper.GetRootAttributeValue<string>(userElement, "Name");
            Computer = XmlHelper.GetRootAttributeValue<string>(userElement, "Computer");
            SeatTypeName = XmlHelper.GetRootAttributeValue<string>(userElement, "SeatTypeName");
            LevelName = XmlHelper.GetRootAttributeValue<string>(userElement, "LevelName");
            // Assigning through the ExpiresUTC setter means a parsed time is marked UTC here as
            // well.
            ExpiresUTC = XmlHelper.GetRootAttributeValue<DateTime?>(userElement, "ExpiresUTC");
            Database = XmlHelper.GetRootAttributeValue<string>(userElement, "Database");
        }

        internal void ToXml(XmlNode userNode)
        {
            XmlHelper.AppendAttribute(userNode, "Name", Name);
            XmlHelper.AppendAttribute(userNode, "Computer", Computer);
            XmlHelper.AppendAttribute(userNode, "SeatTypeName", SeatTypeName);
            XmlHelper.AppendAttribute(userNode, "LevelName", LevelName);
            XmlHelper.AppendAttribute(userNode, "Database", Database);
            // Format "u" writes the pattern yyyy-MM-dd HH:mm:ssZ without converting the time, so
            // the output relies on the setter having already marked the value UTC.
            if (ExpiresUTC != null)
                XmlHelper.AppendAttribute(userNode, "ExpiresUTC", ExpiresUTC.Value.ToString("u"));
        }

        #endregion Payload Implementation

        public override string ToString()
        {
            // Produces Name/Computer/Database, for example u1/pc1/db1; a null part shows as empty
            // text.
            return string.Format("{0}/{1}/{2}", Name, Computer, Database);
        }
    }
}
