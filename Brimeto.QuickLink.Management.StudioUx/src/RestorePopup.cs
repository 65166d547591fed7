/*
 * Shows one backup log entry in a dialog so a restore can be confirmed, and writes the user's
 * edits back into that same entry. The caller assigns BackupLog first, which fills every label and
 * editor from it. The user may then change the source folder (only for logs without a positive
 * ID), the destination folder and the result email, and pick Restore or Cancel. Reading BackupLog
 * copies those three editor values into the entry and returns it, so it reflects whatever the
 * editors hold at the moment it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
	public class RestorePopup : QpXtraForm
	{
		#region Private Members
		/// <summary>
		/// The entry being shown; the setter replaces it, and the getter changes it in place rather
		/// than returning a copy.
		/// </summary>
		private IBackupLog		backupLog;
		#endregion Private Members

		#region Auto-Generated Designer Code
		private System.ComponentModel.IContainer	components;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup rootLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem
									sourceLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem
									destinationLayoutItem;
		private DevExpress.XtraEditors.SimpleButton		restoreButton;
		private DevExpress.XtraEditors.SimpleButton		cancelButton;
		private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem restoreButtonLayoutItem;
		private DevExpress.XtraEditors.ButtonEdit		sourceTextEdit;
		private DevExpress.XtraEditors.ButtonEdit		destinationTextEdit;
		private DevExpress.XtraLayout.EmptySpaceItem	emptySpaceButtonsLeft;
		private DevExpress.XtraEditors.LabelControl		originalDestinationLabel;
		private DevExpress.XtraEditors.LabelControl		originalSourceLabel;
		private DevExpress.XtraEditors.LabelControl		logIdLabel;
		private DevExpress.XtraLayout.LayoutControlItem logIdLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem originalSourceLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem
					originalDestinationLayoutItem;
		private DevExpress.XtraEditors.TextEdit emailResultsToTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem emailResultToLayoutItem;
		private DevExpress.XtraEditors.LabelControl backupNameLabel;
		private DevExpress.XtraEditors.LabelControl backupTypeLabel;
		private DevExpress.XtraLayout.LayoutControlItem backupTypeLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem backupNameLayoutItem;
		private DevExpress.XtraEditors.LabelControl productLabel;
		private DevExpress.XtraLayout.LayoutControlItem productLayoutItem;

		public RestorePopup()
		{
			InitializeComponent();
		}
		#endregion Auto-Generated Designer Code

		#region Properties
		/// <summary>
		/// Assign this before reading it: the getter dereferences backupLog, so reading it on a
		/// fresh dialog throws NullReferenceException.
		/// </summary>
		public IBackupLog BackupLog
		{
			get
			{
				InitBackupLogFromUx();
				return backupLog;
			}

			set
			{
				backupLog = value;

				InitUx();
			}
		}
		#endregion Properties

		#region Private Methods
		/// <summary>
		/// Fields map crosswise from InitUx: the source editor, which InitUx filled from
		/// ActualDestination, is written to OriginalSource, and the destination editor, filled from
		/// OriginalSource, is written to ActualDestination.
		/// </summary>
		private void InitBackupLogFromUx()
		{
			backupLog.ActualDestination = destinationTextEdit.Text;
			backupLog.EmailResultTo		= emailResultsToTextEdit.Text;
			backupLog.OriginalSource	= sourceTextEdit.Text;
		}

		private void InitUx()
		{
			// Unknown is shown as covering all sites instead of being passed to FullName.
			if (backupLog.Product == DorsaVoProduct.Unknown)
			{
				productLabel.Text	= "All Sites"; 
			}
			else
			{
				productLabel.Text	= DorsaVoProductHelper.FullName(
												backupLog.Product); 
			}
			
			backupNameLabel.Text		= backupLog.BackupName;
			logIdLabel.Text				= backupLog.LogID.ToString();
			originalSourceLabel.Text	= backupLog.OriginalSource;
			originalDestinationLabel.Text	
										= backupLog.OriginalDestination;
			backupTypeLabel.Text		= backupLog.BackupTypeName;
			// These defaults reverse the backup direction: the restore reads from where the backup
			// was written and writes back to where it came from.
			destinationTextEdit.Text	= backupLog.OriginalSource;
			emailResultsToTextEdit.Text	= backupLog.EmailResultTo;
			sourceTextEdit.Text			= backupLog.ActualDestination;
			// The source folder stays editable only when LogID is zero or negative; for example,
			// LogID 42 disables it and LogID 0 leaves it enabled.
			sourceTextEdit.Enabled		= (backupLog.LogID <= 0);
		}
		#endregion Private Methods

		#region Event Handlers
		private void cancelButton_Click(object sender, EventArgs e)
		{ 
			// DialogResult is set before Close so ShowDialog returns Cancel.
			DialogResult	= DialogResult.Cancel;

			Close();
		}

		private void restoreButton_Click(object sender, EventArgs e)
		{
			// ShowDialog returns OK only through this button.
			DialogResult	= DialogResult.OK;

			Close();
		}

		private void originalSourceLabel_DoubleClick(object sender, EventArgs e)
		{
			// sender is the label that was double-clicked, so the same call serves both labels.
			XtraEditorsHelper.CopyTextToClipboard(sender);
		}

		private void originalDestinationLabel_DoubleClick(object sender, 
																EventArgs e)
		{
			XtraEditorsHelper.CopyTextToClipboard(sender);
		}

		private void destinationTextEdit_ButtonPressed(object sender, 
												ButtonPressedEventArgs e)
		{
			// The chosen path replaces the destination text only when the user confirms, and the
			// dialog is disposed in finally even if ShowDialog throws.
			FolderBrowserDialog		dialog = new FolderBrowserDialog();
 
			try
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					destinationTextEdit.Text	= dialog.SelectedPath;
				}
			}
			finally
			{
				if (dialog != null)
				{
					dialog.Dispose();
				}
			}
		}
		#endregion Event Handlers

		#region Clean-up
		/// <summary>
		/// components is disposed only on explicit disposal, not from a finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
		#endregion Clean-up

		#region Designer Code
		/// <summary>
		/// Restore is the AcceptButton and Cancel is the CancelButton, so Enter and Esc trigger
		/// them.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.productLabel = new DevExpress.XtraEditors.LabelControl();
			this.backupNameLabel = new DevExpress.XtraEditors.LabelControl();
			this.backupTypeLabel = new DevExpress.XtraEditors.LabelControl();
			this.emailResultsToTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.originalDestinationLabel = new DevExpress.XtraEditors.LabelControl();
			this.originalSourceLabel = new DevExpress.XtraEditors.LabelControl();
			this.logIdLabel = new DevExpress.XtraEditors.LabelControl();
			this.restoreButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.sourceTextEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.destinationTextEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.rootLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.sourceLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.destinationLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.cancelButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.restoreButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceButtonsLeft = new DevExpress.XtraLayout.EmptySpaceItem();
			this.logIdLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.originalSourceLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.originalDestinationLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emailResultToLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.backupTypeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.backupNameLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.productLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.emailResultsToTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destinationTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destinationLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.restoreButtonLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceButtonsLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logIdLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.originalSourceLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.originalDestinationLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailResultToLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.backupTypeLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.backupNameLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.productLayoutItem)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.productLabel);
			this.layoutControl.Controls.Add(this.backupNameLabel);
			this.layoutControl.Controls.Add(this.backupTypeLabel);
			this.layoutControl.Controls.Add(this.emailResultsToTextEdit);
			this.layoutControl.Controls.Add(this.originalDestinationLabel);
			this.layoutControl.Controls.Add(this.originalSourceLabel);
			this.layoutControl.Controls.Add(this.logIdLabel);
			this.layoutControl.Controls.Add(this.restoreButton);
			this.layoutControl.Controls.Add(this.cancelButton);
			this.layoutControl.Controls.Add(this.sourceTextEdit);
			this.layoutControl.Controls.Add(this.destinationTextEdit);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(733, 186, 250, 350);
			this.layoutControl.Root = this.rootLayoutControlGroup;
			this.layoutControl.Size = new System.Drawing.Size(650, 235);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = "layoutControl1";
			// 
			// productLabel
			// 
			this.productLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.productLabel.Location = new System.Drawing.Point(112, 12);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(526, 13);
			this.productLabel.StyleController = this.layoutControl;
			this.productLabel.TabIndex = 16;
			this.productLabel.Text = "Restore Ctrax Data";
			// 
			// backupNameLabel
			// 
			this.backupNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.backupNameLabel.Location = new System.Drawing.Point(112, 29);
			this.backupNameLabel.Name = "backupNameLabel";
			this.backupNameLabel.Size = new System.Drawing.Size(526, 13);
			this.backupNameLabel.StyleController = this.layoutControl;
			this.backupNameLabel.TabIndex = 15;
			this.backupNameLabel.Text = "backupName";
			// 
			// backupTypeLabel
			// 
			this.backupTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.backupTypeLabel.Location = new System.Drawing.Point(112, 97);
			this.backupTypeLabel.Name = "backupTypeLabel";
			this.backupTypeLabel.Size = new System.Drawing.Size(526, 13);
			this.backupTypeLabel.StyleController = this.layoutControl;
			this.backupTypeLabel.TabIndex = 14;
			this.backupTypeLabel.Text = "backup Type Name";
			// 
			// emailResultsToTextEdit
			// 
			this.emailResultsToTextEdit.Location = new System.Drawing.Point(112, 162);
			this.emailResultsToTextEdit.Name = "emailResultsToTextEdit";
			this.emailResultsToTextEdit.Size = new System.Drawing.Size(526, 20);
			this.emailResultsToTextEdit.StyleController = this.layoutControl;
			this.emailResultsToTextEdit.TabIndex = 13;
			// 
			// originalDestinationLabel
			// 
			this.originalDestinationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.originalDestinationLabel.Location = new System.Drawing.Point(112, 80);
			this.originalDestinationLabel.Name = "originalDestinationLabel";
			this.originalDestinationLabel.Size = new System.Drawing.Size(526, 13);
			this.originalDestinationLabel.StyleController = this.layoutControl;
			this.originalDestinationLabel.TabIndex = 12;
			this.originalDestinationLabel.Text = "originalDestination";
			this.originalDestinationLabel.DoubleClick += new System.EventHandler(this.originalDestinationLabel_DoubleClick);
			// 
			// originalSourceLabel
			// 
			this.originalSourceLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.originalSourceLabel.Location = new System.Drawing.Point(112, 63);
			this.originalSourceLabel.Name = "originalSourceLabel";
			this.originalSourceLabel.Size = new System.Drawing.Size(526, 13);
			this.originalSourceLabel.StyleController = this.layoutControl;
			this.originalSourceLabel.TabIndex = 11;
			this.originalSourceLabel.Text = "originalSource";
			this.originalSourceLabel.DoubleClick += new System.EventHandler(this.originalSourceLabel_DoubleClick);
			// 
			// logIdLabel
			// 
			this.logIdLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.logIdLabel.Location = new System.Drawing.Point(112, 46);
			this.logIdLabel.Name = "logIdLabel";
			this.logIdLabel.Size = new System.Drawing.Size(526, 13);
			this.logIdLabel.StyleController = this.layoutControl;
			this.logIdLabel.TabIndex = 10;
			this.logIdLabel.Text = "logId";
			// 
			// restoreButton
			// 
			this.restoreButton.Location = new System.Drawing.Point(442, 201);
			this.restoreButton.Name = "restoreButton";
			this.restoreButton.Size = new System.Drawing.Size(99, 22);
			this.restoreButton.StyleController = this.layoutControl;
			this.restoreButton.TabIndex = 9;
			this.restoreButton.Text = "&Restore";
			this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(545, 201);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(93, 22);
			this.cancelButton.StyleController = this.layoutControl;
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// sourceTextEdit
			// 
			this.sourceTextEdit.Location = new System.Drawing.Point(112, 114);
			this.sourceTextEdit.Name = "sourceTextEdit";
			this.sourceTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.sourceTextEdit.Size = new System.Drawing.Size(526, 20);
			this.sourceTextEdit.StyleController = this.layoutControl;
			this.sourceTextEdit.TabIndex = 4;
			// 
			// destinationTextEdit
			// 
			this.destinationTextEdit.Location = new System.Drawing.Point(112, 138);
			this.destinationTextEdit.Name = "destinationTextEdit";
			this.destinationTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.destinationTextEdit.Size = new System.Drawing.Size(526, 20);
			this.destinationTextEdit.StyleController = this.layoutControl;
			this.destinationTextEdit.TabIndex = 5;
			this.destinationTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.destinationTextEdit_ButtonPressed);
			// 
			// rootLayoutControlGroup
			// 
			this.rootLayoutControlGroup.CustomizationFormText = "Backup/Restore";
			this.rootLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.rootLayoutControlGroup.GroupBordersVisible = false;
			this.rootLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.sourceLayoutItem,
            this.destinationLayoutItem,
            this.cancelButtonLayoutItem,
            this.restoreButtonLayoutItem,
            this.emptySpaceButtonsLeft,
            this.logIdLayoutItem,
            this.originalSourceLayoutItem,
            this.originalDestinationLayoutItem,
            this.emailResultToLayoutItem,
            this.backupTypeLayoutItem,
            this.backupNameLayoutItem,
            this.productLayoutItem});
			this.rootLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.rootLayoutControlGroup.Name = "rootLayoutControlGroup";
			this.rootLayoutControlGroup.Size = new System.Drawing.Size(650, 235);
			this.rootLayoutControlGroup.Text = "rootLayoutControlGroup";
			this.rootLayoutControlGroup.TextVisible = false;
			// 
			// sourceLayoutItem
			// 
			this.sourceLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.sourceLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sourceLayoutItem.Control = this.sourceTextEdit;
			this.sourceLayoutItem.CustomizationFormText = "Source Folder";
			this.sourceLayoutItem.Location = new System.Drawing.Point(0, 102);
			this.sourceLayoutItem.Name = "sourceLayoutItem";
			this.sourceLayoutItem.Size = new System.Drawing.Size(630, 24);
			this.sourceLayoutItem.Text = "Source Folder";
			this.sourceLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// destinationLayoutItem
			// 
			this.destinationLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.destinationLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.destinationLayoutItem.Control = this.destinationTextEdit;
			this.destinationLayoutItem.CustomizationFormText = "Destination Folder";
			this.destinationLayoutItem.Location = new System.Drawing.Point(0, 126);
			this.destinationLayoutItem.Name = "destinationLayoutItem";
			this.destinationLayoutItem.Size = new System.Drawing.Size(630, 24);
			this.destinationLayoutItem.Text = "Destination Folder";
			this.destinationLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// cancelButtonLayoutItem
			// 
			this.cancelButtonLayoutItem.Control = this.cancelButton;
			this.cancelButtonLayoutItem.CustomizationFormText = "cancelButtonLayoutItem";
			this.cancelButtonLayoutItem.Location = new System.Drawing.Point(533, 174);
			this.cancelButtonLayoutItem.Name = "cancelButtonLayoutItem";
			this.cancelButtonLayoutItem.Size = new System.Drawing.Size(97, 41);
			this.cancelButtonLayoutItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 15, 0);
			this.cancelButtonLayoutItem.Text = "cancelButtonLayoutItem";
			this.cancelButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.cancelButtonLayoutItem.TextToControlDistance = 0;
			this.cancelButtonLayoutItem.TextVisible = false;
			// 
			// restoreButtonLayoutItem
			// 
			this.restoreButtonLayoutItem.Control = this.restoreButton;
			this.restoreButtonLayoutItem.CustomizationFormText = "restoreButtonLayoutItem";
			this.restoreButtonLayoutItem.Location = new System.Drawing.Point(430, 174);
			this.restoreButtonLayoutItem.Name = "restoreButtonLayoutItem";
			this.restoreButtonLayoutItem.Size = new System.Drawing.Size(103, 41);
			this.restoreButtonLayoutItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 15, 0);
			this.restoreButtonLayoutItem.Text = "restoreButtonLayoutItem";
			this.restoreButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.restoreButtonLayoutItem.TextToControlDistance = 0;
			this.restoreButtonLayoutItem.TextVisible = false;
			// 
			// emptySpaceButtonsLeft
			// 
			this.emptySpaceButtonsLeft.AllowHotTrack = false;
			this.emptySpaceButtonsLeft.CustomizationFormText = "emptySpaceButtonsLeft";
			this.emptySpaceButtonsLeft.Location = new System.Drawing.Point(0, 174);
			this.emptySpaceButtonsLeft.Name = "emptySpaceButtonsLeft";
			this.emptySpaceButtonsLeft.Size = new System.Drawing.Size(430, 41);
			this.emptySpaceButtonsLeft.Text = "emptySpaceButtonsLeft";
			this.emptySpaceButtonsLeft.TextSize = new System.Drawing.Size(0, 0);
			// 
			// logIdLayoutItem
			// 
			this.logIdLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.logIdLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.logIdLayoutItem.Control = this.logIdLabel;
			this.logIdLayoutItem.CustomizationFormText = "Log ID";
			this.logIdLayoutItem.Location = new System.Drawing.Point(0, 34);
			this.logIdLayoutItem.Name = "logIdLayoutItem";
			this.logIdLayoutItem.Size = new System.Drawing.Size(630, 17);
			this.logIdLayoutItem.Text = "Log ID";
			this.logIdLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// originalSourceLayoutItem
			// 
			this.originalSourceLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.originalSourceLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.originalSourceLayoutItem.Control = this.originalSourceLabel;
			this.originalSourceLayoutItem.CustomizationFormText = "Original Source";
			this.originalSourceLayoutItem.Location = new System.Drawing.Point(0, 51);
			this.originalSourceLayoutItem.Name = "originalSourceLayoutItem";
			this.originalSourceLayoutItem.Size = new System.Drawing.Size(630, 17);
			this.originalSourceLayoutItem.Text = "Original Source";
			this.originalSourceLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// originalDestinationLayoutItem
			// 
			this.originalDestinationLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.originalDestinationLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.originalDestinationLayoutItem.Control = this.originalDestinationLabel;
			this.originalDestinationLayoutItem.CustomizationFormText = "Original Destination";
			this.originalDestinationLayoutItem.Location = new System.Drawing.Point(0, 68);
			this.originalDestinationLayoutItem.Name = "originalDestinationLayoutItem";
			this.originalDestinationLayoutItem.Size = new System.Drawing.Size(630, 17);
			this.originalDestinationLayoutItem.Text = "Original Destination";
			this.originalDestinationLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// emailResultToLayoutItem
			// 
			this.emailResultToLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.emailResultToLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.emailResultToLayoutItem.Control = this.emailResultsToTextEdit;
			this.emailResultToLayoutItem.CustomizationFormText = "Email Results To";
			this.emailResultToLayoutItem.Location = new System.Drawing.Point(0, 150);
			this.emailResultToLayoutItem.Name = "emailResultToLayoutItem";
			this.emailResultToLayoutItem.Size = new System.Drawing.Size(630, 24);
			this.emailResultToLayoutItem.Text = "Email Results To";
			this.emailResultToLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// backupTypeLayoutItem
			// 
			this.backupTypeLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.backupTypeLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.backupTypeLayoutItem.Control = this.backupTypeLabel;
			this.backupTypeLayoutItem.CustomizationFormText = "Backup Type";
			this.backupTypeLayoutItem.Location = new System.Drawing.Point(0, 85);
			this.backupTypeLayoutItem.Name = "backupTypeLayoutItem";
			this.backupTypeLayoutItem.Size = new System.Drawing.Size(630, 17);
			this.backupTypeLayoutItem.Text = "Backup Type";
			this.backupTypeLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// backupNameLayoutItem
			// 
			this.backupNameLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.backupNameLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.backupNameLayoutItem.Control = this.backupNameLabel;
			this.backupNameLayoutItem.CustomizationFormText = "Backup Name";
			this.backupNameLayoutItem.Location = new System.Drawing.Point(0, 17);
			this.backupNameLayoutItem.Name = "backupNameLayoutItem";
			this.backupNameLayoutItem.Size = new System.Drawing.Size(630, 17);
			this.backupNameLayoutItem.Text = "Backup Name";
			this.backupNameLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// productLayoutItem
			// 
			this.productLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.productLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.productLayoutItem.Control = this.productLabel;
			this.productLayoutItem.CustomizationFormText = "Product";
			this.productLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.productLayoutItem.Name = "productLayoutItem";
			this.productLayoutItem.Size = new System.Drawing.Size(630, 17);
			this.productLayoutItem.Text = "Product";
			this.productLayoutItem.TextSize = new System.Drawing.Size(97, 13);
			// 
			// RestorePopup
			// 
			this.AcceptButton = this.restoreButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(650, 235);
			this.Controls.Add(this.layoutControl);
			this.Name = "RestorePopup";
			this.Text = "Restore DorsaVo Data";
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.emailResultsToTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destinationTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destinationLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.restoreButtonLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceButtonsLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logIdLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.originalSourceLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.originalDestinationLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailResultToLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.backupTypeLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.backupNameLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.productLayoutItem)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Designer Code
	}
}
