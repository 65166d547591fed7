/*
 * Shared base for backup log pages that fetch log rows for a chosen backup from the server and
 * show them in a RestoreDatabaseLogUserControl grid. A derived page calls AddDisplayViewButton
 * while setting up its toolbar. That call must come before IntializeDetails runs, because
 * IntializeDetails reads displayModeButton.Checked. IntializeDetails builds a
 * GetBackupLogsRequestPayload from the backup item and the page's IsRestore value. GetLogs then
 * sends it and deserializes the JSON reply into either detailed BackupLogItem rows or simple
 * BackupLogSimpleItem rows. Clicking the check button runs the details load again and swaps the
 * caption.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;
using Ux = DorsaVo.Common.Ux;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public abstract class LogPageBase : BackupDatabaseProductsPage
    {
        #region fields

        /// <summary>
        /// Check state selects the row shape: checked requests detailed BackupLogItem rows,
        /// unchecked requests simple rows. It stays null until AddDisplayViewButton runs.
        /// </summary>
        protected BarCheckItem displayModeButton;

        #endregion

        #region Protected members

        /// <summary>
        /// Sent as the request's IsRestore flag, so each derived page uses the same fetch code to
        /// ask for its own kind of log.
        /// </summary>
        protected abstract bool IsRestore { get; }

        public LogPageBase(IQuickLinkClientCommunicationsManager clientCommunications,
            INotification notification,
            IButtonImages buttonImages)
            : base(clientCommunications, notification, buttonImages)
        {
        }

        protected void AddDisplayViewButton()
        {
            displayModeButton =
                Ux.XtraBarsHelper.AddItemToBar<DevExpress.XtraBars.BarCheckItem>(
                null,
                AppStrings.DisplayModeButtonCaption,
                AppStrings.DisplayModeButtonDescription,
                new DevExpress.XtraBars.ItemClickEventHandler(displayModeButton_CheckChanged),
                this.toolBar);

            // Starts unchecked, so the first load asks for simple rows; the caption is then set to
            // match that state.
            displayModeButton.Checked = false;
            SetDisplayModeCaption();
        }

        #endregion

        #region Protected overriden members

        protected override System.Windows.Forms.UserControl CreateTabDetailsUserControl()
        {
            RestoreDatabaseLogUserControl userControl = DorsaVo.Common.Services.CreationFactory.Factory.Get<RestoreDatabaseLogUserControl>();
            // Row changes in the grid are forwarded to DataRowChanged, which does nothing here and
            // can be overridden by a derived page.
            userControl.DataRowChanged = new RestoreDatabaseLogUserControl.RowChanged(DataRowChanged);

            return userControl;
        }

        protected virtual void DataRowChanged(IBackupLog backupLog)
        {

        }

        protected override void IntializeDetails(BackupItem backupItem)
        {
            RestoreDatabaseLogUserControl userControl = this.GetTabDetailUserControl<RestoreDatabaseLogUserControl>();

            // A null item clears the grid and sends no request.
            if (backupItem == null)
            {
                userControl.GridDataSource = null;

                return;
            }

            GetBackupLogsRequestPayload backupLogsRequestPayload = new GetBackupLogsRequestPayload();
            backupLogsRequestPayload.Product = backupItem.Product;
            backupLogsRequestPayload.OnlyExistingFiles = false;
            backupLogsRequestPayload.BackupID = backupItem.ID;
            backupLogsRequestPayload.IsRestore = this.IsRestore;

            // Simple is the inverse of the check state, and the same check state picks the row
            // type deserialized below, so the two stay in step.
            backupLogsRequestPayload.Simple = !displayModeButton.Checked;
            backupLogsRequestPayload.RequestJson = true;

            QuickLinkMessage<GetBackupLogsRequestPayload> getBackupLogsRequestMessage = new QuickLinkMessage<GetBackupLogsRequestPayload>(
                backupLogsRequestPayload,
                104,
                ModuleIDs.BackupAndRestore,
                MustRespondType.TrueWithTimeout,
                new MessageVector(MessageVectorEnum.ToServer));
            // Typed results are copied into a List<object> so either row type can be bound to the
            // same grid source.
            List<Object> backupLogs = new List<object>();

            if (displayModeButton.Checked)
            {
                List<BackupLogItem> logListCall = GetLogs<BackupLogItem>(getBackupLogsRequestMessage, userControl);
                backupLogs.AddRange(logListCall);
            }
            else
            {
                List<BackupLogSimpleItem> logListCall = GetLogs<BackupLogSimpleItem>(getBackupLogsRequestMessage, userControl);
                backupLogs.AddRange(logListCall);
            }

            userControl.GridDataSource = backupLogs;
        }

        #endregion

        #region Private members

        /// <summary>
        /// The caption names the other mode: when checked (detailed rows shown) it uses the simple
        /// caption, and when unchecked it uses the detailed one.
        /// </summary>
        protected void SetDisplayModeCaption()
        {
            if (displayModeButton.Checked)
                displayModeButton.Caption = AppStrings.SimpleDisplayModeButtonCaption;
            else
                displayModeButton.Caption = AppStrings.DetailedDisplayModeButtonCaption;
        }

        private void displayModeButton_CheckChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Calls the parameterless IntializeDetails overload from the base page, then updates
            // the caption to the new check state.
            this.IntializeDetails();
            SetDisplayModeCaption();
        }

        /// <summary>
        /// Sends the request and turns the reply into a list of T. The wait-for-response event is
        /// fired with true before sending and with false in the finally block, so the wait state is
        /// released even if sending or deserialization throws. A failed send or a non-JSON payload
        /// yields an empty list rather than null.
        /// </summary>
        private List<T> GetLogs<T>(QuickLinkMessage<GetBackupLogsRequestPayload> requestMessage, RestoreDatabaseLogUserControl userControl) where T : IBackupLog
        {
            EventBroker.Fire(this, GlobalConst.WaitForResponseEvent, new EventBrokerArgs(true));
            try
            {
                // Set before the send, so the control's row type matches T even when an empty list
                // comes back.
                userControl.BackupLogType = typeof(T);

                string responseMessageString;

                if (clientCommunications.SendMessage(requestMessage, out responseMessageString))
                {
                    QuickLinkMessage<JsonPayload> jsonPayload = new QuickLinkMessage<JsonPayload>(responseMessageString);
                    if (jsonPayload.Payload.IsJson)
                    {
                        return JsonConvert.DeserializeObject<List<T>>(jsonPayload.Payload.Json);
                    }
                }

                return new List<T>();
            }
            finally
            {
                EventBroker.Fire(this, GlobalConst.WaitForResponseEvent, new EventBrokerArgs(false));
            }
        }

        #endregion
    }
}
