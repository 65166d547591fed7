/*
 * Toolbar page for browsing backup logs, built on LogPageBase with a RestoreDatabaseLogUserControl
 * as its details. It adds a refresh button, a settings submenu holding three delete actions, a
 * check item that filters logs by whether their files exist, and a display-view button. Each
 * delete action reads the log selected in the details control and sends a
 * RequestDeleteBackupPayload that varies only in DeleteWhat and BeforeDate. It then reloads the
 * product's backup names into the list box and reports either the deleted count or an error.
 * SendRestoreMessage sends a restore payload and shows progress only when the send succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.Management.StudioUx
{
    [StudioUxFeatureAttribute("RestoreDatabaseLogPage", "RestoreDatabaseLogPageText", @"Image.Common.DatabaseRestore", "RibbonPageTools", "RibbonPageGroupBackupRestore", 326)]
    public class RestoreDatabasePage : LogPageBase
    {
        public RestoreDatabasePage(IQuickLinkClientCommunicationsManager clientCommunications, INotification notification, IButtonImages buttonImages)
            : base(clientCommunications, notification, buttonImages)
        { }

        protected override bool IsRestore
        {
            get
            {
                return false;
            }
        }

        protected override void DataRowChanged(IBackupLog backupLog)
        {
        }

        private BarButtonItem deleteSelectedLogButton;

        /// <summary>
        /// Read both by IntializeDetails and by its own click handler, so the same filter state is
        /// applied after every reload and on every toggle.
        /// </summary>
        private BarCheckItem filterByFileExistsButton;

        /// <summary>
        /// Holds the three delete buttons and stays disabled until IntializeDetails receives a
        /// non-null backup item.
        /// </summary>
        private BarSubItem deletemenu;

        protected override void InitializeButtons()
        {
            this.AddRefreshButton();
            // The submenu has no click handler of its own; the three delete buttons below are
            // added to it rather than to the toolbar.
            deletemenu = XtraBarsHelper.AddItemToBar<BarSubItem>(@"RestoreDatabasePage.SettingsMenu.HeaderText", @"Image.Common.RestoreDatabasePageSettings", Resources.Shared, (ItemClickEventHandler)null, this.toolBar);

            this.deleteSelectedLogButton = XtraBarsHelper.AddItemToBar<BarButtonItem>(@"RestoreDatabasePage.DeleteSelectedLog.HeaderText", @"Image.Common.DeleteSelectedLog", Resources.Shared, null, DorsaVo.Common.Interface.OverlayPosition.TopLeft, this.deleteSelectedLogButton_ItemClick, this.deletemenu);

            BarButtonItem clearNonExiting = XtraBarsHelper.AddItemToBar<BarButtonItem>(@"RestoreDatabasePage.DeleteIfNotThere.HeaderText", @"Image.Common.DeleteIfNotThere.HeaderText", Resources.Shared, null, DorsaVo.Common.Interface.OverlayPosition.TopLeft, this.deleteNonExistentLogsButton_ItemClick, this.deletemenu);
            clearNonExiting.Hint = @"RestoreDatabasePage.DeleteIfNotThere.ToolTipText";

            BarButtonItem clearOldLogsButton = XtraBarsHelper.AddItemToBar<BarButtonItem>(@"RestoreDatabasePage.DeleteOldLogs.HeaderText", @"Image.Common.DeleteOldLog", Resources.Shared, null, DorsaVo.Common.Interface.OverlayPosition.TopLeft, this.deleteOldLogsButton_ItemClick, this.deletemenu);

            this.filterByFileExistsButton = XtraBarsHelper.AddItemToBar<BarCheckItem>(@"RestoreDatabasePage.FilterAllbackups.HeaderText", @"Image.Common.FilterAll", Resources.Shared, this.filterByFileExistsButton_CheckChanged, this.toolBar);

            // Starts checked, so both the first IntializeDetails call and the handler pass
            // allFiles=false; unchecking it passes true.
            this.filterByFileExistsButton.Checked = true;

            this.AddDisplayViewButton();
            // Disabled at start; IntializeDetails enables it once a non-null backup item is
            // loaded.
            this.deletemenu.Enabled = false;
        }

        protected override void IntializeDetails(BackupItem backupItem)
        {
            RestoreDatabaseLogUserControl restoreUserControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();
            // The current log is captured before the base reload so the user's selection can be
            // put back afterwards.
            IBackupLog log = restoreUserControl.CurrentBackupLog;

            try
            {
                base.IntializeDetails(backupItem);
                // The filter is reapplied after the base call, using the check item's current
                // state for the newly loaded item.
                this.FilterByFileExists(!this.filterByFileExistsButton.Checked);
                this.deletemenu.Enabled = backupItem != null;
            }
            finally
            {
                // This sits in finally so the previous selection is restored even if the base call
                // or the filter throws; if nothing was selected, null is written back.
                restoreUserControl.CurrentBackupLog = log;
            }
        }

        private void deleteNonExistentLogsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RestoreDatabaseLogUserControl restoreUserControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();
            // Each delete handler calls FixColumns before it reads SelectedLog.
            restoreUserControl.FixColumns();
            // With no selected log, nothing is sent and the error alert is shown instead.
            if(restoreUserControl.SelectedLog != null)
            {
                RequestDeleteBackupPayload request = new RequestDeleteBackupPayload();
                request.BeforeDate = DateTime.Today;
                request.DeleteMode = BackupDeleteMode.LeaveOne;
                // This handler sends today as BeforeDate, with the not-on-disk case and LeaveOne
                // mode, keyed by the selected log's ID.
                request.DeleteWhat = BackupDeleteWhat.IfLogNotOnDisk;
                request.ID = restoreUserControl.SelectedLog.LogID;

                QuickLinkMessage<RequestDeleteBackupPayload> sendMessage = new QuickLinkMessage<RequestDeleteBackupPayload>(request, 108, 151, MustRespondType.Respond, new MessageVector(MessageVectorEnum.Next));
                string resultMessage;
                // A failed send shows no alert and leaves the list unchanged.
                if (this.clientCommunications.SendMessage(sendMessage, out resultMessage))
                {
                    QuickLinkMessage<ResponseDeleteBackupPayload> result = new QuickLinkMessage<ResponseDeleteBackupPayload>(resultMessage);
                    // SelectedLog is read again after the send; the product's backup names are
                    // reloaded into currentBackupItemsForProduct and rebound to the list box
                    // before the result is reported.
                    this.GetListofBackupNamesForProduct(restoreUserControl.SelectedLog.Product);
                    this.listBox.DataSource = this.currentBackupItemsForProduct;
                    if (result.Payload.Success)
                    {
                        // The deleted count is appended straight onto the text, so 3 deleted logs
                        // gives SuccessfulDeleteBackupText3.
                        this.notification.ShowAlert(new ShowMessageEventArgs(@"SuccessfulDeleteBackupText" + result.Payload.NumberLogsDeleted));
                    }
                    else
                    {
                        this.notification.ShowAlert(new ShowMessageEventArgs(@"ErrorDeleteBackupText"));
                    }
                }
            }
            else
            {
                this.notification.ShowAlert(new ShowMessageEventArgs(@"ErrorDeleteBackupText"));
            }
        }

        private void deleteOldLogsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RestoreDatabaseLogUserControl restoreUserControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();
            restoreUserControl.FixColumns();
            if (restoreUserControl.SelectedLog != null)
            {
                RequestDeleteBackupPayload request = new RequestDeleteBackupPayload();
                // The request object is created before the dialog, but any result other than OK
                // returns without sending a message or showing an alert.
                GetBeforeDate getBeforeForm = new GetBeforeDate();
                DialogResult dialogResult = getBeforeForm.ShowDialog();
                if (dialogResult != DialogResult.OK) return;
                DateTime beforeDate = getBeforeForm.dateEditBeforeDate.DateTime;

                // The date picked in the dialog becomes BeforeDate for the IfLogBeforeDate case,
                // in place of today as used by the other two handlers.
                request.BeforeDate = beforeDate;
                request.DeleteMode = BackupDeleteMode.LeaveOne;
                request.DeleteWhat = BackupDeleteWhat.IfLogBeforeDate;
                request.ID = restoreUserControl.SelectedLog.LogID;

                QuickLinkMessage<RequestDeleteBackupPayload> sendMessage = new QuickLinkMessage<RequestDeleteBackupPayload>(request, 108, 151, MustRespondType.Respond, new MessageVector(MessageVectorEnum.Next));
                string resultMessage;
                if (this.clientCommunications.SendMessage(sendMessage, out resultMessage))
                {
                    QuickLinkMessage<ResponseDeleteBackupPayload> result = new QuickLinkMessage<ResponseDeleteBackupPayload>(resultMessage);
                    this.GetListofBackupNamesForProduct(restoreUserControl.SelectedLog.Product);
                    this.listBox.DataSource = this.currentBackupItemsForProduct;
                    if (result.Payload.Success)
                    {
                        this.notification.ShowAlert(new ShowMessageEventArgs(@"SuccessfulDeleteBackupText" + result.Payload.NumberLogsDeleted));
                    }
                    else
                    {
                        this.notification.ShowAlert(new ShowMessageEventArgs(@"ErrorDeleteBackupText"));
                    }
                }
            }
            else
            {
                this.notification.ShowAlert(new ShowMessageEventArgs(@"ErrorDeleteBackupText"));
            }
        }

        private void deleteSelectedLogButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RestoreDatabaseLogUserControl restoreUserControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();
            restoreUserControl.FixColumns();
            if (restoreUserControl.SelectedLog != null)
            {
                RequestDeleteBackupPayload request = new RequestDeleteBackupPayload();
                request.BeforeDate = DateTime.Today;
                request.DeleteMode = BackupDeleteMode.LeaveOne;
                // The selected-log case is the only one of the three delete handlers that also
                // refreshes the details control after rebinding the list.
                request.DeleteWhat = BackupDeleteWhat.SelectedLogAndIfAllFilesDeleted;
                request.ID = restoreUserControl.SelectedLog.LogID;

                QuickLinkMessage<RequestDeleteBackupPayload> sendMessage = new QuickLinkMessage<RequestDeleteBackupPayload>(request, 108, 151, MustRespondType.Respond, new MessageVector(MessageVectorEnum.Next));
                string resultMessage;
                if (this.clientCommunications.SendMessage(sendMessage, out resultMessage))
                {
                    QuickLinkMessage<ResponseDeleteBackupPayload> result = new QuickLinkMessage<ResponseDeleteBackupPayload>(resultMessage);
                    this.GetListofBackupNamesForProduct(restoreUserControl.SelectedLog.Product);
                    this.listBox.DataSource = this.currentBackupItemsForProduct;
                    // Refresh runs before the alert, so the control is redrawn whatever Success
                    // says.
                    restoreUserControl.Refresh();
                    if (result.Payload.Success)
                    {
                        this.notification.ShowAlert(new ShowMessageEventArgs(@"SuccessfulDeleteBackupText" + result.Payload.NumberLogsDeleted));
                    }
                    else
                    {
                        this.notification.ShowAlert(new ShowMessageEventArgs(@"ErrorDeleteBackupText"));
                    }
                }
            }
            else
            {
                this.notification.ShowAlert(new ShowMessageEventArgs(@"ErrorDeleteBackupText"));
            }
        }

        /// <summary>
        /// Passes straight through to the details control; callers pass the inverse of the check
        /// item's state.
        /// </summary>
        private void FilterByFileExists(bool allFiles)
        {
            RestoreDatabaseLogUserControl restoreUserControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();
            restoreUserControl.FilterByFileExists(allFiles);
        }

        private void filterByFileExistsButton_CheckChanged(object sender, ItemClickEventArgs e)
        {
            // Reads Checked when the item is clicked, so the filter follows the new check state.
            this.FilterByFileExists(!filterByFileExistsButton.Checked);
        }

        private string selectedLoooseFileToRestore;
        private string selectedTempFileFolder;
        private bool zipContainsQLBackupConfigFile;
        private bool zipContainsBrimetoBackupDetailsFile;

        /// <summary>
        /// Copies encryption, product, type, source and destination, e-mail target and
        /// default-destination settings from a log into a restore payload, with ID taken from the
        /// log's LogID.
        /// </summary>
        private static void InitializeRestorePayload(IBackupLog source, RestoreInformationPayload destinationPayload)
        {
            //Restore to this log has same info
            destinationPayload.IsEncrypted = source.IsEncrypted;
            destinationPayload.Product = source.Product;
            destinationPayload.Name = source.BackupName;
            destinationPayload.BackupType = source.BackupType;
            destinationPayload.Name = source.OriginalSource;
            destinationPayload.Destination = source.ActualDestination;

            destinationPayload.EmailInfoTo = source.EmailResultTo;
            destinationPayload.FromDefault = source.BackupToDefault;
            destinationPayload.ID = source.LogID;
        }

        private void restoreSelectedLogButton_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private static IBackupLog ShowRestorePopup(IBackupLog backupLog)
        {
            return null;
        }

        private void SendRestoreMessage(RestoreInformationPayload requestPayload, IBackupLog logItemToRestore)
        {
            // The restore payload goes out through the same client communications manager as the
            // delete requests, asking for a response.
            QuickLinkMessage<RestoreInformationPayload> restoreMessage = new QuickLinkMessage<RestoreInformationPayload>(requestPayload, 105, 151, MustRespondType.Respond, new MessageVector(MessageVectorEnum.Next));
            string restoreResultMessage;
            if (this.clientCommunications.SendMessage(restoreMessage, out restoreResultMessage))
            {
                // On success, the reply is parsed as a SuccessfulPayload and progress is shown
                // under the log's BackupName with false, where the backup page passes true; a
                // failed send shows nothing.
                this.ShowSuccessfulInitializeProgressResult(new QuickLinkMessage<SuccessfulPayload>(restoreResultMessage), logItemToRestore.BackupName, false);
            }
        }
    }
}
