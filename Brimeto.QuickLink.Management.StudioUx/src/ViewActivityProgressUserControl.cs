/*
 * Shows backup and restore progress through a user control with an event label, two progress bars
 * and a grid, hosted as the tab details of a backup products page. The page fills the grid by
 * sending a request built from a progress item, deserializing the JSON reply into a list and
 * assigning it to GridDataSource. That setter rebinds the grid, adjusts its columns and raises
 * DataRowChanged once. Separately, subscribed broadcast events write their notes and percentages
 * straight into the label and both bars.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using DevExpress.XtraGrid.Views.Base;

namespace Brimeto.QuickLink.Management.StudioUx
{
	/// <summary>
	/// The label and the two bars are public so the hosting page can write event progress into them
	/// directly. The grid is private and reached only through GridDataSource and SelectedProgress.
	/// </summary>
	public class ViewActivityProgressUserControl : XtraUserControl
	{
		/// <summary>
		/// Listeners receive the focused grid row, or null when there is none.
		/// </summary>
		public delegate void RowChanged(SendProgressResponsePayload progressLog);

		private IContainer components;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		public LabelControl labelActiveEventName;
		public ProgressBarControl progressBarControlOverall;
		public ProgressBarControl progressBarControlSecondary;
		private DevExpress.XtraGrid.GridControl gridInactiveBackups;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewInactiveBackups;
		private LayoutControlItem layoutControlItem4;
		private EmptySpaceItem emptySpaceItem1;
		private GridColumn Product;
		private GridColumn SourceLocation;
		private GridColumn InitiatedBy;
		private GridColumn ID;
		private GridColumn Percent;
		private GridColumn Task;
		private GridColumn SecondaryPercent;

		public ViewActivityProgressUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A single delegate property, so assigning it replaces any earlier listener rather than
		/// adding one. Every rebind of the grid invokes it, and so does every change of the focused
		/// row.
		/// </summary>
		public RowChanged DataRowChanged { get; set; }

		/// <summary>
		/// The getter reads the view's DataSource, so it returns whatever was last assigned,
		/// including null.
		/// </summary>
		public object GridDataSource
		{
			get { return gridViewInactiveBackups.DataSource; }
			set
			{
				// Focus events are detached while rebinding so the rebind itself does not notify
				// listeners. The finally block reattaches them and sends a single notification
				// instead.
				gridViewInactiveBackups.BeginUpdate();
				gridViewInactiveBackups.FocusedRowChanged -= gridViewInactiveBackups_FocusedRowChanged;

				try
				{
					// Clears the old columns so the new source's fields generate a fresh set.
					gridViewInactiveBackups.Columns.Clear();
					gridInactiveBackups.DataSource = value;
				}
				finally
				{
					gridViewInactiveBackups.EndUpdate();
					gridViewInactiveBackups.FocusedRowChanged += gridViewInactiveBackups_FocusedRowChanged;
					// Forces the grid to create columns for the new source, so FixColumns sees
					// them.
					gridInactiveBackups.ForceInitialize();
					if (value != null)
					{
						// The value is expected to be a List<object>, as IntializeDetails
						// supplies.
						var databaseLogs = (List<object>) value;
						// Captions and widths are adjusted only when there are rows; an empty or
						// null source skips this.
						if (databaseLogs.Count > 0)
						{
							FixColumns();
						}
					}

					// Runs after every assignment, including null, so listeners receive null when
					// the grid is cleared.
					NotifyFocusedRowChanged();
				}
			}
		}

		/// <summary>
		/// Reads the focused row each time it is called instead of keeping a copy. It yields null
		/// when no row is focused or the row is of another type.
		/// </summary>
		public SendProgressResponsePayload SelectedProgress
		{
			get { return XtraGridHelper.GetMainGridViewFocusedRowObject<object>(gridViewInactiveBackups) as SendProgressResponsePayload; }
		}

		/// <summary>
		/// Fires only while the handler is attached, so focus changes made during a GridDataSource
		/// rebind are not reported here.
		/// </summary>
		private void gridViewInactiveBackups_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			NotifyFocusedRowChanged();
		}

		private void NotifyFocusedRowChanged()
		{
			if (DataRowChanged != null)
			{
				// Passes null when no row is focused or the focused row is not a
				// SendProgressResponsePayload.
				DataRowChanged(XtraGridHelper.GetMainGridViewFocusedRowObject<object>(gridViewInactiveBackups) as SendProgressResponsePayload);
			}
		}

		/// <summary>
		/// Only the BackupName column is renamed. A source without that field keeps its generated
		/// captions but still gets best-fit widths.
		/// </summary>
		internal void FixColumns()
		{
			// Without generated columns there is nothing to caption or fit.
			if (gridViewInactiveBackups.Columns.Count == 0)
			{
				return;
			}

			GridColumn col;

			col = gridViewInactiveBackups.Columns.ColumnByFieldName("BackupName");
			if (col != null)
			{
				col.Caption = "Backup Name";
			}

			// Best fit runs after the caption change so the width fits the new caption.
			gridViewInactiveBackups.BestFitColumns();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stacks the event label at the top, then the overall bar, the secondary bar, a spacer,
		/// and the grid filling the remaining height.
		/// </summary>
		private void InitializeComponent()
		{
			layoutControl1 = new LayoutControl();
			gridInactiveBackups = new DevExpress.XtraGrid.GridControl();
			gridViewInactiveBackups = new DevExpress.XtraGrid.Views.Grid.GridView();
			progressBarControlOverall = new ProgressBarControl();
			labelActiveEventName = new LabelControl();
			progressBarControlSecondary = new ProgressBarControl();
			layoutControlGroup1 = new LayoutControlGroup();
			layoutControlItem1 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			layoutControlItem3 = new LayoutControlItem();
			layoutControlItem4 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			Product = new GridColumn();
			SourceLocation = new GridColumn();
			InitiatedBy = new GridColumn();
			ID = new GridColumn();
			Percent = new GridColumn();
			Task = new GridColumn();
			SecondaryPercent = new GridColumn();
			((ISupportInitialize)(layoutControl1)).BeginInit();
			layoutControl1.SuspendLayout();
			((ISupportInitialize)(gridInactiveBackups)).BeginInit();
			((ISupportInitialize)(gridViewInactiveBackups)).BeginInit();
			((ISupportInitialize)(progressBarControlOverall.Properties)).BeginInit();
			((ISupportInitialize)(progressBarControlSecondary.Properties)).BeginInit();
			((ISupportInitialize)(layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(layoutControlItem1)).BeginInit();
			((ISupportInitialize)(layoutControlItem2)).BeginInit();
			((ISupportInitialize)(layoutControlItem3)).BeginInit();
			((ISupportInitialize)(layoutControlItem4)).BeginInit();
			((ISupportInitialize)(emptySpaceItem1)).BeginInit();
			SuspendLayout();
			//
			// layoutControl1
			//
			layoutControl1.Controls.Add(gridInactiveBackups);
			layoutControl1.Controls.Add(progressBarControlOverall);
			layoutControl1.Controls.Add(labelActiveEventName);
			layoutControl1.Controls.Add(progressBarControlSecondary);
			layoutControl1.Location = new System.Drawing.Point(12, 9);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(824, 230, 250, 350);
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new System.Drawing.Size(669, 420);
			layoutControl1.TabIndex = 0;
			layoutControl1.Text = "layoutControl1";
			//
			// gridInactiveBackups
			//
			gridInactiveBackups.Location = new System.Drawing.Point(12, 71);
			gridInactiveBackups.MainView = gridViewInactiveBackups;
			gridInactiveBackups.Name = "gridInactiveBackups";
			gridInactiveBackups.Size = new System.Drawing.Size(645, 337);
			gridInactiveBackups.TabIndex = 8;
			gridInactiveBackups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				gridViewInactiveBackups});
			//
			// gridViewInactiveBackups
			//
			gridViewInactiveBackups.GridControl = gridInactiveBackups;
			gridViewInactiveBackups.Name = "gridViewInactiveBackups";
			//
			// progressBarControlOverall
			//
			progressBarControlOverall.Location = new System.Drawing.Point(12, 29);
			progressBarControlOverall.Name = "progressBarControlOverall";
			progressBarControlOverall.Size = new System.Drawing.Size(645, 12);
			progressBarControlOverall.StyleController = layoutControl1;
			progressBarControlOverall.TabIndex = 6;
			//
			// labelActiveEventName
			//
			labelActiveEventName.Location = new System.Drawing.Point(12, 12);
			labelActiveEventName.Name = "labelActiveEventName";
			labelActiveEventName.Size = new System.Drawing.Size(58, 13);
			labelActiveEventName.StyleController = layoutControl1;
			labelActiveEventName.TabIndex = 5;
			labelActiveEventName.Text = "Event Name";
			//
			// progressBarControlSecondary
			//
			progressBarControlSecondary.Location = new System.Drawing.Point(12, 45);
			progressBarControlSecondary.Name = "progressBarControlSecondary";
			progressBarControlSecondary.Size = new System.Drawing.Size(645, 12);
			progressBarControlSecondary.StyleController = layoutControl1;
			progressBarControlSecondary.TabIndex = 4;
			//
			// layoutControlGroup1
			//
			layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				layoutControlItem1,
				layoutControlItem2,
				layoutControlItem3,
				layoutControlItem4,
				emptySpaceItem1});
			layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			layoutControlGroup1.Name = "Root";
			layoutControlGroup1.Size = new System.Drawing.Size(669, 420);
			layoutControlGroup1.Text = "Root";
			layoutControlGroup1.TextVisible = false;
			//
			// layoutControlItem1
			//
			layoutControlItem1.Control = progressBarControlSecondary;
			layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			layoutControlItem1.Location = new System.Drawing.Point(0, 33);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(649, 16);
			layoutControlItem1.Text = "layoutControlItem1";
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextToControlDistance = 0;
			layoutControlItem1.TextVisible = false;
			//
			// layoutControlItem2
			//
			layoutControlItem2.Control = labelActiveEventName;
			layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(649, 17);
			layoutControlItem2.Text = "layoutControlItem2";
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextToControlDistance = 0;
			layoutControlItem2.TextVisible = false;
			//
			// layoutControlItem3
			//
			layoutControlItem3.Control = progressBarControlOverall;
			layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			layoutControlItem3.Location = new System.Drawing.Point(0, 17);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(649, 16);
			layoutControlItem3.Text = "layoutControlItem3";
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextToControlDistance = 0;
			layoutControlItem3.TextVisible = false;
			//
			// layoutControlItem4
			//
			layoutControlItem4.Control = gridInactiveBackups;
			layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			layoutControlItem4.Location = new System.Drawing.Point(0, 59);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(649, 341);
			layoutControlItem4.Text = "layoutControlItem4";
			layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem4.TextToControlDistance = 0;
			layoutControlItem4.TextVisible = false;
			//
			// emptySpaceItem1
			//
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			emptySpaceItem1.Location = new System.Drawing.Point(0, 49);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(649, 10);
			emptySpaceItem1.Text = "emptySpaceItem1";
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			//
			// Product
			//
			Product.Caption = "Product";
			Product.Name = "Product";
			Product.Visible = true;
			Product.VisibleIndex = 0;
			//
			// SourceLocation
			//
			SourceLocation.Caption = "Source Location";
			SourceLocation.Name = "SourceLocation";
			SourceLocation.Visible = true;
			SourceLocation.VisibleIndex = 1;
			//
			// InitiatedBy
			//
			InitiatedBy.Caption = "Initiated By";
			InitiatedBy.Name = "InitiatedBy";
			InitiatedBy.Visible = true;
			InitiatedBy.VisibleIndex = 2;
			//
			// ID
			//
			ID.Caption = "ID";
			ID.Name = "ID";
			ID.Visible = true;
			ID.VisibleIndex = 3;
			//
			// Percent
			//
			Percent.Caption = "Overall Percent";
			Percent.Name = "Percent";
			Percent.Visible = true;
			Percent.VisibleIndex = 4;
			//
			// Task
			//
			Task.Caption = "Task";
			Task.Name = "Task";
			Task.Visible = true;
			Task.VisibleIndex = 6;
			//
			// SecondaryPercent
			//
			SecondaryPercent.Caption = "Secondary Percent";
			SecondaryPercent.Name = "SecondaryPercent";
			SecondaryPercent.Visible = true;
			SecondaryPercent.VisibleIndex = 5;
			//
			// ViewActivityProgressUserControl
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layoutControl1);
			Name = "ViewActivityProgressUserControl";
			Size = new System.Drawing.Size(690, 435);
			((ISupportInitialize)(layoutControl1)).EndInit();
			layoutControl1.ResumeLayout(false);
			((ISupportInitialize)(gridInactiveBackups)).EndInit();
			((ISupportInitialize)(gridViewInactiveBackups)).EndInit();
			((ISupportInitialize)(progressBarControlOverall.Properties)).EndInit();
			((ISupportInitialize)(progressBarControlSecondary.Properties)).EndInit();
			((ISupportInitialize)(layoutControlGroup1)).EndInit();
			((ISupportInitialize)(layoutControlItem1)).EndInit();
			((ISupportInitialize)(layoutControlItem2)).EndInit();
			((ISupportInitialize)(layoutControlItem3)).EndInit();
			((ISupportInitialize)(layoutControlItem4)).EndInit();
			((ISupportInitialize)(emptySpaceItem1)).EndInit();
			ResumeLayout(false);
		}
	}

	/// <summary>
	/// Reuses the backup products page and swaps its details area for the progress control.
	/// </summary>
	public class ViewActivityProgressPage : BackupDatabaseProductsPage
	{
		public ViewActivityProgressPage(IQuickLinkClientCommunicationsManager clientCommunications,
			INotification notification, IButtonImages buttonImages)
			: base(clientCommunications, notification, buttonImages)
		{
		}

		protected override UserControl CreateTabDetailsUserControl()
		{
			// The list box is hidden and the split container is moved to the left edge.
			listBox.Visible = false;
			splitContainer.Left = 1;

			// The control comes from the shared creation factory rather than being constructed
			// here.
			return CreationFactory.Factory.Get<ViewActivityProgressUserControl>();
		}

		/// <summary>
		/// Left empty, so this page runs no button setup of its own.
		/// </summary>
		protected override void InitializeButtons()
		{
		}

		/// <summary>
		/// Sends a request describing one inactive backup and shows the returned progress rows in
		/// the grid.
		/// </summary>
		protected void IntializeDetails(BackupInactiveProgressItem progressItem)
		{
			var userControl = GetTabDetailUserControl<ViewActivityProgressUserControl>();

			// A null item empties the grid instead of sending a request.
			if (progressItem == null)
			{
				userControl.GridDataSource = null;
				return;
			}

			// Only these six fields of the item are copied into the request payload.
			var payloadObj = new GetInactiveBackupProgressResponsePayload
			{
				Product = progressItem.Product,
				BackupName = progressItem.BackupName,
				OriginalSource = progressItem.OriginalSource,
				UniqueID = progressItem.UniqueID,
				InitiatedBy = progressItem.InitiatedBy,
				TimeCompleted = progressItem.TimeCompleted
			};
			var requestMessage =
				new QuickLinkMessage<GetInactiveBackupProgressResponsePayload>(
					payloadObj, 104,
					151, MustRespondType.Respond, new MessageVector(MessageVectorEnum.Response));


			// The rows are copied into a List<object> because the GridDataSource setter casts its
			// value to List<object>. A List<BackupInactiveProgressItem> would fail that cast.
			var responseItems =
				new List<object>();
			responseItems.AddRange(GetLogs<BackupInactiveProgressItem>(
				requestMessage,
				userControl));

			userControl.GridDataSource = responseItems;
		}

		/// <summary>
		/// SendMessage returns its reply through the out string. The reply is parsed as a QuickLink
		/// message, and its JSON payload is read as an array of T.
		/// </summary>
		private List<T> GetLogs<T>(QuickLinkMessage<GetInactiveBackupProgressResponsePayload> requestMessage,
			ViewActivityProgressUserControl userControl) where T : BackupInactiveProgressItem
		{
			string responseMessage;
			// A failed send or a non-JSON reply yields an empty list.
			if (clientCommunications.SendMessage(requestMessage, out responseMessage))
			{
				var responseMsg = new QuickLinkMessage<JsonPayload>(responseMessage);
				if (responseMsg.Payload.IsJson)
				{
					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(responseMsg.Payload.Json);
				}
			}

			return new List<T>();
		}

		/// <summary>
		/// The same handler serves both topics, so either broadcast updates the bars in the same
		/// way.
		/// </summary>
		[EventSubscriber("QuickLink.SendBackupOrRestoreBroadcastMessage", IsBackground = true)]
		[EventSubscriber("QuickLink.HubEventNotificationBackupRestoreProgress", IsBackground = true)]
		public bool CheckBackupRestoreEvents(object sender, string eventTopic, EventBrokerArgs e)
		{
			// Other event payloads are ignored, and the handler returns true in every case.
			if (e.Data is HubEventInfoBackupRestoreProgress)
			{
				HubEventInfoBackupRestoreProgress hubEventInfo = e.Data as HubEventInfoBackupRestoreProgress;
				var userControl = GetTabDetailUserControl<ViewActivityProgressUserControl>();

				// The event's notes replace the label's design-time "Event Name" text.
				userControl.labelActiveEventName.Text = hubEventInfo.Notes;
				// Each broadcast's value sets the bar's position directly.
				userControl.progressBarControlOverall.Position = hubEventInfo.OverallPercent;
				userControl.progressBarControlSecondary.Position = hubEventInfo.SecondaryPercent;
			}
			return true;
		}

		/// <summary>
		/// Follows the same send, parse and deserialize path as the other overload, but takes a log
		/// request and a restore log control.
		/// </summary>
		private List<T> GetLogs<T>(QuickLinkMessage<GetBackupLogsRequestPayload> requestMessage,
			RestoreDatabaseLogUserControl userControl) where T : IBackupLog
		{
			// The control is told the log type before any request is sent.
			userControl.BackupLogType = typeof (T);

			string responseMessage;
			if (clientCommunications.SendMessage(requestMessage, out responseMessage))
			{
				var responseMsg = new QuickLinkMessage<JsonPayload>(responseMessage);
				if (responseMsg.Payload.IsJson)
				{
					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(responseMsg.Payload.Json);
				}
			}

			return new List<T>();
		}

		/// <summary>
		/// An empty override, so a BackupItem produces no details on this page. In this class the
		/// grid is filled only through the BackupInactiveProgressItem overload.
		/// </summary>
		protected override void IntializeDetails(BackupItem backupItem)
		{
		}
	}
}
