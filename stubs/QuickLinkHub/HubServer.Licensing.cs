// Stands in for the QuickLink Hub's licensing agent (150) of a hub that holds no licence: it tells what it has (nothing) and refuses everything else.
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.HubStandIn
{
    public partial class HubServer
    {
        /// <summary>
        /// Basic licence information, the licence file, the licensed products and the seat-returned
        /// check are answered with what an unlicensed hub has. Every other licensing message
        /// (activation codes, new, changed, temporary, borrowed or converted licences, resync,
        /// reload, seats, lending, returning, validity checks) is refused. Nothing here makes or
        /// holds a key, a licence file or a signature.
        /// </summary>
        private IMessage HandleLicensing(QuickLinkMessage<GenericPayload> request, string messageXml, out string answer)
        {
            switch (request.MessageID)
            {
                case LicensingMessageIds.GetBasicLicenseInfoID:
                    answer = "basic licence information: no licence";
                    return Reply(request, new BasicLicenseInfoPayload
                    {
                        UniLicenseType = UniLicenseType.Invalid,
                        CustomerName = string.Empty,
                        CustomerID = 0,
                        CustomerSubID = 0,
                        BrimetoNumber = string.Empty,
                        BrimetoID = string.Empty,
                        CompanyWideOptions = new CompanyWideOptionList()
                    });

                case LicensingMessageIds.ViewLicenseID:
                    answer = "licence file: none";
                    return Reply(request, new LicenseFilePayload { LicenseFile = string.Empty });

                case LicensingMessageIds.GetLicensedForProductListID:
                    answer = "licensed products: none";
                    return Reply(request, new GetLicensedForProductListPayload());

                case LicensingMessageIds.SeatReturnedSinceSyncID:
                    answer = "no seat returned";
                    return Reply(request, new ResponseHasSeatReturnedSinceLastSyncPayload { NeedResync = false });

                default:
                    string what = LicensingRequestName(request.MessageID);
                    answer = "refused: " + what;
                    return LicenceRefusal(request, what);
            }
        }

        /// <summary>
        /// The refusal of a hub without a licence, in the words the studio shows.
        /// </summary>
        private static QuickLinkMessage<SuccessfulPayload> LicenceRefusal(IMessage request, string what)
        {
            return Refusal(request, string.Format("This QuickLink Hub holds no licence, so it refuses {0}.", what));
        }

        private static string LicensingRequestName(int messageId)
        {
            switch (messageId)
            {
                case LicensingMessageIds.GetAvailableChangesID:
                    return "activation codes and licence changes";
                case LicensingMessageIds.ResyncLicenseID:
                    return "a licence resync";
                case LicensingMessageIds.RequestChangeLicenseID:
                    return "a licence change";
                case LicensingMessageIds.RequestNewLicenseID:
                    return "a new licence";
                case LicensingMessageIds.RequestLendSeatID:
                    return "lending a seat";
                case LicensingMessageIds.RequestBorrowLentSeatID:
                    return "borrowing a lent seat";
                case LicensingMessageIds.ReturnBorrowedSeatID:
                    return "returning a lent or borrowed seat";
                case LicensingMessageIds.ConvertLegacyLicense:
                    return "converting a legacy licence";
                case LicensingMessageIds.IsLicenseValid:
                case LicensingMessageIds.ValidationCheckID:
                case LicensingMessageIds.DoesLicenseSupportProductID:
                    return "licence validity checks";
                case LicensingMessageIds.RequestTemporaryLicenseID:
                    return "a temporary licence";
                case LicensingMessageIds.ReloadLicenseID:
                    return "reloading a licence";
                case LicensingMessageIds.KillLicenseForNoBorrowedSeatsID:
                    return "clearing a borrowed licence";
                case LicensingMessageIds.RequestUserSeatID:
                case LicensingMessageIds.RequestUserSeatV2ID:
                case LicensingMessageIds.GetNonLicensedSeatID:
                case LicensingMessageIds.UserHasASeatID:
                case LicensingMessageIds.ReleaseUserSeatID:
                case LicensingMessageIds.ReleaseNonLicencedSeatID:
                case LicensingMessageIds.RequestAvailableDeviceCount:
                    return "seats";
                default:
                    return "the licensing request " + MessageName(AgentIdentification.Licensing, messageId);
            }
        }
    }
}
