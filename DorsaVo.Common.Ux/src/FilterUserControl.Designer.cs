namespace DorsaVo.Common.Ux
{
    partial class FilterUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.filterLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.filterComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.filterLayoutRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.filterLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayoutControl)).BeginInit();
            this.filterLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayoutRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // filterLayoutControl
            // 
            this.filterLayoutControl.AllowCustomizationMenu = false;
            this.filterLayoutControl.Controls.Add(this.filterComboBox);
            this.filterLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.filterLayoutControl.Name = "filterLayoutControl";
            this.filterLayoutControl.Root = this.filterLayoutRootGroup;
            this.filterLayoutControl.Size = new System.Drawing.Size(303, 21);
            this.filterLayoutControl.TabIndex = 0;
            this.filterLayoutControl.Text = "filterLayoutControl";
            // 
            // filterComboBox
            // 
            this.filterComboBox.Location = new System.Drawing.Point(28, 0);
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterComboBox.Properties.DropDownRows = 20;
            this.filterComboBox.Properties.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.FrameResize;
            this.filterComboBox.Properties.PopupSizeable = true;
            this.filterComboBox.Properties.Sorted = true;
            this.filterComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.filterComboBox.Size = new System.Drawing.Size(275, 20);
            this.filterComboBox.StyleController = this.filterLayoutControl;
            this.filterComboBox.TabIndex = 4;
            this.filterComboBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.filterComboBox_ButtonClick);
            this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.filterComboBox_SelectedIndexChanged);
            // 
            // filterLayoutRootGroup
            // 
            this.filterLayoutRootGroup.CustomizationFormText = "filterLayoutRootGroup";
            this.filterLayoutRootGroup.GroupBordersVisible = false;
            this.filterLayoutRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filterLayoutItem});
            this.filterLayoutRootGroup.Location = new System.Drawing.Point(0, 0);
            this.filterLayoutRootGroup.Name = "filterLayoutRootGroup";
            this.filterLayoutRootGroup.Size = new System.Drawing.Size(303, 21);
            this.filterLayoutRootGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.filterLayoutRootGroup.Text = "filterLayoutRootGroup";
            this.filterLayoutRootGroup.TextVisible = false;
            // 
            // filterLayoutItem
            // 
            this.filterLayoutItem.Control = this.filterComboBox;
            this.filterLayoutItem.CustomizationFormText = "Filter";
            this.filterLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.filterLayoutItem.Name = "filterLayoutItem";
            this.filterLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.filterLayoutItem.Size = new System.Drawing.Size(303, 21);
            this.filterLayoutItem.Text = "Filter";
            this.filterLayoutItem.TextSize = new System.Drawing.Size(24, 13);
            // 
            // FilterUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filterLayoutControl);
            this.Name = "FilterUserControl";
            this.Size = new System.Drawing.Size(303, 21);
            ((System.ComponentModel.ISupportInitialize)(this.filterLayoutControl)).EndInit();
            this.filterLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayoutRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayoutItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl filterLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup filterLayoutRootGroup;
        private DevExpress.XtraEditors.ComboBoxEdit filterComboBox;
        private DevExpress.XtraLayout.LayoutControlItem filterLayoutItem;
    }
}
