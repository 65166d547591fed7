namespace Brimeto.QuickLink.Management.StudioUx
{
	partial class SelectLicenseChangeTypeUserControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.selectAddRemoveLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.addTrainingRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.returnDeviceRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.addDeviceRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.specialtyRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.selectAddRemoveLabel = new DevExpress.XtraEditors.LabelControl();
			this.addRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.returnRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.selectAddRemoveLayoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.radioButtonLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.addSeatsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.returnSeatsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.addSpecialtySeatsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.addDeviceLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.returnDeviceLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.addTrainingSeatsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.selectAddRemoveLayoutControl)).BeginInit();
			this.selectAddRemoveLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.addTrainingRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.returnDeviceRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addDeviceRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.specialtyRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.returnRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectAddRemoveLayoutRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioButtonLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addSeatsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.returnSeatsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addSpecialtySeatsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addDeviceLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.returnDeviceLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addTrainingSeatsLayoutItem)).BeginInit();
			this.SuspendLayout();
			// 
			// selectAddRemoveLayoutControl
			// 
			this.selectAddRemoveLayoutControl.AllowCustomizationMenu = false;
			this.selectAddRemoveLayoutControl.Controls.Add(this.addTrainingRadioButton);
			this.selectAddRemoveLayoutControl.Controls.Add(this.returnDeviceRadioButton);
			this.selectAddRemoveLayoutControl.Controls.Add(this.addDeviceRadioButton);
			this.selectAddRemoveLayoutControl.Controls.Add(this.specialtyRadioButton);
			this.selectAddRemoveLayoutControl.Controls.Add(this.selectAddRemoveLabel);
			this.selectAddRemoveLayoutControl.Controls.Add(this.addRadioButton);
			this.selectAddRemoveLayoutControl.Controls.Add(this.returnRadioButton);
			this.selectAddRemoveLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectAddRemoveLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.selectAddRemoveLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2564, 150, 250, 350);
			this.selectAddRemoveLayoutControl.Root = this.selectAddRemoveLayoutRoot;
			this.selectAddRemoveLayoutControl.Size = new System.Drawing.Size(722, 493);
			this.selectAddRemoveLayoutControl.TabIndex = 2;
			// 
			// addTrainingRadioButton
			// 
			this.addTrainingRadioButton.Location = new System.Drawing.Point(14, 54);
			this.addTrainingRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.addTrainingRadioButton.Properties.RadioGroupIndex = 0;
			this.addTrainingRadioButton.Size = new System.Drawing.Size(694, 19);
			this.addTrainingRadioButton.StyleController = this.selectAddRemoveLayoutControl;
			this.addTrainingRadioButton.TabIndex = 10;
			this.addTrainingRadioButton.TabStop = false;
			// 
			// returnDeviceRadioButton
			// 
			this.returnDeviceRadioButton.Location = new System.Drawing.Point(14, 146);
			this.returnDeviceRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.returnDeviceRadioButton.Properties.RadioGroupIndex = 0;
			this.returnDeviceRadioButton.Size = new System.Drawing.Size(694, 19);
			this.returnDeviceRadioButton.StyleController = this.selectAddRemoveLayoutControl;
			this.returnDeviceRadioButton.TabIndex = 9;
			this.returnDeviceRadioButton.TabStop = false;
			// 
			// addDeviceRadioButton
			// 
			this.addDeviceRadioButton.Location = new System.Drawing.Point(14, 123);
			this.addDeviceRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.addDeviceRadioButton.Properties.RadioGroupIndex = 0;
			this.addDeviceRadioButton.Size = new System.Drawing.Size(694, 19);
			this.addDeviceRadioButton.StyleController = this.selectAddRemoveLayoutControl;
			this.addDeviceRadioButton.TabIndex = 8;
			this.addDeviceRadioButton.TabStop = false;
			// 
			// specialtyRadioButton
			// 
			this.specialtyRadioButton.Location = new System.Drawing.Point(14, 100);
			this.specialtyRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.specialtyRadioButton.Properties.RadioGroupIndex = 0;
			this.specialtyRadioButton.Size = new System.Drawing.Size(694, 19);
			this.specialtyRadioButton.StyleController = this.selectAddRemoveLayoutControl;
			this.specialtyRadioButton.TabIndex = 7;
			this.specialtyRadioButton.TabStop = false;
			// 
			// selectAddRemoveLabel
			// 
			this.selectAddRemoveLabel.Location = new System.Drawing.Point(2, 2);
			this.selectAddRemoveLabel.Size = new System.Drawing.Size(206, 13);
			this.selectAddRemoveLabel.StyleController = this.selectAddRemoveLayoutControl;
			this.selectAddRemoveLabel.TabIndex = 4;
			// 
			// addRadioButton
			// 
			this.addRadioButton.EditValue = true;
			this.addRadioButton.Location = new System.Drawing.Point(14, 31);
			this.addRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.addRadioButton.Properties.RadioGroupIndex = 0;
			this.addRadioButton.Size = new System.Drawing.Size(694, 19);
			this.addRadioButton.StyleController = this.selectAddRemoveLayoutControl;
			this.addRadioButton.TabIndex = 5;
			// 
			// returnRadioButton
			// 
			this.returnRadioButton.Location = new System.Drawing.Point(14, 77);
			this.returnRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.returnRadioButton.Properties.RadioGroupIndex = 0;
			this.returnRadioButton.Size = new System.Drawing.Size(694, 19);
			this.returnRadioButton.StyleController = this.selectAddRemoveLayoutControl;
			this.returnRadioButton.TabIndex = 6;
			this.returnRadioButton.TabStop = false;
			// 
			// selectAddRemoveLayoutRoot
			// 
			this.selectAddRemoveLayoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.selectAddRemoveLayoutRoot.GroupBordersVisible = false;
			this.selectAddRemoveLayoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1,
			this.emptySpaceItem2,
			this.radioButtonLayoutGroup});
			this.selectAddRemoveLayoutRoot.Location = new System.Drawing.Point(0, 0);
			this.selectAddRemoveLayoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.selectAddRemoveLayoutRoot.Size = new System.Drawing.Size(722, 493);
			this.selectAddRemoveLayoutRoot.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.selectAddRemoveLabel;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Size = new System.Drawing.Size(722, 17);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 179);
			this.emptySpaceItem2.Size = new System.Drawing.Size(722, 314);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// radioButtonLayoutGroup
			// 
			this.radioButtonLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.addSeatsLayoutItem,
			this.returnSeatsLayoutItem,
			this.addSpecialtySeatsLayoutItem,
			this.addDeviceLayoutControlItem,
			this.returnDeviceLayoutControlItem,
			this.addTrainingSeatsLayoutItem});
			this.radioButtonLayoutGroup.Location = new System.Drawing.Point(0, 17);
			this.radioButtonLayoutGroup.Size = new System.Drawing.Size(722, 162);
			this.radioButtonLayoutGroup.TextVisible = false;
			// 
			// addSeatsLayoutItem
			// 
			this.addSeatsLayoutItem.Control = this.addRadioButton;
			this.addSeatsLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.addSeatsLayoutItem.Size = new System.Drawing.Size(698, 23);
			this.addSeatsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.addSeatsLayoutItem.TextToControlDistance = 0;
			this.addSeatsLayoutItem.TextVisible = false;
			// 
			// returnSeatsLayoutItem
			// 
			this.returnSeatsLayoutItem.Control = this.returnRadioButton;
			this.returnSeatsLayoutItem.Location = new System.Drawing.Point(0, 46);
			this.returnSeatsLayoutItem.Size = new System.Drawing.Size(698, 23);
			this.returnSeatsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.returnSeatsLayoutItem.TextToControlDistance = 0;
			this.returnSeatsLayoutItem.TextVisible = false;
			// 
			// addSpecialtySeatsLayoutItem
			// 
			this.addSpecialtySeatsLayoutItem.Control = this.specialtyRadioButton;
			this.addSpecialtySeatsLayoutItem.Location = new System.Drawing.Point(0, 69);
			this.addSpecialtySeatsLayoutItem.Size = new System.Drawing.Size(698, 23);
			this.addSpecialtySeatsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.addSpecialtySeatsLayoutItem.TextToControlDistance = 0;
			this.addSpecialtySeatsLayoutItem.TextVisible = false;
			// 
			// addDeviceLayoutControlItem
			// 
			this.addDeviceLayoutControlItem.Control = this.addDeviceRadioButton;
			this.addDeviceLayoutControlItem.Location = new System.Drawing.Point(0, 92);
			this.addDeviceLayoutControlItem.Size = new System.Drawing.Size(698, 23);
			this.addDeviceLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.addDeviceLayoutControlItem.TextToControlDistance = 0;
			this.addDeviceLayoutControlItem.TextVisible = false;
			// 
			// returnDeviceLayoutControlItem
			// 
			this.returnDeviceLayoutControlItem.Control = this.returnDeviceRadioButton;
			this.returnDeviceLayoutControlItem.Location = new System.Drawing.Point(0, 115);
			this.returnDeviceLayoutControlItem.Size = new System.Drawing.Size(698, 23);
			this.returnDeviceLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.returnDeviceLayoutControlItem.TextToControlDistance = 0;
			this.returnDeviceLayoutControlItem.TextVisible = false;
			// 
			// addTrainingSeatsLayoutItem
			// 
			this.addTrainingSeatsLayoutItem.Control = this.addTrainingRadioButton;
			this.addTrainingSeatsLayoutItem.Location = new System.Drawing.Point(0, 23);
			this.addTrainingSeatsLayoutItem.Size = new System.Drawing.Size(698, 23);
			this.addTrainingSeatsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.addTrainingSeatsLayoutItem.TextToControlDistance = 0;
			this.addTrainingSeatsLayoutItem.TextVisible = false;
			// 
			// SelectLicenseChangeTypeUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.selectAddRemoveLayoutControl);
			this.Size = new System.Drawing.Size(722, 493);
			((System.ComponentModel.ISupportInitialize)(this.selectAddRemoveLayoutControl)).EndInit();
			this.selectAddRemoveLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.addTrainingRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.returnDeviceRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addDeviceRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.specialtyRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.returnRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectAddRemoveLayoutRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioButtonLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addSeatsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.returnSeatsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addSpecialtySeatsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addDeviceLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.returnDeviceLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addTrainingSeatsLayoutItem)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl selectAddRemoveLayoutControl;
		private DevExpress.XtraEditors.CheckEdit specialtyRadioButton;
		private DevExpress.XtraEditors.LabelControl selectAddRemoveLabel;
		private DevExpress.XtraEditors.CheckEdit addRadioButton;
		private DevExpress.XtraEditors.CheckEdit returnRadioButton;
		private DevExpress.XtraLayout.LayoutControlGroup selectAddRemoveLayoutRoot;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlGroup radioButtonLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem addSeatsLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem returnSeatsLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem addSpecialtySeatsLayoutItem;
		private DevExpress.XtraEditors.CheckEdit returnDeviceRadioButton;
		private DevExpress.XtraEditors.CheckEdit addDeviceRadioButton;
		private DevExpress.XtraLayout.LayoutControlItem addDeviceLayoutControlItem;
		private DevExpress.XtraLayout.LayoutControlItem returnDeviceLayoutControlItem;
		private DevExpress.XtraEditors.CheckEdit addTrainingRadioButton;
		private DevExpress.XtraLayout.LayoutControlItem addTrainingSeatsLayoutItem;
	}
}
