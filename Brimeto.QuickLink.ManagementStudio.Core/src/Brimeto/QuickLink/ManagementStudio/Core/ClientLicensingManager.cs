/*
 * Manages the client's view of its license by sending licensing request messages through the
 * client communications manager and parsing the typed responses. When SendMessage succeeds, its
 * out string holds the response text, which is wrapped in a QuickLinkMessage of the expected
 * payload type. The parsed UniLicense is cached in a field, and its XML is kept in shared state
 * under "UniLicenceInfo". The UniLicense property fills the field from that XML first and from the
 * hub second. Lend, borrow, return and modify operations either resync or drop these caches and
 * fire ClientLicenseChanged. Available product changes are cached in state for five minutes, with
 * counts filled from the license.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Licensing;
using DorsaVo.Common;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
    public class ClientLicensingManager
    {
        private readonly IQuickLinkClientCommunicationsManager clientCommunications = null;
        private readonly INotification notification = null;
        private readonly IState state = null;
        /// <summary>
        /// Parsed license cache read through the UniLicense property. ReturnLentOrBorrowedSeat and
        /// a LicenseStateChanged hub event set it to null, which forces the next read to rebuild
        /// it.
        /// </summary>
        UniLicense uniLicense = null;
        /// <summary>
        /// Created from the factory on the first seat return and reused afterwards; it supplies the
        /// license state that is read before a seat is returned.
        /// </summary>
        ManageLicenseHelper manageLicenseHelper = null;

        public ClientLicensingManager(IQuickLinkClientCommunicationsManager clientCommunications, IState state, INotification notification)
        {
            this.clientCommunications = clientCommunications;
            this.notification = notification;

            this.state = state;
        }

        public UniLicense UniLicense
        {
            get
            {
                // The stored XML is tried first. If it is absent, blank or rejected by FromXml,
                // the field stays null and the hub is asked below. If the hub send also fails,
                // null is returned, and every later read tries the hub again.
                if (uniLicense == null && state.Contains("UniLicenceInfo"))
                {
                    GetUniLicenseFromStoredXml();
                }

                if (uniLicense == null)
                {
                    GetUniLicenceFromQuickLinkHub();
                }

                return uniLicense;
            }
        }

        /// <summary>
        /// Set from the response of the last hub license fetch, and cleared to null at the start of
        /// each fetch, so a failed fetch leaves it null.
        /// </summary>
        public MessageCredentials UniLicenseCredentials { get; private set; }

        /// <summary>
        /// Reads the raw XML from shared state without touching the parsed cache, so it reflects
        /// whatever was last stored or removed under that key.
        /// </summary>
        public string UniLicenseXml
        {
            get { return state.GetState<string>("UniLicenceInfo"); }
        }

        /// <summary>
        /// Asks the client side whether a seat can be lent and returns the parsed response. It
        /// returns null when the send fails; after a successful send it also resyncs the license.
        /// </summary>
        public ResponseGetLendCheckOutSeat CanLendSeat(string userName, Product product, AccessType accessType, DateTime expirationDate)
        {
            ResponseGetLendCheckOutSeat returnValue = null;

            var message = new QuickLinkMessage<GetRequestLendSeatPayload>(new GetRequestLendSeatPayload(), 106, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Client));
            message.Payload.UserName = userName;
            message.Payload.SeatAccessType = accessType.ToString();
            message.Payload.Product = (int)product;
            // TimeSpan.Days truncates, so an expiration 30 days and 12 hours from midnight today
            // gives 30. A past date gives a negative value.
            message.Payload.MaxDaysOut = (expirationDate - DateTime.Today).Days;
            // The borrow window is never below 89 days: MaxDaysOut 30 gives 89, while MaxDaysOut
            // 120 gives 120.
            message.Payload.MustBorrowWithinDays = System.Math.Max(message.Payload.MaxDaysOut, 89);

            string errorMessage;

            if (clientCommunications.SendMessage(message, out errorMessage))
            {
                returnValue = new QuickLinkMessage<ResponseGetLendCheckOutSeat>(errorMessage).Payload;
                ResyncLicense();
            }

            return returnValue;
        }

        /// <summary>
        /// Uses request 105 and sends the activation code; ModifyExistingLicense uses 104 and
        /// leaves the activation out.
        /// </summary>
        public bool CreateNewLicense(string activationCode, Product product, ProductAvailableChanges changeItems, out string errorMessage)
        {
            return this.ModifyLicense(activationCode, 105, product, changeItems, out errorMessage);
        }

        /// <summary>
        /// The empty activation code means ModifyLicense-style requests carry no activation; a
        /// cached list in state is returned regardless.
        /// </summary>
        public ProductAvailableChangesList GetAvailableChanges(out bool successful)
        {
            return this.GetAvailableChanges(string.Empty, out successful);
        }

        public ProductAvailableChangesList GetAvailableChanges(string activationCode, out bool successful)
        {
            return this.GetAvailableChanges(activationCode, this.clientCommunications, out successful);
        }

        /// <summary>
        /// Returns null when the changes cannot be fetched, otherwise the products that have at
        /// least one change, as reported by the list itself.
        /// </summary>
        public List<Product> GetAvailableProducts(string activationCode, IQuickLinkClientCommunicationsManager clientCommunications, out bool successful)
        {
            EventBroker.Log(string.Format("Brimeto.QuickLink.ManagementStudio.Core.ClientLicensingManager.GetAvailableProducts(activationCode:{0})", activationCode), LoggerLevel.Debug);

            var availableChangesList = this.GetAvailableChanges(activationCode, clientCommunications, out successful);
            if(availableChangesList != null)
                return availableChangesList.GetProductsWithAvailableChanges();
            else
                return null;
        }

        /// <summary>
        /// The UniLicense source is read when this is called, but the filter runs only when the
        /// result is enumerated. Each matching LentSeat counts as one seat in the callers' Count().
        /// </summary>
        public IEnumerable<LentSeat> GetLentSeats(Product product, AccessType accessType)
        {
            var returnValue = from lentSeat in UniLicense.LentSeats where (lentSeat.Product == product && lentSeat.AccessType == accessType) select lentSeat;
            return returnValue;
        }

        public IEnumerable<LentSeat> GetLentSeats(Product product)
        {
            var returnValue = from lentSeat in UniLicense.LentSeats where (lentSeat.Product == product) select lentSeat;
            return returnValue;
        }

        /// <summary>
        /// Requests the borrowed-seat license for a user. Success requires a positive borrower
        /// license number in the reply, and a resync follows it.
        /// </summary>
        public bool GetLicenseForBorrowedSeats(string username, string activationCode)
        {
            EventBroker.Log(string.Format("Brimeto.QuickLink.ManagementStudio.Core.ClientLicensingManager.GetLicenseForBorrowedSeats(username:{0})", username), LoggerLevel.Debug);

            bool success = false;

            var requestLendSeat = new GetRequestBorrowLentSeatPayload();
            requestLendSeat.ServerDate = DateTime.Now;
            // The activation code travels in the payload's Password field.
            requestLendSeat.Password = activationCode;
            requestLendSeat.UserName = username;

            var message = new QuickLinkMessage<GetRequestBorrowLentSeatPayload>(requestLendSeat, 108, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local));
            string errorMessageText;

            if (clientCommunications.SendMessage(message, out errorMessageText))
            {
                var response = new QuickLinkMessage<ResponseRequestBorrowSeat>(errorMessageText);
                if (response.Payload.BorrowerLicenseNumber > 0)
                {
                    ResyncLicense();

                    success = true;
                }
            }
            else
            {
                EventBroker.Log(string.Format("Brimeto.QuickLink.ManagementStudio.Core.ClientLicensingManager.GetLicenseForBorrowedSeats failed to get seats: {0}", errorMessageText), LoggerLevel.Debug);
            }

            // Fired whether or not the borrow succeeded, so listeners refresh after failures too.
            EventBroker.Fire(this, QuickLinkProgram.EventNames.ClientLicenseChanged, new EventBrokerArgs(null));
            return success;
        }

        /// <summary>
        /// Returns the hub's NeedResync flag. False means either that nothing changed or that the
        /// send failed, and callers cannot tell these apart.
        /// </summary>
        public bool HasSeatReturnedSinceSync()
        {
            EventBroker.Log("HasSeatReturnedSinceSync", LoggerLevel.Debug);

            var emptyPayload = new EmptyPayload();
            emptyPayload.PayloadName = "EmptyPayload";
            var message = new QuickLinkMessage<EmptyPayload>(emptyPayload, 133, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Client));
            string errorMessageText;
            if (clientCommunications.SendMessage(message, out errorMessageText))
            {
                var response = new QuickLinkMessage<ResponseHasSeatReturnedSinceLastSyncPayload>(errorMessageText);
                EventBroker.Log("HasSeatReturnedSinceSync SEND: Returns True", LoggerLevel.Debug);
                return response.Payload.NeedResync;
            }
            else
            {
                EventBroker.Log("HasSeatReturnedSinceSync SEND Failed", LoggerLevel.Debug);
                return false;
            }
        }

        /// <summary>
        /// Sums Count across every seat entry for the product and subtracts one per lent seat. For
        /// example, entries of 3 and 2 give 5: with 4 lent seats the result is true, and with 5 it
        /// is false.
        /// </summary>
        public bool LicenseHasAvailableSeatsToLoan(Product product)
        {
            var availableSeats = from seat in UniLicense.Seats where (seat.Product == product) select seat;

            int availableCount = 0;

            foreach (SeatInformation seatInfo in availableSeats)
            {
                availableCount += seatInfo.Count;
            }

            var lentSeats = GetLentSeats(product);
            return ((availableCount - lentSeats.Count()) > 0);
        }

        /// <summary>
        /// Same arithmetic as the product-only overload, with both the seat entries and the lent
        /// seats also filtered by access type.
        /// </summary>
        public bool LicenseHasAvailableSeatsToLoan(Product product, AccessType accessType)
        {
            var availableSeats = from seat in UniLicense.Seats where (seat.Product == product && seat.AccessType == accessType) select seat;

            int availableCount = 0;

            foreach (SeatInformation seatInfo in availableSeats)
            {
                availableCount += seatInfo.Count;
            }

            var lentSeatCount = GetLentSeats(product, accessType);
            return ((availableCount - lentSeatCount.Count()) > 0);
        }

        /// <summary>
        /// True when any seat entry has type Borrowed; a null license or an empty seat list gives
        /// false.
        /// </summary>
        public bool LicenseHasBorrowedSeats()
        {
            bool hasBorrowedSeats = false;

            if (UniLicense != null && UniLicense.Seats.Count > 0)
            {
                SeatInformation borrowedSeat = UniLicense.Seats.Where((s) => { return s.Type == SeatType.Borrowed; }).FirstOrDefault();
                hasBorrowedSeats = borrowedSeat != null;
            }

            return hasBorrowedSeats;
        }

        public bool ModifyExistingLicense(Product product, ProductAvailableChanges changeItems, out string errorMessage)
        {
            return this.ModifyLicense(string.Empty, 104, product, changeItems, out errorMessage);
        }

        /// <summary>
        /// Sends request 125 and ignores both the result and the response, so the caller gets no
        /// indication of success.
        /// </summary>
        public void ReloadLicense()
        {
            QuickLinkMessage<EmptyPayload> emptyMessage = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), 125, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local));
            string errorMessageText;
            clientCommunications.SendMessage(emptyMessage, out errorMessageText);
        }

        /// <summary>
        /// Asks for a license resync and returns the reply's Success flag, or false when the send
        /// fails.
        /// </summary>
        public bool ResyncLicense()
        {
            bool success = true;
            EventBroker.Log("Resync license", LoggerLevel.Debug);

            var resyncLicense = new ResyncLicensePayload();
            var message = new QuickLinkMessage<ResyncLicensePayload>(resyncLicense, 103, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local));
            string errorMessageText;
            if (clientCommunications.SendMessage(message, out errorMessageText))
            {
                var response = new QuickLinkMessage<SuccessfulPayload>(errorMessageText);
                success = response.Payload.Success;

                // The stored XML is removed even when Success is false. The uniLicense field is
                // not cleared here, so a cached parsed license is still returned until something
                // else nulls it.
                state.RemoveState("UniLicenceInfo");
                EventBroker.Log("Resync license: succeeded.", LoggerLevel.Debug);
            }
            else
            {
                EventBroker.Log(string.Format("Resync license failed to retrieve license: {0}", errorMessageText), LoggerLevel.Debug);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns a lent or borrowed seat and reports Successful, Failed or Handled. A failed send
        /// can still count as Successful when the number of borrowed seats has dropped.
        /// </summary>
        public ReturnLentSeatStatus ReturnLentOrBorrowedSeat(int lentTrackID, Product product)
        {
            EventBroker.Log(string.Format("ReturnLentOrBorrowedSeat(lentTrackID:{0}, product:{1})", lentTrackID, product), LoggerLevel.Debug);

            if (manageLicenseHelper == null)
            {
                manageLicenseHelper = CreationFactory.Factory.Get<ManageLicenseHelper>();
            }

            // Read before the return is sent, so the decision to clear the borrowed license uses
            // the state from before the return.
            LicenseState licenseState = manageLicenseHelper.LicenseState;

            var rc = ReturnLentSeatStatus.Failed;
            // Counted before sending so that, on failure, it can be compared with a fresh count
            // from the hub.
            int borrowedSeatCt = GetBorrowedSeatCount();

            var returnSeatMessage = new QuickLinkMessage<GetRequestReturnLentSeatPayload>(new GetRequestReturnLentSeatPayload(), 109, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Client));
            returnSeatMessage.Payload.LentTrackID = lentTrackID;
            returnSeatMessage.Payload.Product = (int)product;


            string errorMessage;

            bool success = clientCommunications.SendMessage(returnSeatMessage, out errorMessage);
            if (success)
            {
                EventBroker.Log("Returned Seat Successful", LoggerLevel.Debug);
                rc = ReturnLentSeatStatus.Successful;
                // Clearing both the field and the stored XML makes the next UniLicense read,
                // including the one inside ClearBorrowedSeatLicense, fetch from the hub.
                uniLicense = null;
                state.RemoveState("UniLicenceInfo");            // forces a hub pull of the license if needed
                state.RemoveState("UniLicenceInfo");            // forces a hub pull of the license if needed
                // Only a hub in the BorrowedHub state clears its license, and
                // ClearBorrowedSeatLicense does so only when no borrowed seats remain.
                if (licenseState == LicenseState.BorrowedHub)
                {
                    ClearBorrowedSeatLicense();
                }
            }
            else
            {
                EventBroker.Log(string.Format("Retured Seat Failed. Msg = {0}", errorMessage), LoggerLevel.Debug);
                uniLicense = null;
                state.RemoveState("UniLicenceInfo");            // forces a hub pull of the license if needed
                state.RemoveState("UniLicenceInfo");            // forces a hub pull of the license if needed

                // Re-fetches the license from the hub because both caches were just cleared. For
                // example, 2 borrowed seats before and 1 after means the return took effect
                // despite the failed send.
                int resultingBorrowedSeatCt = GetBorrowedSeatCount();
                if (borrowedSeatCt > resultingBorrowedSeatCt)
                {
                    rc = ReturnLentSeatStatus.Successful;
                    if (licenseState == LicenseState.BorrowedHub && resultingBorrowedSeatCt == 0)
                    {
                        ClearBorrowedSeatLicense();
                    }
                }

                // A reply whose unexpected response has level JustInformNoConsoleMessage turns the
                // result into Handled, overriding even the Successful set from the count
                // comparison.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    var error = new QuickLinkMessage<GenericPayload>(errorMessage);
                    if (error.UnexpectedResponse != null)
                    {
                        if (error.UnexpectedResponse.Level == MessageType.JustInformNoConsoleMessage)
                        {
                            rc = ReturnLentSeatStatus.Handled;

                        }
                    }
                }
            }

            // Fired on every outcome so listeners reload the license.
            EventBroker.Fire(this, QuickLinkProgram.EventNames.ClientLicenseChanged, new EventBrokerArgs(null));
            return rc;
        }

        /// <summary>
        /// Counts borrowed seats from the current UniLicense, which may trigger a hub fetch, and
        /// clears the license only when the count is zero.
        /// </summary>
        private void ClearBorrowedSeatLicense()
        {
            int borrowedSeatCt = GetBorrowedSeatCount();

            if (borrowedSeatCt == 0)
            {
                ClearLicense();
            }
        }

        /// <summary>
        /// Sends request 126 through a communications manager obtained from the factory, not
        /// through the injected client one.
        /// </summary>
        private void ClearLicense()
        {
            var emptyMessage = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), 126, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Client));
            IQuickLinkCommunicationsManager qlCommunications = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkCommunicationsManager>();
            // Set before sending, so the flag is already in state while the clear request is in
            // flight.
            state.SetState("ClearingBorrowedLicense", true);
            string errorMessageText;
            if (qlCommunications.SendMessage(emptyMessage, out errorMessageText))
            {
                // On success the basic license information is refreshed and the customer number is
                // reset to Unregistered; on failure a localized error is logged and state is left
                // unchanged.
                this.clientCommunications.GetBasicLicenseInformation();
                state.SetState(CustomerNumber.Key, CustomerNumber.Unregistered);
            }
            else
            {
                var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                EventBroker.Log(localization.Get<string>("ManagementStudio.ClearFailed", GetType()), LoggerLevel.Error);
            }
        }

        /// <summary>
        /// Runs on a background thread for hub notifications and always returns true.
        /// </summary>
        [EventSubscriber("QuickLink.HubEventNotification", IsBackground = true)]
        public bool SendHubEventNotification(object sender, string eventTopic, EventBrokerArgs e)
        {
            // The exact-type comparison means a subclass of HubEventInfo is ignored.
            if (e.Data != null && e.Data.GetType() == typeof(HubEventInfo))
            {
                var info = e.Data as HubEventInfo;
                if (info.HubEvent == HubEvent.LicenseStateChanged)
                {
                    // Only the parsed field is dropped. If "UniLicenceInfo" is still in state, the
                    // next read re-parses that stored XML instead of asking the hub.
                    uniLicense = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Both counts read UniLicense, so filling a change list can trigger a hub license fetch.
        /// </summary>
        private void FillLicenseCount(ChangeItemBase item)
        {
            item.UnavailableCount = GetLicenseCountForLentSeats(item);
            item.LicensedCount = GetLicenseCountForSeats(item);
        }

        /// <summary>
        /// Returns the list cached under "AvailableProductChanges" while it exists, regardless of
        /// the activation code or the communications manager passed in. Otherwise it requests
        /// request 101 through the given manager and returns null on failure.
        /// </summary>
        private ProductAvailableChangesList GetAvailableChanges(string activationCode, IQuickLinkClientCommunicationsManager clientCommunications, out bool successful)
        {
            EventBroker.Log(string.Format("Brimeto.QuickLink.ManagementStudio.Core.ClientLicensingManager.GetAvailableChanges(activationCode:{0})", activationCode), LoggerLevel.Debug);

            if (state.Contains("AvailableProductChanges"))
            {
                successful = true;
                return state.GetState<ProductAvailableChangesList>("AvailableProductChanges");
            }

            var getAvailableChanges = new GetAvailableChangesPayload();
            getAvailableChanges.Activation = activationCode;
            var message = new QuickLinkMessage<GetAvailableChangesPayload>(getAvailableChanges, 101, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local));
            string errorMessage;
            successful = clientCommunications.SendMessage(message, out errorMessage);
            if (successful)
            {
                var response = new QuickLinkMessage<LicensingChangePayload>(errorMessage);
                // Cached with a five-minute expiry before the counts below are filled in.
                state.SetState("AvailableProductChanges", response.Payload.AvailableChangesList, DateTime.Now.AddMinutes(5));

                var availableChanges = response.Payload.AvailableChangesList;

                // The list maps keys to collections of change items, and each item gets its
                // unavailable (lent) and licensed counts.
                foreach (var changeItems in availableChanges.Values)
                {
                    foreach (var item in changeItems)
                    {
                        FillLicenseCount(item);
                    }
                }

                return availableChanges;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Counts Borrowed seat entries, not the sum of their Count values, so an entry with Count
        /// 3 adds one.
        /// </summary>
        public int GetBorrowedSeatCount()
        {
            if (UniLicense != null && UniLicense.Seats.Count > 0)
            {
                int borrowedSeatCt = UniLicense.Seats.Where((s) => { return s.Type == SeatType.Borrowed; }).Count();
                return borrowedSeatCt;
            }

            return 0;
        }

        /// <summary>
        /// Only LicenseChangeItem has lent seats to count, one per matching product and access
        /// type; any other item gives 0.
        /// </summary>
        private uint GetLicenseCountForLentSeats(ChangeItemBase item)
        {
            if (item is LicenseChangeItem)
            {
                var seats = from lentSeat in UniLicense.LentSeats where (lentSeat.Product == item.Product && lentSeat.AccessType == (item as LicenseChangeItem).AccessType) select lentSeat;
                return (uint)seats.Count();
            }

            return 0;
        }

        /// <summary>
        /// A LicenseChangeItem sums seat Counts matching product, access type and seat type. A
        /// DeviceChangeItem sums device Counts matching product and device type. Any other item
        /// gives 0.
        /// </summary>
        private uint GetLicenseCountForSeats(ChangeItemBase item)
        {
            if (item is LicenseChangeItem)
            {
                var seats = from seat in UniLicense.Seats where (seat.Product == item.Product && seat.AccessType == (item as LicenseChangeItem).AccessType && seat.Type == (item as LicenseChangeItem).SeatType) select seat;

                return (uint)seats.Sum((seat) => { return seat.Count; });
            }
            else if (item is DeviceChangeItem)
            {
                var devices = from device in UniLicense.Devices where (device.Product == (item as DeviceChangeItem).Product && device.Type == (item as DeviceChangeItem).DeviceType) select device;

                return (uint)devices.Sum((device) => { return device.Count; });
            }

            return 0;
        }

        private void GetUniLicenceFromQuickLinkHub()
        {
            // Cleared first so credentials never outlive a failed fetch.
            UniLicenseCredentials = null;

            var emptyMessage = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), 124, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local));
            string errorMessageText;
            if (clientCommunications.SendMessage(emptyMessage, out errorMessageText))
            {
                var response = new QuickLinkMessage<LicenseFilePayload>(errorMessageText);

                // Reuses an existing instance, so a populated object is reloaded in place.
                if (uniLicense == null)
                    uniLicense = CreationFactory.Factory.Get<UniLicense>();

                if (!string.IsNullOrEmpty(response.Payload.LicenseFile))
                {
                    uniLicense.FromXml(XDocument.Parse(response.Payload.LicenseFile));
                }
                else
                {
                    // we are here if we are a borrower and the license doesn't exist.  Ie:  we've returned the seat but the app is still running.
                    uniLicense.InitializeDefaults();
                }

                UniLicenseCredentials = new MessageCredentials(response);
                // Stored even when empty. The stored-XML path skips blank text, so only the field,
                // not the state, can supply a default license later.
                state.SetState("UniLicenceInfo", response.Payload.LicenseFile);
            }

            return;
        }

        /// <summary>
        /// Leaves the field untouched when the stored text is blank. XDocument.Parse throws on
        /// malformed XML, and that exception is not caught here.
        /// </summary>
        private void GetUniLicenseFromStoredXml()
        {
            var uniLicenseInfo = state.GetState<string>("UniLicenceInfo");
            if (!string.IsNullOrWhiteSpace(uniLicenseInfo))
            {
                XDocument xDoc = XDocument.Parse(uniLicenseInfo);
                uniLicense = CreationFactory.Factory.Get<UniLicense>();
                // FromXml reporting false discards the instance, so the caller falls through to
                // the hub.
                if (!uniLicense.FromXml(xDoc))
                {
                    uniLicense = null;
                }
            }
            return;
        }

        /// <summary>
        /// Fallback used when ModifyLicense gets no usable success reply. An Uninitialized or Prior
        /// license type gives false with an empty message; a null payload gives false with a
        /// network-failure message. It fires ClientLicenseChanged in every case.
        /// </summary>
        private bool IsUniLicenseTypeActive(out string errorMessage)
        {
            bool success = true;
            errorMessage = string.Empty;

            var response = clientCommunications.GetBasicLicenseInformationPayload();
            if (response == null)
            {
                errorMessage = "Network Failure trying to retrieve Prior UniLicense information";
                success = false;
            }
            else if (response.UniLicenseType == UniLicenseType.Uninitialized || response.UniLicenseType == UniLicenseType.Prior)
            {
                success = false;
            }

            // The license type is stored only when active, so an inactive result leaves any
            // earlier "Legacy.Launch.LicenseType" value in place.
            if (success)
            {
                state.SetState("Legacy.Launch.LicenseType", response.UniLicenseType);
            }

            EventBroker.Fire(this, QuickLinkProgram.EventNames.ClientLicenseChanged, new EventBrokerArgs(null));
            return success;
        }

        /// <summary>
        /// Sends a licensing change under the given request id and decides success from the reply,
        /// or, when the send fails, from the reply's special instruction or a fresh license type
        /// check.
        /// </summary>
        private bool ModifyLicense(string activationCode, int messageID, Product product, ProductAvailableChanges changeItems, out string errorMessage)
        {
            bool success = true;
            errorMessage = string.Empty;

            var changeLicense = new LicensingChangePayload();
            // An empty code is not copied, so a modification request carries no activation at all.
            if (!string.IsNullOrEmpty(activationCode))
            {
                changeLicense.Activation = activationCode;
            }
            changeLicense.InitializeProductAvailableChanges(product, changeItems);

            var message = new QuickLinkMessage<LicensingChangePayload>(changeLicense, messageID, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local));
            string errorMessageText;
            // On a good send, Success comes from the reply, and the license type from the reply's
            // credentials is stored only when it is true.
            if (clientCommunications.SendMessage(message, out errorMessageText))
            {
                var response = new QuickLinkMessage<SuccessfulPayload>(errorMessageText);
                success = response.Payload.Success;

                if (success)
                {
                    state.SetState("Legacy.Launch.LicenseType", response.Credentials.LicenseType);
                }

                EventBroker.Fire(this, QuickLinkProgram.EventNames.ClientLicenseChanged, new EventBrokerArgs(null));
            }
            else if (string.IsNullOrWhiteSpace(errorMessageText))
            {
                // we are here if the hub cannot find the license, but the seat is being activated, indicating a valid license is now available.
                success = IsUniLicenseTypeActive(out errorMessage);
            }
            else if (XmlHelper.IsValidXml(errorMessageText))
            {
                // Failed-send text that is valid XML is read as a generic reply so its unexpected
                // response can be inspected.
                var response = new QuickLinkMessage<GenericPayload>(errorMessageText);

                if (response.UnexpectedResponse != null)
                {
                    // This instruction counts as success: the Prior license type is stored and the
                    // reply text is appended to a success message returned to the caller.
                    if (response.UnexpectedResponse.SpecialInstruction == UnexpectedResponseSpecialType.NotifyPastUserTheirPriorLicenseSeatIsNowActive)
                    {
                        state.SetState("Legacy.Launch.LicenseType", UniLicenseType.Prior);
                        EventBroker.Fire(this, QuickLinkProgram.EventNames.ClientLicenseChanged, new EventBrokerArgs(null));

                        errorMessage = string.Format("License successfully activated!\n\nNOTE: {0}", response.UnexpectedResponse.Text);
                        success = true;                  // this is handled in the product.
                    }
                    else
                    {
                        success = IsUniLicenseTypeActive(out errorMessage);
                    }
                }
                else
                {
                    success = IsUniLicenseTypeActive(out errorMessage);
                }
            }
            else
            {
                // Non-XML error text is not shown to the caller; the result depends only on the
                // license type check.
                success = IsUniLicenseTypeActive(out errorMessage);
            }

            return success;
        }
    }
}
