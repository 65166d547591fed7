namespace DorsaVo.Common.Ux
{
    partial class TechSupportProcesses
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
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.fixUniqueKeysCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.checkUniqueKeysButton = new DevExpress.XtraEditors.SimpleButton();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.processesEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.checkUniqueKeysLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.checkUniqueKeysLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.fixUniqueKeyLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixUniqueKeysCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processesEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUniqueKeysLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUniqueKeysLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixUniqueKeyLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.fixUniqueKeysCheckBox);
            this.layoutControl.Controls.Add(this.checkUniqueKeysButton);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(829, 533);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // fixUniqueKeysCheckBox
            // 
            this.fixUniqueKeysCheckBox.Location = new System.Drawing.Point(258, 44);
            this.fixUniqueKeysCheckBox.Name = "fixUniqueKeysCheckBox";
            this.fixUniqueKeysCheckBox.Properties.Caption = "Fix unique keys";
            this.fixUniqueKeysCheckBox.Size = new System.Drawing.Size(547, 19);
            this.fixUniqueKeysCheckBox.StyleController = this.layoutControl;
            this.fixUniqueKeysCheckBox.TabIndex = 5;
            // 
            // checkUniqueKeysButton
            // 
            this.checkUniqueKeysButton.Location = new System.Drawing.Point(24, 44);
            this.checkUniqueKeysButton.Name = "checkUniqueKeysButton";
            this.checkUniqueKeysButton.Size = new System.Drawing.Size(230, 22);
            this.checkUniqueKeysButton.StyleController = this.layoutControl;
            this.checkUniqueKeysButton.TabIndex = 4;
            this.checkUniqueKeysButton.Text = "Check unique keys";
            this.checkUniqueKeysButton.Click += new System.EventHandler(this.checkUniqueKeysButton_Click);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "Root";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.processesEmptySpace,
            this.checkUniqueKeysLayoutGroup});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.rootLayoutGroup.Size = new System.Drawing.Size(829, 533);
            this.rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Text = "rootLayoutGroup";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // processesEmptySpace
            // 
            this.processesEmptySpace.CustomizationFormText = "emptySpaceItem";
            this.processesEmptySpace.Location = new System.Drawing.Point(0, 70);
            this.processesEmptySpace.Name = "processesEmptySpace";
            this.processesEmptySpace.Size = new System.Drawing.Size(809, 443);
            this.processesEmptySpace.Text = "processesEmptySpace";
            this.processesEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // checkUniqueKeysLayoutGroup
            // 
            this.checkUniqueKeysLayoutGroup.CustomizationFormText = "Check unique keys";
            this.checkUniqueKeysLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.checkUniqueKeysLayoutItem,
            this.fixUniqueKeyLayoutItem});
            this.checkUniqueKeysLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.checkUniqueKeysLayoutGroup.Name = "checkUniqueKeysLayoutGroup";
            this.checkUniqueKeysLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.checkUniqueKeysLayoutGroup.Size = new System.Drawing.Size(809, 70);
            this.checkUniqueKeysLayoutGroup.Text = "Check unique keys";
            // 
            // checkUniqueKeysLayoutItem
            // 
            this.checkUniqueKeysLayoutItem.Control = this.checkUniqueKeysButton;
            this.checkUniqueKeysLayoutItem.CustomizationFormText = "layoutControlItem1";
            this.checkUniqueKeysLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.checkUniqueKeysLayoutItem.Name = "checkUniqueKeysLayoutItem";
            this.checkUniqueKeysLayoutItem.Size = new System.Drawing.Size(234, 26);
            this.checkUniqueKeysLayoutItem.Text = "checkUniqueKeysLayoutItem";
            this.checkUniqueKeysLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.checkUniqueKeysLayoutItem.TextToControlDistance = 0;
            this.checkUniqueKeysLayoutItem.TextVisible = false;
            // 
            // fixUniqueKeyLayoutItem
            // 
            this.fixUniqueKeyLayoutItem.Control = this.fixUniqueKeysCheckBox;
            this.fixUniqueKeyLayoutItem.CustomizationFormText = "fixUniqueKeyLayoutItem";
            this.fixUniqueKeyLayoutItem.Location = new System.Drawing.Point(234, 0);
            this.fixUniqueKeyLayoutItem.Name = "fixUniqueKeyLayoutItem";
            this.fixUniqueKeyLayoutItem.Size = new System.Drawing.Size(551, 26);
            this.fixUniqueKeyLayoutItem.Text = "fixUniqueKeyLayoutItem";
            this.fixUniqueKeyLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.fixUniqueKeyLayoutItem.TextToControlDistance = 0;
            this.fixUniqueKeyLayoutItem.TextVisible = false;
            // 
            // TechSupportProcesses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "TechSupportProcesses";
            this.Size = new System.Drawing.Size(829, 533);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fixUniqueKeysCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processesEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUniqueKeysLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUniqueKeysLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixUniqueKeyLayoutItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.SimpleButton checkUniqueKeysButton;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.EmptySpaceItem processesEmptySpace;
        private DevExpress.XtraLayout.LayoutControlGroup checkUniqueKeysLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem checkUniqueKeysLayoutItem;
        private DevExpress.XtraEditors.CheckEdit fixUniqueKeysCheckBox;
        private DevExpress.XtraLayout.LayoutControlItem fixUniqueKeyLayoutItem;
    }
}
