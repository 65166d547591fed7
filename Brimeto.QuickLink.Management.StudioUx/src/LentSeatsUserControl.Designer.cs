namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class LentSeatsUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl BaseLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup BaseLayoutControlGroup;
        private DevExpress.XtraEditors.SimpleButton AddNewLentSeatButton;
        private DevExpress.XtraLayout.EmptySpaceItem BottomEmptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem LendSeatButtonLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl LentSeatsLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem LentSeatsLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl NoLentSeatsLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem NoLentSeatsLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem BelowLendButtonEmptySpaceItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.BaseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.NoLentSeatsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.LentSeatsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.AddNewLentSeatButton = new DevExpress.XtraEditors.SimpleButton();
            this.BaseLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LendSeatButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.LentSeatsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.BottomEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.NoLentSeatsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.BelowLendButtonEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControl)).BeginInit();
            this.BaseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LendSeatButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoLentSeatsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BelowLendButtonEmptySpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseLayoutControl
            // 
            this.BaseLayoutControl.AllowCustomizationMenu = false;
            this.BaseLayoutControl.Controls.Add(this.NoLentSeatsLabelControl);
            this.BaseLayoutControl.Controls.Add(this.LentSeatsLayoutControl);
            this.BaseLayoutControl.Controls.Add(this.AddNewLentSeatButton);
            this.BaseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.BaseLayoutControl.Name = "BaseLayoutControl";
            this.BaseLayoutControl.Root = this.BaseLayoutControlGroup;
            this.BaseLayoutControl.Size = new System.Drawing.Size(520, 414);
            this.BaseLayoutControl.TabIndex = 0;
            this.BaseLayoutControl.Text = "layoutControl";
            // 
            // NoLentSeatsLabelControl
            // 
            this.NoLentSeatsLabelControl.Location = new System.Drawing.Point(12, 48);
            this.NoLentSeatsLabelControl.Name = "NoLentSeatsLabelControl";
            this.NoLentSeatsLabelControl.Size = new System.Drawing.Size(116, 13);
            this.NoLentSeatsLabelControl.StyleController = this.BaseLayoutControl;
            this.NoLentSeatsLabelControl.TabIndex = 8;
            this.NoLentSeatsLabelControl.Text = "There are no lent seats.";
            // 
            // LentSeatsLayoutControl
            // 
            this.LentSeatsLayoutControl.Location = new System.Drawing.Point(12, 65);
            this.LentSeatsLayoutControl.Name = "LentSeatsLayoutControl";
            this.LentSeatsLayoutControl.Root = this.Root;
            this.LentSeatsLayoutControl.Size = new System.Drawing.Size(496, 337);
            this.LentSeatsLayoutControl.TabIndex = 7;
            this.LentSeatsLayoutControl.Text = "layoutControl";
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(496, 311);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            // 
            // AddNewLentSeatButton
            // 
            this.AddNewLentSeatButton.Location = new System.Drawing.Point(12, 12);
            this.AddNewLentSeatButton.MaximumSize = new System.Drawing.Size(98, 22);
            this.AddNewLentSeatButton.MinimumSize = new System.Drawing.Size(98, 22);
            this.AddNewLentSeatButton.Name = "AddNewLentSeatButton";
            this.AddNewLentSeatButton.Size = new System.Drawing.Size(98, 22);
            this.AddNewLentSeatButton.StyleController = this.BaseLayoutControl;
            this.AddNewLentSeatButton.TabIndex = 6;
            this.AddNewLentSeatButton.Text = "Lend Seat...";
            this.AddNewLentSeatButton.Click += new System.EventHandler(this.AddNewLentSeatButton_Click);
            // 
            // BaseLayoutControlGroup
            // 
            this.BaseLayoutControlGroup.CustomizationFormText = "layoutControlGroup";
            this.BaseLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.BaseLayoutControlGroup.GroupBordersVisible = false;
            this.BaseLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LendSeatButtonLayoutControlItem,
            this.LentSeatsLayoutControlItem,
            this.BottomEmptySpaceItem,
            this.NoLentSeatsLayoutControlItem,
            this.BelowLendButtonEmptySpaceItem});
            this.BaseLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.BaseLayoutControlGroup.Name = "BaseLayoutControlGroup";
            this.BaseLayoutControlGroup.Size = new System.Drawing.Size(520, 414);
            this.BaseLayoutControlGroup.Text = "BaseLayoutControlGroup";
            this.BaseLayoutControlGroup.TextVisible = false;
            // 
            // LendSeatButtonLayoutControlItem
            // 
            this.LendSeatButtonLayoutControlItem.Control = this.AddNewLentSeatButton;
            this.LendSeatButtonLayoutControlItem.CustomizationFormText = "layoutControlItem";
            this.LendSeatButtonLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.LendSeatButtonLayoutControlItem.Name = "LendSeatButtonLayoutControlItem";
            this.LendSeatButtonLayoutControlItem.Size = new System.Drawing.Size(102, 26);
            this.LendSeatButtonLayoutControlItem.Text = "LendSeatButtonLayoutControlItem";
            this.LendSeatButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.LendSeatButtonLayoutControlItem.TextToControlDistance = 0;
            this.LendSeatButtonLayoutControlItem.TextVisible = false;
            // 
            // LentSeatsLayoutControlItem
            // 
            this.LentSeatsLayoutControlItem.Control = this.LentSeatsLayoutControl;
            this.LentSeatsLayoutControlItem.CustomizationFormText = "LentSeatsLayoutControlItem";
            this.LentSeatsLayoutControlItem.Location = new System.Drawing.Point(0, 53);
            this.LentSeatsLayoutControlItem.Name = "LentSeatsLayoutControlItem";
            this.LentSeatsLayoutControlItem.Size = new System.Drawing.Size(500, 341);
            this.LentSeatsLayoutControlItem.Text = "LentSeatsLayoutControlItem";
            this.LentSeatsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.LentSeatsLayoutControlItem.TextToControlDistance = 0;
            this.LentSeatsLayoutControlItem.TextVisible = false;
            // 
            // BottomEmptySpaceItem
            // 
            this.BottomEmptySpaceItem.AllowHotTrack = false;
            this.BottomEmptySpaceItem.CustomizationFormText = "emptySpaceItem";
            this.BottomEmptySpaceItem.Location = new System.Drawing.Point(102, 0);
            this.BottomEmptySpaceItem.Name = "BottomEmptySpaceItem";
            this.BottomEmptySpaceItem.Size = new System.Drawing.Size(398, 26);
            this.BottomEmptySpaceItem.Text = "BottomEmptySpaceItem";
            this.BottomEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // NoLentSeatsLayoutControlItem
            // 
            this.NoLentSeatsLayoutControlItem.Control = this.NoLentSeatsLabelControl;
            this.NoLentSeatsLayoutControlItem.CustomizationFormText = "NoLentSeatsItem";
            this.NoLentSeatsLayoutControlItem.Location = new System.Drawing.Point(0, 36);
            this.NoLentSeatsLayoutControlItem.Name = "NoLentSeatsLayoutControlItem";
            this.NoLentSeatsLayoutControlItem.Size = new System.Drawing.Size(500, 17);
            this.NoLentSeatsLayoutControlItem.Text = "NoLentSeatsLayoutControlItem";
            this.NoLentSeatsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.NoLentSeatsLayoutControlItem.TextToControlDistance = 0;
            this.NoLentSeatsLayoutControlItem.TextVisible = false;
            // 
            // BelowLendButtonEmptySpaceItem
            // 
            this.BelowLendButtonEmptySpaceItem.AllowHotTrack = false;
            this.BelowLendButtonEmptySpaceItem.CustomizationFormText = "emptySpaceItem";
            this.BelowLendButtonEmptySpaceItem.Location = new System.Drawing.Point(0, 26);
            this.BelowLendButtonEmptySpaceItem.MaxSize = new System.Drawing.Size(0, 10);
            this.BelowLendButtonEmptySpaceItem.MinSize = new System.Drawing.Size(10, 10);
            this.BelowLendButtonEmptySpaceItem.Name = "BelowLendButtonEmptySpaceItem";
            this.BelowLendButtonEmptySpaceItem.Size = new System.Drawing.Size(500, 10);
            this.BelowLendButtonEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.BelowLendButtonEmptySpaceItem.Text = "BelowLendButtonEmptySpaceItem";
            this.BelowLendButtonEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LentSeatsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BaseLayoutControl);
            this.Name = "LentSeatsUserControl";
            this.Size = new System.Drawing.Size(520, 414);
            ((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControl)).EndInit();
            this.BaseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LendSeatButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoLentSeatsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BelowLendButtonEmptySpaceItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
