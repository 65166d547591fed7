using DorsaVo.Common.Ux;

namespace Brimeto.QuickLink.Management.StudioUx
{
	partial class SetQuickLinkHubNameUserControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.setHubNameLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.setHubNameEdit = new DevExpress.XtraEditors.TextEdit();
			this.setHubNameInstructions = new DevExpress.XtraEditors.LabelControl();
			this.setHubNameRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.setHubNameInstructionsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.setHubNameEditLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameLayoutControl)).BeginInit();
			this.setHubNameLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameRootLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameInstructionsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameEditLayoutItem)).BeginInit();
			this.SuspendLayout();
			// 
			// setHubNameLayoutControl
			// 
			this.setHubNameLayoutControl.AllowCustomizationMenu = false;
			this.setHubNameLayoutControl.Controls.Add(this.setHubNameEdit);
			this.setHubNameLayoutControl.Controls.Add(this.setHubNameInstructions);
			this.setHubNameLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.setHubNameLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.setHubNameLayoutControl.Name = "setHubNameLayoutControl";
			this.setHubNameLayoutControl.Root = this.setHubNameRootLayoutGroup;
			this.setHubNameLayoutControl.Size = new System.Drawing.Size(666, 395);
			this.setHubNameLayoutControl.TabIndex = 2;
			// 
			// setHubNameEdit
			// 
			this.setHubNameEdit.Location = new System.Drawing.Point(94, 68);
			this.setHubNameEdit.Name = "setHubNameEdit";
			this.setHubNameEdit.Size = new System.Drawing.Size(560, 20);
			this.setHubNameEdit.StyleController = this.setHubNameLayoutControl;
			this.setHubNameEdit.TabIndex = 5;
			// 
			// setHubNameInstructions
			// 
			this.setHubNameInstructions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.setHubNameInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.setHubNameInstructions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.setHubNameInstructions.Location = new System.Drawing.Point(12, 12);
			this.setHubNameInstructions.Name = "setHubNameInstructions";
			this.setHubNameInstructions.Size = new System.Drawing.Size(642, 52);
			this.setHubNameInstructions.StyleController = this.setHubNameLayoutControl;
			this.setHubNameInstructions.TabIndex = 4;
			this.setHubNameInstructions.Text = "label5";
			// 
			// setHubNameRootLayoutGroup
			// 
			this.setHubNameRootLayoutGroup.CustomizationFormText = "Root";
			this.setHubNameRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.setHubNameRootLayoutGroup.GroupBordersVisible = false;
			this.setHubNameRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.setHubNameInstructionsLayoutItem,
            this.setHubNameEditLayoutItem});
			this.setHubNameRootLayoutGroup.Location = new System.Drawing.Point(0, 0);
			this.setHubNameRootLayoutGroup.Name = "Root";
			this.setHubNameRootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
			this.setHubNameRootLayoutGroup.Size = new System.Drawing.Size(666, 395);
			this.setHubNameRootLayoutGroup.Text = "Root";
			this.setHubNameRootLayoutGroup.TextVisible = false;
			// 
			// setHubNameInstructionsLayoutItem
			// 
			this.setHubNameInstructionsLayoutItem.Control = this.setHubNameInstructions;
			this.setHubNameInstructionsLayoutItem.CustomizationFormText = "setHubNameInstructionsLayoutItem";
			this.setHubNameInstructionsLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.setHubNameInstructionsLayoutItem.MaxSize = new System.Drawing.Size(0, 56);
			this.setHubNameInstructionsLayoutItem.MinSize = new System.Drawing.Size(14, 56);
			this.setHubNameInstructionsLayoutItem.Name = "setHubNameInstructionsLayoutItem";
			this.setHubNameInstructionsLayoutItem.Size = new System.Drawing.Size(646, 56);
			this.setHubNameInstructionsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.setHubNameInstructionsLayoutItem.Text = "setHubNameInstructionsLayoutItem";
			this.setHubNameInstructionsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.setHubNameInstructionsLayoutItem.TextToControlDistance = 0;
			this.setHubNameInstructionsLayoutItem.TextVisible = false;
			// 
			// setHubNameEditLayoutItem
			// 
			this.setHubNameEditLayoutItem.Control = this.setHubNameEdit;
			this.setHubNameEditLayoutItem.CustomizationFormText = "setHubNameEditLayoutItem";
			this.setHubNameEditLayoutItem.Location = new System.Drawing.Point(0, 56);
			this.setHubNameEditLayoutItem.Name = "setHubNameEditLayoutItem";
			this.setHubNameEditLayoutItem.Size = new System.Drawing.Size(646, 319);
			this.setHubNameEditLayoutItem.Text = "QuickLink Hub Name";
			this.setHubNameEditLayoutItem.TextSize = new System.Drawing.Size(77, 13);
			this.setHubNameEditLayoutItem.TextToControlDistance = 5;
			// 
			// SetQuickLinkHubNameUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.setHubNameLayoutControl);
			this.Name = "SetQuickLinkHubNameUserControl";
			this.Size = new System.Drawing.Size(666, 395);
			((System.ComponentModel.ISupportInitialize)(this.setHubNameLayoutControl)).EndInit();
			this.setHubNameLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.setHubNameEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameRootLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameInstructionsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setHubNameEditLayoutItem)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Fields

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl setHubNameLayoutControl;
		private DevExpress.XtraEditors.TextEdit setHubNameEdit;
		private DevExpress.XtraEditors.LabelControl setHubNameInstructions;
		private DevExpress.XtraLayout.LayoutControlGroup setHubNameRootLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem setHubNameInstructionsLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem setHubNameEditLayoutItem;

		#endregion
	}
}
