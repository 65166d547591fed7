/*
 * Lets the user check whether lent licence seats have been returned and, if so, bring the local
 * licence back in step. The user always gets a modal message that tells the outcome.
 */
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    [StudioUxFeature("CheckForReturnedLentSeats", "CheckForReturnedLentSeatsText", "Image.Common.HandOver",
                     "RibbonPageLicensing", "RibbonPageGroupLentSeats", 100,
                     LaunchMethod = "CheckForReturnedLentSeats",
                     ImageOverlayName = "Overlay.Common.Check", OverlayPosition = OverlayPosition.BottomRight)]
    public class CheckForReturnedLentSeatsUxButton
    {
        public static void CheckForReturnedLentSeats(object data)
        {
            ClientLicensingManager licensingManager = CreationFactory.Factory.Get<ClientLicensingManager>();
            INotification notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();

            // With no returned seat since the last sync, no resync is tried.
            if (licensingManager.HasSeatReturnedSinceSync())
            {
                // The second ResyncLicense call runs only if the first returns false, because ||
                // short-circuits. The resync is retried once, and the user sees the failure
                // message only when both tries fail.
                if (licensingManager.ResyncLicense() || licensingManager.ResyncLicense())
                {
                    notification.ShowModal(new ShowMessageEventArgs(LocalizationStringCache.Singleton.GetFormatedString("LicenseSyncSuccessfulMsg"), MessageType.Information));
                }
                else
                {
                    notification.ShowModal(new ShowMessageEventArgs(LocalizationStringCache.Singleton.GetFormatedString("LicenseSyncFailedMsg"), MessageType.Error));
                }
            }
            else
            {
                notification.ShowModal(new ShowMessageEventArgs(LocalizationStringCache.Singleton.GetFormatedString("NoLentLicensesToReturn"), MessageType.Information));
            }
        }
    }
}
