namespace Brimeto.QuickLink.Management.StudioUx
{
	partial class SelectProductUserControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.selectProductLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.selectProductListBox = new DevExpress.XtraEditors.ListBoxControl();
			this.selectProductInstructions = new DevExpress.XtraEditors.LabelControl();
			this.selectProductRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.selectProductInstructionsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.selectProductLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.selectProductLayoutControl)).BeginInit();
			this.selectProductLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectProductListBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectProductRootLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectProductInstructionsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectProductLayoutItem)).BeginInit();
			this.SuspendLayout();
			// 
			// selectProductLayoutControl
			// 
			this.selectProductLayoutControl.AllowCustomizationMenu = false;
			this.selectProductLayoutControl.Controls.Add(this.selectProductListBox);
			this.selectProductLayoutControl.Controls.Add(this.selectProductInstructions);
			this.selectProductLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectProductLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.selectProductLayoutControl.Name = "selectProductLayoutControl";
			this.selectProductLayoutControl.Root = this.selectProductRootLayoutGroup;
			this.selectProductLayoutControl.Size = new System.Drawing.Size(627, 439);
			this.selectProductLayoutControl.TabIndex = 4;
			// 
			// selectProductListBox
			// 
			this.selectProductListBox.Location = new System.Drawing.Point(86, 68);
			this.selectProductListBox.Name = "selectProductListBox";
			this.selectProductListBox.Size = new System.Drawing.Size(529, 359);
			this.selectProductListBox.StyleController = this.selectProductLayoutControl;
			this.selectProductListBox.TabIndex = 5;
			// 
			// selectProductInstructions
			// 
			this.selectProductInstructions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.selectProductInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.selectProductInstructions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.selectProductInstructions.Location = new System.Drawing.Point(12, 12);
			this.selectProductInstructions.Name = "selectProductInstructions";
			this.selectProductInstructions.Size = new System.Drawing.Size(603, 52);
			this.selectProductInstructions.StyleController = this.selectProductLayoutControl;
			this.selectProductInstructions.TabIndex = 4;
			this.selectProductInstructions.Text = "label5";
			// 
			// selectProductRootLayoutGroup
			// 
			this.selectProductRootLayoutGroup.CustomizationFormText = "Root";
			this.selectProductRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.selectProductRootLayoutGroup.GroupBordersVisible = false;
			this.selectProductRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.selectProductInstructionsLayoutItem,
            this.selectProductLayoutItem});
			this.selectProductRootLayoutGroup.Location = new System.Drawing.Point(0, 0);
			this.selectProductRootLayoutGroup.Name = "Root";
			this.selectProductRootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
			this.selectProductRootLayoutGroup.Size = new System.Drawing.Size(627, 439);
			this.selectProductRootLayoutGroup.Text = "Root";
			this.selectProductRootLayoutGroup.TextVisible = false;
			// 
			// selectProductInstructionsLayoutItem
			// 
			this.selectProductInstructionsLayoutItem.Control = this.selectProductInstructions;
			this.selectProductInstructionsLayoutItem.CustomizationFormText = "selectProductInstructionsLayoutItem";
			this.selectProductInstructionsLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.selectProductInstructionsLayoutItem.MaxSize = new System.Drawing.Size(0, 56);
			this.selectProductInstructionsLayoutItem.MinSize = new System.Drawing.Size(14, 56);
			this.selectProductInstructionsLayoutItem.Name = "selectProductInstructionsLayoutItem";
			this.selectProductInstructionsLayoutItem.Size = new System.Drawing.Size(607, 56);
			this.selectProductInstructionsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.selectProductInstructionsLayoutItem.Text = "selectProductInstructionsLayoutItem";
			this.selectProductInstructionsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.selectProductInstructionsLayoutItem.TextToControlDistance = 0;
			this.selectProductInstructionsLayoutItem.TextVisible = false;
			// 
			// selectProductLayoutItem
			// 
			this.selectProductLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.selectProductLayoutItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.selectProductLayoutItem.Control = this.selectProductListBox;
			this.selectProductLayoutItem.CustomizationFormText = "selectProductLayoutItem";
			this.selectProductLayoutItem.Location = new System.Drawing.Point(0, 56);
			this.selectProductLayoutItem.Name = "selectProductLayoutItem";
			this.selectProductLayoutItem.Size = new System.Drawing.Size(607, 363);
			this.selectProductLayoutItem.Text = "selectProductLayoutItem";
			this.selectProductLayoutItem.TextSize = new System.Drawing.Size(69, 13);
			this.selectProductLayoutItem.TextToControlDistance = 5;
			// 
			// SelectProductUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.selectProductLayoutControl);
			this.Name = "SelectProductUserControl";
			this.Size = new System.Drawing.Size(627, 439);
			((System.ComponentModel.ISupportInitialize)(this.selectProductLayoutControl)).EndInit();
			this.selectProductLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectProductListBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectProductRootLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectProductInstructionsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectProductLayoutItem)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Fields

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl selectProductLayoutControl;
		private DevExpress.XtraEditors.ListBoxControl selectProductListBox;
		private DevExpress.XtraEditors.LabelControl selectProductInstructions;
		private DevExpress.XtraLayout.LayoutControlGroup selectProductRootLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem selectProductInstructionsLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem selectProductLayoutItem;

		#endregion
	}
}
