/*
 * Provides a studio page for creating, editing and deleting backup setups for a product, built on
 * the backup list and detail tab from its base page. InitializeButtons creates the toolbar. The
 * detail control reports edits through a callback that enables Save. Add and Save send the backup
 * settings as a message through clientCommunications, and Delete sends a delete request the same
 * way. After a reply, the page reloads the product's backup names and rebinds listBox. The button
 * fields are created only in InitializeButtons, so code that touches them relies on that method
 * having run first.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
    [StudioUxFeatureAttribute("SetupBackupDatabasePage",
        "SetupBackupDatabasePageText",
        "Image.Common.Data",
        "RibbonPageTools",
        "RibbonPageGroupBackupRestore",
        328,
        ImageOverlayName = "Overlay.Common.Gear")]
    public class SetupBackupDatabasePage : BackupDatabaseProductsPage
    {
        /// <summary>
        /// Both buttons are assigned only in InitializeButtons and are toggled later by the
        /// modification callback and IntializeDetails.
        /// </summary>
        private BarButtonItem saveBarButton;
        private BarButtonItem deleteBarButton;

        public SetupBackupDatabasePage(IQuickLinkClientCommunicationsManager clientCommunications,
                                 INotification notification,
                                 IButtonImages buttonImages)
            : base(clientCommunications, notification, buttonImages) { }

		protected override UserControl CreateTabDetailsUserControl()
		{
            var detail = CreationFactory.Factory.Get<SetupBackupDatabaseUserControl>();
            // Hooks edits in the detail control to the Save button, so any change the control
            // reports turns Save on or off.
            detail.ModifiedChanged = BackupItemModifiedChanged;
			return detail;
		}

		private void BackupItemModifiedChanged(bool isModified)
		{
	        saveBarButton.Enabled = isModified;
		}

		protected override void InitializeButtons()
		{
            AddRefreshButton();
            XtraBarsHelper.AddItemToBar<BarButtonItem>(ButtonName.AddButton, "Add", "Image.Common.Plus", addBarButton_ItemClick, toolBar);
		    saveBarButton = XtraBarsHelper.AddItemToBar<BarButtonItem>( ButtonName.SaveButton, 
                "Save settings", "Image.Common.Save", saveBarButton_ItemClick, toolBar);
		    // Save stays disabled until the detail control reports a change, and Delete stays
		    // disabled until IntializeDetails receives a non-null item.
		    saveBarButton.Enabled = false;
            deleteBarButton = XtraBarsHelper.AddItemToBar<BarButtonItem>(ButtonName.DeleteButton, "Delete", "Image.Common.Delete", deleteBarButton_ItemClick, toolBar);
		    deleteBarButton.Enabled = false;
		}

		private void saveBarButton_ItemClick(object sender, ItemClickEventArgs e)
		{
            var detailUserControl = GetTabDetailUserControl<SetupBackupDatabaseUserControl>();
            // The selection is captured before saving because a successful save rebinds
            // listBox.DataSource. The finally block reselects the captured item even if the save
            // throws.
            var selectedBackupItem = SelectedBackupItem;
            try
            {
                SaveSetupInformation(detailUserControl);
            }
            finally
            {
                SelectBackupItem(selectedBackupItem);
            }
 
		}

		private void addBarButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (AddBackup form = new AddBackup())
			{
				if (form.ShowDialog(this) != DialogResult.OK)
					return;

				// The dialog is itself passed as the IBackupReadOnly source, so the values entered
				// in it are what gets sent.
				SaveSetupInformation(form);
			}
		}

		private void SaveSetupInformation(IBackupReadOnly backup)
		{
			BackupInformationPayload payload = new BackupInformationPayload();
			// Clone fills the new payload from the given backup, whether that is the detail
			// control or the Add dialog.
			payload.Clone(backup);

            var message = new QuickLinkMessage<BackupInformationPayload>(payload,                                                                         
                102, 151,
                Extension.Trackable, new MessageVector(MessageVectorEnum.Local));
            string responseString;
            // The backup list for the payload's product is reloaded only when the send succeeds
            // and the reply reports Success. Save is disabled afterwards in every case, including
            // a failed send.
            if (clientCommunications.SendMessage(message, out responseString))
            {
                var returnMessage = new QuickLinkMessage<SuccessfulPayload>(responseString);
                if (returnMessage.Payload.Success)
                {
                    GetListofBackupNamesForProduct(payload.Product);
                    listBox.DataSource = currentBackupItemsForProduct;
                }
            }
            BackupItemModifiedChanged(false);
		}

		protected override void  InitializeTabPage(XtraTabPage tabPage)
		{
			base.InitializeTabPage(tabPage);
            var detailUserControl = GetTabDetailUserControl<SetupBackupDatabaseUserControl>();
            // The details can be edited only while the list holds at least one backup.
            detailUserControl.Enabled = listBox.ItemCount > 0;
		}

		protected override void IntializeDetails(BackupItem backupItem)
		{
            var detailUserControl = GetTabDetailUserControl<SetupBackupDatabaseUserControl>();
            detailUserControl.InitializeBackupItem(backupItem);
            // A null item, such as an empty list, leaves Delete disabled.
            deleteBarButton.Enabled = (backupItem != null);
		}

		private void deleteBarButton_ItemClick(object sender, ItemClickEventArgs e)
		{
            var detailUserControl = GetTabDetailUserControl<SetupBackupDatabaseUserControl>();
			if (QpMessageBox.AskQuestionYesNo(this,
                string.Format(Strings.AreYouSureYouWantToDeleteBackupNamed, detailUserControl.BackupName)) != DialogResult.Yes)
				return;

			RequestDeleteBackupPayload payload = new RequestDeleteBackupPayload();
			// The request deletes by the ID shown in the detail control, with all parts selected,
			// and BeforeDate is set to today's date.
			payload.BeforeDate = System.DateTime.Today;
			payload.DeleteMode = BackupDeleteMode.ByID;
			payload.DeleteWhat = BackupDeleteWhat.All;
			payload.ID = detailUserControl.ID;

            var message = new QuickLinkMessage<RequestDeleteBackupPayload>(payload,
                108, 151,
                Extension.Trackable, new MessageVector(MessageVectorEnum.Local));
			string responseString;
			if (clientCommunications.SendMessage(message, out responseString))
			{
				QuickLinkMessage<SuccessfulPayload> returnMessage = new QuickLinkMessage<SuccessfulPayload>(responseString);
                // Once any reply arrives, the list is reloaded before Success is checked, so it
                // reflects the server state even when the delete failed. A failed send shows the
                // same failure alert without reloading.
                GetListofBackupNamesForProduct(detailUserControl.Product);
                listBox.DataSource = currentBackupItemsForProduct;

				if (returnMessage.Payload.Success)
				{
                    notification.ShowAlert(new ShowMessageEventArgs(Strings.BackupRemoved));
				}
				else
				{
					notification.ShowAlert(new ShowMessageEventArgs(Strings.CouldNotRemoveBackup));
				}
			}
			else
			{
				notification.ShowAlert(new ShowMessageEventArgs(Strings.CouldNotRemoveBackup));
			}
		}
    }
}
