using System.Collections.Generic;
using System.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// This payload contains a list of all users that are lent on a product, or ready to take a request for a unit.
    /// If a user is already lent on the product, then the LentList will have the username assigned to it.
    /// If the unit is a roaming license mode, then the user would come from the UserList. That list
    /// is encapsulated in this payload as well.
    /// </summary>
    public class ListOfUsersForProductPayload : MessagePayloadBase
    {
        /// <summary>
        /// Initial constructor
        /// </summary>
        public ListOfUsersForProductPayload()
        {
            // Both lists are created here because their setters are private; serialisation fills
            // them in place rather than replacing them.
            UserList = new UsersForProductList();
            LentList = new ListOfLentUser();
        }

        /// <summary>
        /// List of users currently borrowing on the product.
        /// </summary>
        [XmlPayload(RequiresSpecialProcessing = true)]
        public ListOfLentUser LentList { get; private set; }

        /// <summary>
        /// Specifies how many users can lend on this product
        /// </summary>
        [XmlPayload(ElementName="UserList", AttributeName="NumberAvailable")]
        public int NumberAvailable { get; set; }

        /// <summary>
        /// Product associated with this list.
        /// </summary>
        [XmlPayload(ElementName="UserList", AttributeName="Product", XmlType=typeof(int))]
        public Product Product { get; set; }
        
        /// <summary>
        /// Name assocated to the Product enumeration.
        /// </summary>
        [XmlPayload(ElementName = "UserList", AttributeName = "Name")]
        public string ProductName { get { return DorsaVoProductHelper.Abbreviation(Product); } }

        /// <summary>
        /// List of users that have the ability to lend on the product.
        /// </summary>
        [XmlPayload(RequiresSpecialProcessing=true)]
        public UsersForProductList UserList { get; private set; }
    }
}
