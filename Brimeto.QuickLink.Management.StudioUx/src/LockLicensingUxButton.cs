/*
 * Locks or unlocks licensing for one product and database through the hub, for administrators
 * only. Two feature attributes register separate Lock and Unlock buttons. Both use the same launch
 * method, and each passes its own LicenseLock value as the data argument. The dialog collects the
 * product, database, reason and a force option. DoLockLicensing then sends a lock message that
 * needs a reply and reads the reply's success flag.
 */
using System.Windows.Forms;
using System.Security.Principal;

using Brimeto.QuickLink.Messages.Management;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Client;

namespace Brimeto.QuickLink.Management.StudioUx
{
	[StudioUxFeature("LockLicensingWindow", "LockLicensing", "Image.Common.Lock", "RibbonPageLicensing", 
                     "RibbonPageGroupLockLicense", 324, LaunchMethod = "LockLicensing", ShowWait = false, Data = LicenseLock.Lock)]
	[StudioUxFeature("UnlockLicensingWindow", "UnlockLicensing","Image.Common.LockOpen", "RibbonPageLicensing", 
                     "RibbonPageGroupLockLicense", 324, LaunchMethod = "LockLicensing", ShowWait = false, Data = LicenseLock.Unlock )]
    public class LockLicensingUxButton
    {
        public static void LockLicensing(object data)
        {
            ICurrentUser user = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            // Users without the administrator role get only a permission error and never see the
            // dialog.
            if (user.IsInRole(UserAccess.QuickLinkAdministrator))
            {
                Form mainForm = FormHelper.GetMainForm();
                LockLicensingUx lockDialog = CreationFactory.Factory.Get<LockLicensingUx>();
                // This is an unboxing cast, so it throws if data is null or is not a LicenseLock.
                // The attributes supply the value.
                LicenseLock lockType = (LicenseLock)data;
                lockDialog.LockType = lockType;
                if (lockDialog.ShowDialog(mainForm) == DialogResult.OK)
                {
                    // The force option only counts for an unlock. For Unlock it becomes
                    // UnlockForce, and a lock request ignores it.
                    if ((lockType == LicenseLock.Unlock) && (lockDialog.ForceUnlock))
                    {
                        lockType = LicenseLock.UnlockForce;
                    }

                    // A false result covers both a failed send and a reply that reports no
                    // success. The same error message is shown for both.
                    if (!DoLockLicensing(lockDialog.SelectedProduct, lockDialog.Database, lockType, lockDialog.LockReason))
                    {
                        QpMessageBox.ShowError(null, "LockUnLockFailed");
                    }
                }
            }
            else
            {
                QpMessageBox.ShowError(null, "YouHaveNoPermissionToLock");
            }
        }

        /// <summary>
        /// Returns true only when the message is sent and the hub's reply payload reports Success.
        /// </summary>
        private static bool DoLockLicensing(Product product, string database, LicenseLock lockType, string lockReason)
        {
            bool retVal = true;

            IQuickLinkClientCommunicationsManager qlCommunicationClient = CreationFactory.Factory.
                                                                          GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
            
            LicenseLockPayload payload = new LicenseLockPayload();
            payload.Product = product;
            payload.Database = database;
            payload.LockType = lockType;
            payload.LockReason = lockReason;            

            QuickLinkMessage<LicenseLockPayload> licenseLockMessage = new QuickLinkMessage<LicenseLockPayload>(payload, QuickLinkMessageEnum.LicenseLock, 
                                                                                                               ProductEnum.Hub, MustRespondType.Yes, 
                                                                                                               new MessageVector(MessageVectorEnum.ClientToHub));

            string xmlMessage;
            // MustRespondType.Yes means xmlMessage should hold the hub's reply when the send
            // succeeds.
            retVal = qlCommunicationClient.SendMessage(licenseLockMessage, out xmlMessage);
            if (retVal)
            {
                // The reply XML is parsed as a SuccessfulPayload message. Only its Success flag
                // decides the result.
                QuickLinkMessage<SuccessfulPayload> successfulMessage = new QuickLinkMessage<SuccessfulPayload>(xmlMessage);
                retVal = successfulMessage.Payload.Success;
            }

            return retVal;
        }
    }
}
