/*
 * Provides the client side of QuickLink licensing for one product. A derived class supplies
 * Product, and this class lazily obtains a communications manager from the creation factory,
 * connects it to a hub endpoint, and sends request messages for seats and legacy licenses. Each
 * request builds a payload stamped with the listener endpoint, product and module, sends it as a
 * client-to-server message, and parses the raw response text into a typed reply. Two pieces of
 * state are kept from those replies: SeatType, which falls back to Alone, and HubIsLicensed, which
 * seat and conversion replies update.
 */
using System;
using System.Net;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface.Security;

using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.Client
{
    /// <summary>
    /// A High level manger for the quicklink client.
    /// Hides all the messageing etc making it ease to implement and use QuickLink LIcensing.
    /// </summary>
    public abstract class BaseQuickLinkClientManager
    {
        /// <summary>
        /// KillIfOldServerVersion defaults to true, but it is only copied into the communications
        /// manager when that manager is first created, so later changes do not reach an existing
        /// instance.
        /// </summary>
        public BaseQuickLinkClientManager()
        {
            KillIfOldServerVersion = true;
            HubIsLicensed = false;
        }

        /// <summary>
        /// Stays null until InitializeCommunications runs, and is then reused by every request.
        /// </summary>
        protected IQuickLinkClientCommunicationsManager clientCommunications { get; private set; }
        
        public virtual bool KillIfOldServerVersion { get; set; }

        protected SeatType SeatType { get; set; }
        protected bool HubIsLicensed { get; set; }
        public abstract Product Product { get; }


        /// <summary>
        /// Reset by each ConnectToHub and cleared after the first TakeLicenseSeat. It lets an empty
        /// reply on the first seat attempt after connecting mark the hub as licensed.
        /// </summary>
        bool firstTimeTakingSeat = true;

        public virtual bool ConnectToHub(string ipAddress, int port, out string errorMessage)
        {
            // Both the IPv4 address and the port must be valid. Otherwise a localized error is
            // returned without touching the communications manager.
            bool  isValidAddress = (IPSocketHelper.IsValidIP4Address(ipAddress) && IPSocketHelper.IsValidIP4Port(port));
            if( !isValidAddress)
            {
                errorMessage = LocalizedErrorMessageContainer.InvalidIPAddrOrPort(ipAddress, port);
                return false;
            }

            var endpoint = IPSocketHelper.ParseIPEndPoint(ipAddress, port);

            return this.ConnectToHub(endpoint, out errorMessage);
        }

        /// <summary>
        /// Seat type returns to Alone and the first-seat flag is re-armed before connecting, so
        /// state from an earlier hub does not carry over. Nothing on this path sets errorMessage,
        /// so the result follows Connect alone.
        /// </summary>
        public virtual bool ConnectToHub(IPEndPoint endPoint, out string errorMessage)
        {
            errorMessage = string.Empty;

            InitializeCommunications();
            InitializeSeatType();
            firstTimeTakingSeat = true;

            if (!clientCommunications.Connect(endPoint))
            {
                return false;
            }

            return string.IsNullOrEmpty(errorMessage) ? true : false;
        }

        /// <summary>
        /// Asks the hub to convert an old numeric license for the module. The old product is always
        /// sent as the current Product. Returns false if the send fails.
        /// </summary>
        public virtual bool ConvertLegacyLicense(string moduleName, long oldLicense, out string errorMessage)
        {
            InitializeCommunications();
            InitializeSeatType();

            bool result = false;

            errorMessage = string.Empty;

            // build the payload
            ConvertLegacyLicensePayload payload = new ConvertLegacyLicensePayload();
            payload.InitializeDefaultValues(clientCommunications.ListenerEndPoint);
            payload.Product = this.Product;
            payload.Module = moduleName;

            payload.OldProduct = this.Product;
            payload.OldLicense = oldLicense;


            // Every request in this class uses the same header-typed, MustRespond,
            // client-to-server message form, and only the payload and header enum change.
            var licMessage = new QuickLinkMessage<ConvertLegacyLicensePayload>(payload,
                                                                (int)MessageHeaderTypeEnum.e_requestConvertLegacyLicense,
                                                                150,
                                                                MustRespondType.MustRespond,
                                                                new MessageVector(MessageVectorEnum.e_clientToServer));

            string responseLicMessage;
            if (clientCommunications.SendMessage(licMessage, out responseLicMessage))
            {
                // The reply type is found by searching the raw reply text for the header name. A
                // conversion reply carries a validity flag and notes. Any other reply is read as a
                // plain success payload.
                if (responseLicMessage.Contains(MessageHeaderTypeEnum.e_responseConvertLegacyLicense.ToString()))
                {

                    var responseLicense = new QuickLinkMessage<ResponseInvalidConvertLegacyLicensePayload>(responseLicMessage);

                    result = responseLicense.Payload.valid;

                    if (!result)
                        errorMessage = responseLicense.Payload.notes;
                }
                else
                {
                    var response = new QuickLinkMessage<SuccessfulPayload>(responseLicMessage);
                     if (response.Payload.Success)
                     {
                         // Only the success-payload branch marks the hub as licensed. A valid
                         // conversion reply sets the result but leaves HubIsLicensed unchanged.
                         HubIsLicensed = true;
                         result = true;
                     }
                }
            }

            return result;
        }

        /// <summary>
        /// Resets the seat type to Alone but leaves HubIsLicensed as it was.
        /// </summary>
        public virtual void DisconnectFromHub()
        {
            if (clientCommunications != null)
                clientCommunications.Dispose();

            InitializeSeatType();
        }

        /// <summary>
        /// Only asks the hub and changes no local state. A failed send reports false.
        /// </summary>
        public virtual bool DoIHaveASeat(string moduleName)
        {
            InitializeCommunications();

            // build the payload
            RequestUserHasASeatPayload payload = new RequestUserHasASeatPayload();
            payload.InitializeDefaultValues(clientCommunications.ListenerEndPoint);
            payload.Product = this.Product;
            payload.Module = moduleName;

            var licMessage = new QuickLinkMessage<RequestUserHasASeatPayload>(payload,
                                                                (int)MessageHeaderTypeEnum.e_requestUserHasASeat,
                                                                150,
                                                                MustRespondType.MustRespond,
                                                                new MessageVector(MessageVectorEnum.e_clientToServer));

            string responseLicMessage;
            if (clientCommunications.SendMessage(licMessage, out responseLicMessage))
            {
                var response = new QuickLinkMessage<ResponseUserHasASeatPayload>(responseLicMessage);
                return (response.Payload.HasASeat);
            }

            return false;
        }


        public string GetHubName()
        {
            // Convenience overload that drops the user-defined flag.
            bool bValue;
            return GetHubName(out bValue);
        }

        public virtual string GetHubName(out bool isUserDefined)
        {
            // Preset to true, then overwritten by the communications manager's out value.
            isUserDefined = true;
            InitializeCommunications();

            return clientCommunications.GetHubName(out isUserDefined);
        }

        public virtual DorsaVo.Common.Interface.Security.SeatType GetSeatType()
        {
            return this.SeatType;
        }

        public virtual bool IsTheHubLicensed()
        {
            return this.HubIsLicensed;
        }

        /// <summary>
        /// The seat type drops back to Alone only when the hub reports success. A failed or
        /// negative release leaves the stored seat type as it was.
        /// </summary>
        public virtual bool ReleaseLicenseSeat(string moduleName)
        {
            InitializeCommunications();

            bool result = false;

            // build the payload
            RequestReleaseUserSeatPayload payload = new RequestReleaseUserSeatPayload();
            payload.InitializeDefaultValues(clientCommunications.ListenerEndPoint);
            payload.Product = this.Product;
            payload.Module = moduleName;

            var licMessage = new QuickLinkMessage<RequestReleaseUserSeatPayload>(payload,
                                                                (int)MessageHeaderTypeEnum.e_requestReleaseUserSeat,
                                                                150,
                                                                MustRespondType.MustRespond,
                                                                new MessageVector(MessageVectorEnum.e_clientToServer));

            string responseLicMessage;
            if (clientCommunications.SendMessage(licMessage, out responseLicMessage))
            {
                var response = new QuickLinkMessage<SuccessfulPayload>(responseLicMessage);
                if (response.Payload.Success)
                {
                    InitializeSeatType();
                    result = true;
                }
            }

            return result;
        }

        public virtual bool TakeLicenseSeat(string moduleName, string productLoginName)
        {
            // Seat type is reset first, so any failure below leaves it at Alone.
            InitializeCommunications();
            InitializeSeatType();
            

            bool result = false;

            // build the payload
            RequestGetUserSeatPayload payload = new RequestGetUserSeatPayload();
            payload.InitializeDefaultValues(clientCommunications.ListenerEndPoint);
            payload.Product = this.Product;
            payload.Module = moduleName;
            payload.ProductLoginName = productLoginName;
            // Asks for read-write access first.
            payload.TryAccessFirst = AccessType.readwrite;

            var licMessage = new QuickLinkMessage<RequestGetUserSeatPayload>(payload,
                                                                (int)MessageHeaderTypeEnum.e_requestGetUserSeat,
                                                                150,
                                                                MustRespondType.MustRespond,
                                                                new MessageVector(MessageVectorEnum.e_clientToServer));

            string responseLicMessage;
            var theresAMessage = clientCommunications.SendMessage( licMessage,out responseLicMessage);

            // The reply is parsed whenever reply text exists, even if SendMessage returned false,
            // so an error reply can still be checked below.
            var response = string.IsNullOrEmpty(responseLicMessage) ? null : new QuickLinkMessage<ResponseGetUserSeatPayload>(responseLicMessage);

            if (response != null)
            {
                if (theresAMessage)
                {
                    // Any successful reply stores its seat type. An Alone seat gives false and
                    // leaves HubIsLicensed unchanged, while any other seat type marks the hub
                    // licensed and returns true.
                    this.SeatType = response.Payload.SeatType;
                    if (response.Payload.SeatType != SeatType.Alone)
                    {
                        HubIsLicensed = true;
                        result = true;
                    }
                }
                else if (response.UnexpectedResponse != null)
                {
                    if (response.UnexpectedResponse.Level == MessageType.Error)
                    {
                        // A failed send whose unexpected reply is an error naming the server-error
                        // header marks the hub unlicensed.
                        if (response.UnexpectedResponse.Text.Contains(MessageHeaderTypeEnum.e_response_SERVER_ERROR.ToString()))
                        {
                            HubIsLicensed = false;
                        }
                    }
                }

            }
            else if (firstTimeTakingSeat)
                    HubIsLicensed = true;

            // Cleared on every path, so the empty-reply rule above applies only once per
            // connection.
            firstTimeTakingSeat = false;

            return result;

        }

        /// <summary>
        /// Idempotent. The factory is called only while the field is null, so repeated calls share
        /// one instance.
        /// </summary>
        protected void InitializeCommunications()
        {
            if (clientCommunications == null)
            {
                // Use the factory to pass back an interface derived from this exported class
                clientCommunications = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();

                clientCommunications.KillIfOldServerVersion = KillIfOldServerVersion;
            }
        }

        private void InitializeSeatType()
        {
            this.SeatType = SeatType.Alone;
        }

        /// <summary>
        /// Has no effect before the communications manager exists, and the value is not stored for
        /// later creation.
        /// </summary>
        public virtual void SupressUnexpectedResponseMessage(bool value)
        {
            if (clientCommunications != null)
                clientCommunications.SuppressUnexpectedResponseMessage = value;
        }
    }
}
