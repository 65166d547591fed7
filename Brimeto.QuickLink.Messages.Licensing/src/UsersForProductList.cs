/*
 * Collection of UserForProduct that handles its own XML, reading and writing a Users element that
 * holds one User element per entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using System.Xml.Linq;
using System;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class UsersForProductList : List<UserForProduct>, IXmlPayloadRequiresSpecialProcessing
    {
        #region Payload Implementation

        /// <summary>
        /// Appends one entry for each User child of the Users element and keeps any entries already
        /// in the list; if there are no User children, nothing is added.
        /// </summary>
        public void FromXml(XElement payloadElement)
        {
            var users = payloadElement.Element("Users").Elements("User").Select(user => user);
            if ((users != null) && (users.Count() > 0))
            {
                foreach (var item in users)
                {
                    UserForProduct userForProduct = new UserForProduct();
                    userForProduct.FromXml(item);
                    Add(userForProduct);
                }
            }
        }

        public void ToXml(XmlNode payloadNode)
        {
            // An existing Users child is reused when present, so repeated calls add to one element
            // instead of creating a second; each entry then becomes a new User element appended
            // under it.
            XmlNode usersNode = payloadNode.ChildNodes.Cast<XmlNode>().Where(node => node.Name == "Users").FirstOrDefault();
            if (usersNode == null)
            {
                usersNode = payloadNode.OwnerDocument.CreateElement("Users");
                payloadNode.AppendChild(usersNode);
            }
            foreach (var item in this)
            {
                XmlNode userNode = payloadNode.OwnerDocument.CreateElement("User");
                item.ToXml(userNode);
                usersNode.AppendChild(userNode);
            }
        }

        #endregion Payload Implementation
    }
}
