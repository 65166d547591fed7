using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Contains information specific to a web service. Is used to serialize/deserialize a message.
    /// </summary>
    public class WebServiceInformationPayload : MessagePayloadBase
    {
        #region Constructors
        public WebServiceInformationPayload()
        {
            // Created here so the collection is never null after construction and can be filled or
            // deserialized into without a null check; assigning null later undoes this.
            WebServiceInformation = new KeyValueInformation<string>();
        }
        #endregion
        #region Payload properties

        /// <summary>
        /// Gets or sets the collection object that will contain specific web service information.
        /// </summary>
        [XmlPayload(RequiresSpecialProcessing = true, IsMultiPart = true)]
        public KeyValueInformation<string> WebServiceInformation { get; set; }

        /// <summary>
        /// Gets or sets the web service.
        /// </summary>
        [XmlPayload]
        public WebService WebService { get; set; }

        /// <summary>
        /// Gets or sets the web service text
        /// </summary>
        [XmlPayload]
        public string WebServiceText { get; set; }
        #endregion
    } // end WebServiceInformationPayload
} // end Brimeto.QuickLink.Messages.Management
