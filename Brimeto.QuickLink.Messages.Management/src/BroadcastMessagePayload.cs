using System;
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Payload for MessageType.BroadcastMessage
    /// </summary>
    public class BroadcastMessagePayload : MessagePayloadBase
    {
        /// <summary>
        /// Creates a new instance of the payload MessageType.BroadcastMessage
        /// </summary>
        public BroadcastMessagePayload()
            : this(string.Empty, BroadcastMessageTo.All)
        {
        }

        /// <summary>
        /// Creates a new instance of the payload MessageType.BroadcastMessage
        /// with the specified target for the message
        /// </summary>
        public BroadcastMessagePayload(String message, BroadcastMessageTo broadcastMessageTo)
            : this(message, Product.None, broadcastMessageTo, null)
        {
        }

        /// <summary>
        /// Creates a new instance of the payload MessageType.BroadcastMessage
        /// with the specified target for the message
        /// </summary>
        public BroadcastMessagePayload(String message, BroadcastMessageTo broadcastMessageTo, string imageName)
            : this(message, Product.None, broadcastMessageTo, imageName)
        {
        }

        /// <summary>
        /// Creates a new instance of the payload MessageType.BroadcastMessage
        /// with the specified target for the message
        /// </summary>
        public BroadcastMessagePayload(String message, Product product, BroadcastMessageTo broadcastMessageTo)
            : this(message, product, broadcastMessageTo, null)
        {
        }

        /// <summary>
        /// Creates a new instance of the payload MessageType.BroadcastMessage
        /// with the specified target for the message
        /// </summary>
        public BroadcastMessagePayload(String message, Product product, BroadcastMessageTo broadcastMessageTo, string imageName)
        {
            // Every other constructor ends here; by default the message is empty, sent to All,
            // with Product.None and no image.
            Message = message;
            ImageName = imageName;
            Product = product;
            BroadcastMessageTo = broadcastMessageTo;
            
            // messages can also be used for server communication/actions
            if (Assembly.GetEntryAssembly().FullName.Contains("Server"))
            {
                var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
                // Without a state service, From falls back to a fixed server name and no host is
                // added.
                if (state == null)
                {
                    From = "GPS Error Server";
                    return;
                }
                From = string.Format("GPS Error Server for host {0}", state.GetState<string>(StateTokens.QuickLinkServerHost));
                
            }
            else
            { 
                From = string.Format("{0}\\{1}\\{2}", EnvironmentHelper.UserDomainName,
                EnvironmentHelper.MachineName,
                EnvironmentHelper.UserName);
            }
        }

        /// <summary>
        /// Whether or not the message is an alert (assumes an application can match it to an alert mechanism in the app).
        /// </summary>
        public bool Assmebly { get; set; }

        /// <summary>
        /// Whom the message is meant for, a user, another product, all users or all users of the same protocol major version.
        /// </summary>
        [XmlPayload()]
        public BroadcastMessageTo BroadcastMessageTo { get; set; }

        /// <summary>
        /// Who this is coming from
        /// </summary>
        [XmlPayload()]
        public string From { get; set; }

        /// <summary>
        /// Name of an Image in the Resources for the product that recieves the message. This is used either as an icon or a picture of some kind.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string ImageName { get; set; }

        /// <summary>
        /// The actual message to broadcast
        /// </summary>
        [XmlPayload()]
        public string Message { get; set; }

        /// <summary>
        /// The product the messasge is meant for
        /// </summary>
        [XmlPayload()]
        public Product Product { get; set; }
    }
}
