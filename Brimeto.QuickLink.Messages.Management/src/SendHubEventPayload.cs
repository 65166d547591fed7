using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Sent to various QuickLinkHubs to keep them informed that some major event has
    /// occurred or about to occur.
    /// </summary>
    public class SendHubEventPayload : ProductPayloadBase, IHubEvent
    {

        #region Constructors
        /// <summary>
        /// Set the product to Management, which allows this to be sent to all Quick Link Hubs.
        /// </summary>
        public SendHubEventPayload()
        {
            // Management is the default product; callers that assign another Product change which
            // hubs the event is meant for.
            Product = Product.Management;
        }
        #endregion

        #region Payload properties
        /// <summary>
        /// The major event that has or should be occurring.
        /// </summary>
        [XmlPayload(ElementName="Event", XmlType = typeof(int))]
        public HubEvent HubEvent { get; set; }

        /// <summary>
        /// Name of the hub event, written as an attribute of the event node.
        /// </summary>
        [XmlPayload (ElementName="Event", AttributeName="Name")]
        public string Name
        {
            get
            {
                // Read-only and taken from HubEvent, so it goes out as an attribute on the Event
                // element alongside the integer value and is not read back.
                return HubEvent.ToString();
            }
        } 

        /// <summary>
        /// Ability to associate notes with the hub event.
        /// </summary>
        [XmlPayload]
        public string Notes { get; set; }

        #endregion

        #region IHubEvent Members
        
        /// <summary>
        /// Implemented explicitly so IHubEvent callers share the same Product value as the base
        /// class property.
        /// </summary>
        Product IHubEvent.Product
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
        
    } // end SendHubEventPayload

    #region Enums
    
    /// <summary>
    /// Defines whether to register or deregister for hub events.
    /// </summary>
    public enum HubEventRegisterType
    {
        /// <summary>
        /// Implicit values start at 0 with Register, so new members should be appended.
        /// </summary>
        Register,
        Deregister
    } // end HubEventRegisterType
    #endregion
} // end Brimeto.QuickLink.Messages.Management
