namespace Brimeto.QuickLink.Management.StudioUx {
    partial class EnterActivationCodeUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.activationCodeLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.activationCodeText = new DevExpress.XtraEditors.TextEdit();
            this.activationCodeInstructions = new DevExpress.XtraEditors.LabelControl();
            this.userNameCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.activationCodeRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.activationCodeInstructionsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.activationCodeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.userNameControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeLayoutControl)).BeginInit();
            this.activationCodeLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeInstructionsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // activationCodeLayoutControl
            // 
            this.activationCodeLayoutControl.AllowCustomizationMenu = false;
            this.activationCodeLayoutControl.Controls.Add(this.userNameTextEdit);
            this.activationCodeLayoutControl.Controls.Add(this.activationCodeText);
            this.activationCodeLayoutControl.Controls.Add(this.activationCodeInstructions);
            this.activationCodeLayoutControl.Controls.Add(this.userNameCheckEdit);
            this.activationCodeLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activationCodeLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.activationCodeLayoutControl.Name = "activationCodeLayoutControl";
            this.activationCodeLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2478, 192, 250, 350);
            this.activationCodeLayoutControl.Root = this.activationCodeRootLayoutGroup;
            this.activationCodeLayoutControl.Size = new System.Drawing.Size(652, 404);
            this.activationCodeLayoutControl.TabIndex = 3;
            // 
            // userNameTextEdit
            // 
            this.userNameTextEdit.Location = new System.Drawing.Point(137, 119);
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Size = new System.Drawing.Size(510, 20);
            this.userNameTextEdit.StyleController = this.activationCodeLayoutControl;
            this.userNameTextEdit.TabIndex = 7;
            // 
            // activationCodeText
            // 
            this.activationCodeText.Location = new System.Drawing.Point(137, 89);
            this.activationCodeText.Name = "activationCodeText";
            this.activationCodeText.Size = new System.Drawing.Size(510, 20);
            this.activationCodeText.StyleController = this.activationCodeLayoutControl;
            this.activationCodeText.TabIndex = 5;
            this.activationCodeText.EditValueChanged += new System.EventHandler(this.activationCodeText_EditValueChanged);
            // 
            // activationCodeInstructions
            // 
            this.activationCodeInstructions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.activationCodeInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.activationCodeInstructions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.activationCodeInstructions.Location = new System.Drawing.Point(5, 5);
            this.activationCodeInstructions.Name = "activationCodeInstructions";
            this.activationCodeInstructions.Size = new System.Drawing.Size(642, 46);
            this.activationCodeInstructions.StyleController = this.activationCodeLayoutControl;
            this.activationCodeInstructions.TabIndex = 4;
            this.activationCodeInstructions.Text = "[[EnterActivationCodeUserControl.ActivationCodeInstructions]]Enter your activatio" +
    "n code to allow MU STING Plus.SLD to communicate with DorsaVo";
            // 
            // userNameCheckEdit
            // 
            this.userNameCheckEdit.Location = new System.Drawing.Point(5, 61);
            this.userNameCheckEdit.Name = "userNameCheckEdit";
            this.userNameCheckEdit.Properties.Caption = "[[EnterActivationCodeUserControl.UsingABorrowedSeatLabel]]Using a Borrowed seat";
            this.userNameCheckEdit.Size = new System.Drawing.Size(642, 18);
            this.userNameCheckEdit.StyleController = this.activationCodeLayoutControl;
            this.userNameCheckEdit.TabIndex = 6;
            this.userNameCheckEdit.Click += new System.EventHandler(this.userNameCheckEdit_CheckedChanged);
            // 
            // activationCodeRootLayoutGroup
            // 
            this.activationCodeRootLayoutGroup.AppearanceGroup.BackColor = System.Drawing.Color.Transparent;
            this.activationCodeRootLayoutGroup.AppearanceGroup.BackColor2 = System.Drawing.Color.Transparent;
            this.activationCodeRootLayoutGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.activationCodeRootLayoutGroup.AppearanceGroup.Options.UseBackColor = true;
            this.activationCodeRootLayoutGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.activationCodeRootLayoutGroup.CustomizationFormText = "activationCodeRootLayoutGroup";
            this.activationCodeRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.activationCodeRootLayoutGroup.GroupBordersVisible = false;
            this.activationCodeRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.activationCodeInstructionsLayoutItem,
            this.activationCodeLayoutItem,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.userNameControlItem});
            this.activationCodeRootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.activationCodeRootLayoutGroup.Name = "activationCodeRootLayoutGroup";
            this.activationCodeRootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.activationCodeRootLayoutGroup.Size = new System.Drawing.Size(652, 404);
            this.activationCodeRootLayoutGroup.Text = "activationCodeRootLayoutGroup";
            this.activationCodeRootLayoutGroup.TextVisible = false;
            // 
            // activationCodeInstructionsLayoutItem
            // 
            this.activationCodeInstructionsLayoutItem.Control = this.activationCodeInstructions;
            this.activationCodeInstructionsLayoutItem.CustomizationFormText = "activationCodeInstructionsLayoutItem";
            this.activationCodeInstructionsLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.activationCodeInstructionsLayoutItem.MaxSize = new System.Drawing.Size(0, 56);
            this.activationCodeInstructionsLayoutItem.MinSize = new System.Drawing.Size(14, 56);
            this.activationCodeInstructionsLayoutItem.Name = "activationCodeInstructionsLayoutItem";
            this.activationCodeInstructionsLayoutItem.Size = new System.Drawing.Size(652, 56);
            this.activationCodeInstructionsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.activationCodeInstructionsLayoutItem.Text = "activationCodeInstructionsLayoutItem";
            this.activationCodeInstructionsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.activationCodeInstructionsLayoutItem.TextToControlDistance = 0;
            this.activationCodeInstructionsLayoutItem.TextVisible = false;
            // 
            // activationCodeLayoutItem
            // 
            this.activationCodeLayoutItem.Control = this.activationCodeText;
            this.activationCodeLayoutItem.CustomizationFormText = "activationCodeLayoutItem";
            this.activationCodeLayoutItem.Location = new System.Drawing.Point(0, 84);
            this.activationCodeLayoutItem.Name = "activationCodeLayoutItem";
            this.activationCodeLayoutItem.Size = new System.Drawing.Size(652, 30);
            this.activationCodeLayoutItem.Text = "Activation Code*";
            this.activationCodeLayoutItem.TextSize = new System.Drawing.Size(127, 13);
            this.activationCodeLayoutItem.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.userNameCheckEdit;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(652, 28);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 144);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(652, 260);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // userNameControlItem
            // 
            this.userNameControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.userNameControlItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.userNameControlItem.Control = this.userNameTextEdit;
            this.userNameControlItem.CustomizationFormText = "userNameControlItem";
            this.userNameControlItem.Location = new System.Drawing.Point(0, 114);
            this.userNameControlItem.Name = "userNameControlItem";
            this.userNameControlItem.Size = new System.Drawing.Size(652, 30);
            this.userNameControlItem.Text = "userNameControlItem";
            this.userNameControlItem.TextSize = new System.Drawing.Size(127, 13);
            this.userNameControlItem.TextToControlDistance = 5;
            // 
            // EnterActivationCodeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.activationCodeLayoutControl);
            this.Name = "EnterActivationCodeUserControl";
            this.Size = new System.Drawing.Size(652, 404);
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeLayoutControl)).EndInit();
            this.activationCodeLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeInstructionsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl activationCodeLayoutControl;
        private DevExpress.XtraEditors.TextEdit userNameTextEdit;
        private DevExpress.XtraEditors.TextEdit activationCodeText;
        private DevExpress.XtraEditors.LabelControl activationCodeInstructions;
        private DevExpress.XtraEditors.CheckEdit userNameCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup activationCodeRootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem activationCodeInstructionsLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem activationCodeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem userNameControlItem;
    }
}
