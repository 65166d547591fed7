/*
 * Toolbar page for database backups, built on BackupDatabaseProductsPage, with a
 * BackupDatabasesUserControl as its tab details and two toolbar buttons: refresh, and run the
 * selected backup. Running a backup copies the details control's current settings into a
 * BackupInformationPayload and sends it through the client communications manager. The progress
 * result is shown only when that send succeeds.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public class BackupDatabasesPage : BackupDatabaseProductsPage
    {
        public BackupDatabasesPage(IQuickLinkClientCommunicationsManager clientCommunications, INotification notification, IButtonImages buttonImages)
            : base(clientCommunications, notification, buttonImages)
        {
        }

        protected override UserControl CreateTabDetailsUserControl()
        {
            // The base page calls this to build its tab details, which the other members then
            // fetch again with GetTabDetailUserControl.
            return CreationFactory.Factory.Get<BackupDatabasesUserControl>();
        }

        protected override void InitializeButtons()
        {
            this.AddRefreshButton();
            XtraBarsHelper.AddItemToBar<BarButtonItem>(@"BackupDatabases.RunSelectedBackup.HeaderText", @"Image.Common.RunSelectedConfiguration", Resources.Shared, this.runBackupBarButton_ItemClick, this.toolBar);
        }

        protected override void IntializeDetails(BackupItem backupItem)
        {
            BackupDatabasesUserControl backupDatabaseUc = this.GetTabDetailUserControl<BackupDatabasesUserControl>();
            // The details control is reloaded with whichever backup item the base page passes in.
            backupDatabaseUc.InitializeBackupItem(backupItem);
        }

        private void runBackupBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The payload is filled from the details control, seen through IBackupReadOnly, rather
            // than from the BackupItem passed to IntializeDetails.
            IBackupReadOnly backupItem = this.GetTabDetailUserControl<BackupDatabasesUserControl>();
            BackupInformationPayload payload = new BackupInformationPayload();
            payload.Clone(backupItem);

            QuickLinkMessage<BackupInformationPayload> sendMessage = new QuickLinkMessage<BackupInformationPayload>(payload, 103, 151, MustRespondType.Respond, new MessageVector(MessageVectorEnum.Next));
            string resultMessage;
            // If the send fails, nothing is shown here; on success the reply is parsed as a
            // SuccessfulPayload and shown under the backup's name.
            if (this.clientCommunications.SendMessage(sendMessage, out resultMessage))
            {
                this.ShowSuccessfulInitializeProgressResult(new QuickLinkMessage<SuccessfulPayload>(resultMessage), backupItem.BackupName, true);
            }
        }
    }
}
