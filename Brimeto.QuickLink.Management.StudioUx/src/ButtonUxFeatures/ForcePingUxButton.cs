/*
 * Sends a one-way ping message from this client to the hub when the ribbon button is pressed. The
 * attribute registers the button and names ForcePing as its launch method, which ignores its
 * argument.
 */
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using DorsaVo.Common;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Management.StudioUx.ButtonUxFeatures
{
    [StudioUxFeature("ForcePing", "ForcePingName", "Image.Common.People", "RibbonPageTools", "RibbonPageGroupConnections", 100, LaunchMethod = "ForcePing",
                      ImageOverlayName = "Overlay.Common.Check")]
    public class ForcePingUxButton
    {
        public static void ForcePing(object data)
        {
            DoForcePing();
        }

        /// <summary>
        /// Sends a ping to the hub
        /// </summary>
        private static void DoForcePing()
        {
            IQuickLinkClientCommunicationsManager qlCommunicationClient = CreationFactory.Factory.GetInterfacedInstance
                  <IQuickLinkClientCommunicationsManager>();

            EmptyPayload emptyPayload = new EmptyPayload();
            // MustRespondType.No asks for no reply, and the payload is empty, so the message
            // carries only its type, target and direction.
            QuickLinkMessage<EmptyPayload> message = new QuickLinkMessage<EmptyPayload>(emptyPayload, QuickLinkMessageEnum.ForcePing, ProductEnum.Hub, 
                                                                                         MustRespondType.No, new MessageVector(MessageVectorEnum.ClientToHub));
            string msgXml;
            // The send result and the returned XML are not read, so the user gets no feedback
            // whether the ping succeeded.
            qlCommunicationClient.SendMessage(message, out msgXml);
        }
    }
}
