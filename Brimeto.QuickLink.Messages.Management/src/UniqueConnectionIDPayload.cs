using System.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Payload for messages that use IUniqueConnectionId.
    /// </summary>
    public class UniqueConnectionIDPayload : ProductPayloadBase, IUniqueConnectionID
    {
        #region Constructors
        public UniqueConnectionIDPayload()
        {
            // Defaults are filled in at construction, so a payload read from XML keeps these
            // values for any element the message omits.
            UniqueConnectionIdHelper.FillDefaultValues(this);
        }
        #endregion

        #region Interface IUniqueConnectionId Members
        /// <summary>
        /// Gets or sets the ComputerName property
        /// </summary>
        [XmlPayload]
        public string ComputerName { get; set; }

        /// <summary>
        /// Gets or sets the DomainName property
        /// </summary>
        [XmlPayload]
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the Database property
        /// </summary>
        [XmlPayload]
        public string Database { get; set; }

        /// <summary>
        /// Gets or sets the property to the version of the client product. Data appears to need this
        /// for database connections.
        /// </summary>
        [XmlPayload]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Compares this unique connection id with another one.
        /// </summary>
        public bool IsUniqueConnectionIDEqualTo(IUniqueConnectionID compareTo)
        {
            // Equality rules come from UniqueConnectionIdHelper.Compare, not from this class, so
            // the identity fields are defined in one place.
            return UniqueConnectionIdHelper.Compare(this, compareTo);
        }

        /// <summary>
        /// Copies the unique connection id values from another one.
        /// </summary>
        public void CloneUniqueConnectionID(IUniqueConnectionID cloneFrom)
        {
            // Copies the identity fields from cloneFrom into this payload, replacing what it held.
            UniqueConnectionIdHelper.Clone(this, cloneFrom);

        }

        /// <summary>
        /// Explicit implementation so IUniqueConnectionID reads and writes the Product property
        /// inherited from the base class.
        /// </summary>
        Product IUniqueConnectionID.Product
        {
            get
            {
                return Product;
            }
            set
            {
                Product = value;
            }
        }
        #endregion
    } // end UniqueConnectionIDPayload
} // end Brimeto.QuickLink.Messages.Management
