/*
 * Restore-log page that adds a delete submenu to the shared log toolbar and sends delete requests
 * for the log row selected in the grid. InitializeButtons first builds the refresh and
 * display-mode buttons, then the submenu with three delete actions. The submenu stays disabled
 * until IntializeDetails receives a backup item. Each delete handler fills a
 * RequestDeleteBackupPayload for the selected LogID and sends it; the handlers differ only in
 * DeleteWhat and BeforeDate. After a reply arrives, the handler refreshes the backup list for the
 * log's product and shows a success or failure alert.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Ux = DorsaVo.Common.Ux;
using System;
using System.Windows.Forms;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
    [StudioUxFeature("RestoreLogPage", "RestoreLogPageText", "Image.Common.Data", "RibbonPageTools", "RibbonPageGroupBackupRestore", 327, ImageOverlayName = "Overlay.Common.Document")]
    public class RestoreLogPage : LogPageBase
    {
        #region fields

        private BarButtonItem deleteSelectedLogButton;
        /// <summary>
        /// Parent of the three delete items. IntializeDetails enables it only while a backup item
        /// is loaded, so InitializeButtons must create it before the first details load.
        /// </summary>
        private BarSubItem deletemenu;

        #endregion

        public RestoreLogPage(IQuickLinkClientCommunicationsManager clientCommunications,
            INotification notification,
            IButtonImages buttonImages)
            : base(clientCommunications, notification, buttonImages)
        {
        }

        protected override bool IsRestore
        {
            // True makes the inherited log request ask for restore logs.
            get { return true; }
        }

        protected override void InitializeButtons()
        {
            this.AddRefreshButton();
            // Creates displayModeButton, which the inherited IntializeDetails reads, so this call
            // must come before any details load.
            this.AddDisplayViewButton();

            // The submenu has no image and no click handler; it only groups the delete items added
            // beneath it.
            deletemenu = Ux.XtraBarsHelper.AddItemToBar<BarSubItem>(
                    null,
                    AppStrings.DeleteLogButtonCaption,
                    AppStrings.DeleteLogButtonDescriptionMenu,
                    null,
                    this.toolBar);

            // Deletes everything tied to the selected log (BackupDeleteWhat.All).
            deleteSelectedLogButton = Ux.XtraBarsHelper.AddItemToBar<BarButtonItem>(
                CommonImageNames.DeleteFileImageName16,
                AppStrings.DeleteSelectedLogButtonCaption,
                AppStrings.DeleteLogButtonDescriptionMenu,
                CommonImageOverlayNames.RemoveImageOverlayName,
                OverlayPosition.AtBottomRight, 
                new DevExpress.XtraBars.ItemClickEventHandler(this.deleteSelectedLogButton_ItemClick),
                deletemenu);

            // Deletes only the log entries (BackupDeleteWhat.LogsOnly); this is the only delete
            // item given a hint.
            BarButtonItem deleteNonExistentLogsButton = Ux.XtraBarsHelper.AddItemToBar<BarButtonItem>(
                CommonImageNames.DeleteFileImageName16,
                AppStrings.DeleteOldLogsButtonCaption,
                AppStrings.DeleteLogButtonDescriptionMenu,
                CommonImageOverlayNames.RemoveImageOverlayName,
                OverlayPosition.AtBottomRight,
                new DevExpress.XtraBars.ItemClickEventHandler(this.deleteNonExistentLogsButton_ItemClick),
                deletemenu);
            deleteNonExistentLogsButton.Hint = AppStrings.DeleteOldLogButtonHint;

            // Asks for a cutoff date, then deletes logs and deleted-file records
            // (LogsAndDeletedFilesOnly). The item is not stored because nothing else refers to it.
            Ux.XtraBarsHelper.AddItemToBar<BarButtonItem>(
                CommonImageNames.DeleteFileImageName16,
                AppStrings.DeleteOldLogsDateButtonCaption,
                AppStrings.DeleteLogButtonDescriptionMenu,
                CommonImageOverlayNames.RemoveImageOverlayName,
                OverlayPosition.AtBottomRight,
                new DevExpress.XtraBars.ItemClickEventHandler(this.deleteOldLogsButton_ItemClick),
                deletemenu);

            // Disabled until a backup item is loaded.
            this.deletemenu.Enabled = false;
        }

        /// <summary>
        /// Reloads the grid while keeping the user's current log row. The current row is saved
        /// before the base reload replaces the data source. It is restored in finally, so the
        /// selection comes back even if the reload throws. The delete submenu follows the item:
        /// enabled for a non-null item, disabled after a null item clears the grid.
        /// </summary>
        protected override void IntializeDetails(Brimeto.QuickLink.Messages.BackupAndRestore.BackupItem backupItem)
        {
            RestoreDatabaseLogUserControl userControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();

            IBackupLog selectedLog = userControl.CurrentBackupLog;
            try
            {
                base.IntializeDetails(backupItem);
                this.deletemenu.Enabled = (backupItem != null);
            }
            finally
            {
                userControl.CurrentBackupLog = selectedLog;
            }
        }

        #region Private members

        /// <summary>
        /// Deletes only the log entries of the selected row, with BeforeDate set to today and
        /// SpecificItem mode on the row's LogID. With no selected row a failure alert is shown and
        /// nothing is sent. If the send itself returns false, no alert appears.
        /// </summary>
        private void deleteNonExistentLogsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RestoreDatabaseLogUserControl userControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();

            if (userControl.SelectedLog != null)
            {
                RequestDeleteBackupPayload deleteBackupPayload = new RequestDeleteBackupPayload();
                deleteBackupPayload.BeforeDate = DateTime.Today;
                deleteBackupPayload.DeleteMode = BackupDeleteMode.SpecificItem;
                deleteBackupPayload.DeleteWhat = BackupDeleteWhat.LogsOnly;
                deleteBackupPayload.ID = userControl.SelectedLog.LogID;

                QuickLinkMessage<RequestDeleteBackupPayload> deleteBackupRequest = new QuickLinkMessage<RequestDeleteBackupPayload>(
                        deleteBackupPayload,
                        108,
                        ModuleIDs.BackupAndRestore,
                        MustRespondType.TrueWithTimeout,
                        new MessageVector(MessageVectorEnum.ToServer));

                string responseString;
                if (this.clientCommunications.SendMessage(deleteBackupRequest, out responseString))
                {
                    QuickLinkMessage<ResponseDeleteBackupPayload> deleteBackupResponse = new QuickLinkMessage<ResponseDeleteBackupPayload>(responseString);
                    // After any reply, success or not, the backup list for the selected log's
                    // product is fetched again and rebound to listBox. SelectedLog is read again
                    // here, after the send.
                    this.GetListofBackupNamesForProduct(userControl.SelectedLog.Product);
                    this.listBox.DataSource = currentBackupItemsForProduct;
                    // The success alert appends the server's count of deleted logs to the message
                    // text; for example, a count of 3 yields the success text followed by 3.
                    if (deleteBackupResponse.Payload.Success)
                        notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageSuccess + deleteBackupResponse.Payload.NumberLogsDeleted));
                    else
                        notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageFail));
                }
            }
            else
                notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageFail));
        }

        /// <summary>
        /// Same flow as the other delete handlers, but the cutoff comes from a GetBeforeDate dialog
        /// and DeleteWhat is LogsAndDeletedFilesOnly.
        /// </summary>
        private void deleteOldLogsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RestoreDatabaseLogUserControl userControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();

            if (userControl.SelectedLog != null)
            {
                RequestDeleteBackupPayload deleteBackupPayload = new RequestDeleteBackupPayload();

                GetBeforeDate getBeforeDate = new GetBeforeDate();
                // If the dialog is cancelled, no request is sent.
                if (getBeforeDate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The date edit's DateTime is copied unchanged into BeforeDate.
                    DateTime beforeDate = getBeforeDate.dateEditBeforeDate.DateTime;
                    deleteBackupPayload.BeforeDate = beforeDate;
                }
                else
                    return;

                deleteBackupPayload.DeleteMode = BackupDeleteMode.SpecificItem;
                deleteBackupPayload.DeleteWhat = BackupDeleteWhat.LogsAndDeletedFilesOnly;
                deleteBackupPayload.ID = userControl.SelectedLog.LogID;

                QuickLinkMessage<RequestDeleteBackupPayload> deleteBackupRequest = new QuickLinkMessage<RequestDeleteBackupPayload>(
                        deleteBackupPayload,
                        108,
                        ModuleIDs.BackupAndRestore,
                        MustRespondType.TrueWithTimeout,
                        new MessageVector(MessageVectorEnum.ToServer));

                string responseString;
                if (this.clientCommunications.SendMessage(deleteBackupRequest, out responseString))
                {
                    QuickLinkMessage<ResponseDeleteBackupPayload> deleteBackupResponse = new QuickLinkMessage<ResponseDeleteBackupPayload>(responseString);
                    // Rebinds the backup list for the log's product whether or not the server
                    // reports success.
                    this.GetListofBackupNamesForProduct(userControl.SelectedLog.Product);
                    this.listBox.DataSource = currentBackupItemsForProduct;
                    if (deleteBackupResponse.Payload.Success)
                        notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageSuccess + deleteBackupResponse.Payload.NumberLogsDeleted));
                    else
                        notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageFail));
                }
            }
            else
                notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageFail));
        }

        /// <summary>
        /// Deletes the selected log together with everything else tied to it
        /// (BackupDeleteWhat.All), dated today. A missing selection shows the failure alert without
        /// sending.
        /// </summary>
        private void deleteSelectedLogButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RestoreDatabaseLogUserControl userControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();

            if (userControl.SelectedLog != null)
            {
                RequestDeleteBackupPayload deleteBackupPayload = new RequestDeleteBackupPayload();
                deleteBackupPayload.BeforeDate = DateTime.Today;
                deleteBackupPayload.DeleteMode = BackupDeleteMode.SpecificItem;
                deleteBackupPayload.DeleteWhat = BackupDeleteWhat.All;
                deleteBackupPayload.ID = userControl.SelectedLog.LogID;

                QuickLinkMessage<RequestDeleteBackupPayload> deleteBackupRequest = new QuickLinkMessage<RequestDeleteBackupPayload>(
                        deleteBackupPayload,
                        108,
                        ModuleIDs.BackupAndRestore,
                        MustRespondType.TrueWithTimeout,
                        new MessageVector(MessageVectorEnum.ToServer));

                string responseString;
                if (this.clientCommunications.SendMessage(deleteBackupRequest, out responseString))
                {
                    QuickLinkMessage<ResponseDeleteBackupPayload> deleteBackupResponse = new QuickLinkMessage<ResponseDeleteBackupPayload>(responseString);
                    this.GetListofBackupNamesForProduct(userControl.SelectedLog.Product);
                    this.listBox.DataSource = currentBackupItemsForProduct;
                   
                    // Failure is reported both when no row is selected and when the server answers
                    // with Success false; a send that returns false shows nothing.
                    if (deleteBackupResponse.Payload.Success)
                        notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageSuccess + deleteBackupResponse.Payload.NumberLogsDeleted));
                    else
                        notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageFail));
                }
            }
            else
                notification.ShowAlert(new ShowMessageEventArgs(AppStrings.DeleteBackupAlertMessageFail));
        }

        #endregion
    }
}
