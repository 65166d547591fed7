// Stands in for the QuickLink Hub's messages to the studios: broadcast texts, hub events, pings and forced closes, sent to the listener each studio gave.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.HubStandIn
{
    public partial class HubServer
    {
        private const int StudioWaitTimeout = 30000;

        /// <summary>
        /// 254/105 to the studios the text is for; the number it reached. A management studio logs
        /// on as QuickLink, the product of its product information.
        /// </summary>
        public int Broadcast(string text, string from, BroadcastMessageTo to)
        {
            var targets = Connections().Where(c => to == BroadcastMessageTo.All
                                                   || (to == BroadcastMessageTo.ManagementStudioClients) == (c.Product == Product.QuickLink));
            return targets.Count(connection =>
            {
                var payload = new BroadcastMessagePayload(text, to);
                payload.From = string.IsNullOrWhiteSpace(from) ? string.Format("QuickLink Hub {0}", HubName) : from;
                string response;
                return SendToStudio(connection, new QuickLinkMessage<BroadcastMessagePayload>(payload, ManagementMessageIds.BroadcastMessageID, AgentIdentification.Management, MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient)), out response);
            });
        }

        /// <summary>
        /// 254/108 to every studio: Offline (a studio closes itself 15 minutes later unless the hub
        /// says Started again) or Started.
        /// </summary>
        public int SendHubEvent(HubEvent hubEvent, string notes)
        {
            return Connections().Count(connection =>
            {
                var payload = new SendHubEventPayload { HubEvent = hubEvent, Product = Product.Management, Notes = notes };
                string response;
                return SendToStudio(connection, new QuickLinkMessage<SendHubEventPayload>(payload, ManagementMessageIds.QuickLinkHubEventID, AgentIdentification.Management, MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient)), out response);
            });
        }

        /// <summary>
        /// 254/118 to every studio, each answering on the same socket; one line per studio.
        /// </summary>
        public List<string> Ping()
        {
            var results = new List<string>();
            foreach (HubConnection connection in Connections())
            {
                var ping = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), ManagementMessageIds.ClientPingMessageID, AgentIdentification.Management, MustRespondType.RespondOnSendersSocket, new MessageVector(MessageVectorEnum.HubToClient));
                string response;
                bool answered = SendToStudio(connection, ping, out response);
                if (answered)
                {
                    var reply = new QuickLinkMessage<SuccessfulPayload>(response);
                    results.Add(string.Format("{0}: answered, Success={1}", connection, reply.Payload.Success));
                }
                else
                {
                    results.Add(string.Format("{0}: no answer", connection));
                }
            }

            return results;
        }

        /// <summary>
        /// 254/106 to the studios meant (all, the one at a listener, or those of a product); they
        /// close themselves, and their connections are dropped.
        /// </summary>
        public int CloseStudios(string message, ForceCloseType closeType, IPEndPoint listenerEndPoint, Product product)
        {
            var targets = Connections().Where(c => closeType == ForceCloseType.All
                                                   || (closeType == ForceCloseType.Product && c.Product == product)
                                                   || ((closeType == ForceCloseType.Connection || closeType == ForceCloseType.ProductLockMessage) && IPSocketHelperEquals(c.Listener, listenerEndPoint)))
                                       .ToList();
            int sent = 0;
            foreach (HubConnection connection in targets)
            {
                var payload = new RequestForceClientClosedPayload
                {
                    ForceCloseType = closeType,
                    ListenerAddress = connection.Listener == null ? string.Empty : connection.Listener.Address.ToString(),
                    ListenerPort = connection.Listener == null ? 0 : connection.Listener.Port,
                    Product = connection.Product,
                    Message = message
                };
                string response;
                if (SendToStudio(connection, new QuickLinkMessage<RequestForceClientClosedPayload>(payload, ManagementMessageIds.ForceClientCloseID, AgentIdentification.Management, MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient)), out response))
                {
                    sent++;
                }

                lock (sync)
                {
                    connections.Remove(connection);
                }
            }

            return sent;
        }

        private static bool IPSocketHelperEquals(IPEndPoint first, IPEndPoint second)
        {
            return first != null && second != null && DorsaVo.Common.Tools.IPSocketHelper.EndPointsAreEqual(first, second);
        }

        /// <summary>
        /// Sends only to a listener on 127.0.0.1; the hub reaches no other address.
        /// </summary>
        private bool SendToStudio(HubConnection connection, IMessage message, out string response)
        {
            response = string.Empty;
            if (connection.Listener == null || !IPAddress.IsLoopback(connection.Listener.Address))
            {
                Report("Not sent to {0}: its listener is not on 127.0.0.1.", connection);
                return false;
            }

            SetHubCredentials(message);
            var sender = new QuickLinkSender { WaitTimeout = StudioWaitTimeout };
            bool sent = sender.SendRawText(message.ToXmlString(), connection.Listener, message.MustRespond, out response);
            if (!sent)
            {
                Report("Could not reach {0}.", connection);
            }

            return sent;
        }
    }
}
