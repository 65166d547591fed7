using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// This payload is passed by the Data Loading client to the Management listener of 
    /// the QuickLink Hub.
    /// </summary>
    public class RequestUsedSeatDataSetPayload : MessagePayloadBase
    {
        #region Constructors
        /// <summary>
        /// Defaults to the Management product with the summary data view.
        /// </summary>
        public RequestUsedSeatDataSetPayload()
        {
            Product = Product.Management;
            ShowFullData = false;
        }

        /// <summary>
        /// Constructor to initialize the properties.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="showFullData"></param>
        public RequestUsedSeatDataSetPayload(Product product, bool showFullData)
        {
            // The Product here sets the filter for the hub's client connections.
            Product = product;
            ShowFullData = showFullData;
        }
        #endregion

        #region Payload properties
        /// <summary>
        /// If true DataSet.ShowFullData is set to true, otherwise false.
        /// </summary>
        [XmlPayload]
        public bool ShowFullData { get; set; }

        /// <summary>
        /// Gets or sets the product ID to filter for in the hub's client connections.
        /// </summary>
        [XmlPayload]
        public Product Product { get; set; }
        #endregion
    } // end RequestUsedSeatDataSetPayload
} // end Brimeto.QuickLink.Messages.Management
