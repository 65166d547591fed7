using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// Child payload requests the list of users currently lent or ready to check out a library-style license for the product given.
    /// </summary>
    public class ListOfUsersForProductRequestPayload : Core.MessagePayloadBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ListOfUsersForProductRequestPayload()
            :
            base()
        {
        }

        /// <summary>
        /// Product requested to gain the list of users on the lent contract.
        /// </summary>
        [XmlPayload(ElementName="Product", AttributeName="ID", XmlType=typeof(int))]
        public Product Product { get; set; }

        /// <summary>
        /// Override that returns the string name associated with the Product ID.
        /// </summary>
        [XmlPayload(ElementName = "Product", AttributeName = "Name")]
        public string ProductName { get { return DorsaVoProductHelper.Abbreviation(Product); } }

        /// <summary>
        /// Database to use, can be empty to assume the default in the server configuration.
        /// </summary>
        [XmlPayload]
        public string Database { get; set; }

    }


}
