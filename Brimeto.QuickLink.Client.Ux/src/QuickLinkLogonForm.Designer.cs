namespace Brimeto.QuickLink.Client.Ux
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DorsaVo.Common.Ux;

    public partial class QuickLinkLogonForm
    {
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootLayoutGroup;
        private LabelControl instructionText;
        private LayoutControlItem instructionTextLayoutItem;
        private EmptySpaceItem buttonEmptySpace;
        private EmptySpaceItem emptySpace;
        private SimpleButton cancelButton;
        private LayoutControlItem layoutControlItem1;
        private SimpleButton okButton;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlGroup instructionsLayoutGroup;
        private LoginUserControl loginUserControl;
        private LayoutControlItem loginUserControlLayoutControlItem;
        private SimpleButton ShowHideHubInfoButton;
        private EmptySpaceItem ShowHideButtonEmptySpaceItem;
        private LayoutControlItem showHubInfoLayoutControlItem;
        private LabelControl hubStatusLabel;
        private LayoutControlItem hubStatusLayoutItem;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlGroup layoutControlGroup1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.hubStatusLabel = new DevExpress.XtraEditors.LabelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.instructionText = new DevExpress.XtraEditors.LabelControl();
            this.ShowHideHubInfoButton = new DevExpress.XtraEditors.SimpleButton();
            this.loginUserControl = new DorsaVo.Common.Ux.LoginUserControl();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.buttonEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.instructionsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.instructionTextLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginUserControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ShowHideButtonEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.showHubInfoLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.hubStatusLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionTextLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginUserControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowHideButtonEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showHubInfoLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hubStatusLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.hubStatusLabel);
            this.layoutControl.Controls.Add(this.okButton);
            this.layoutControl.Controls.Add(this.cancelButton);
            this.layoutControl.Controls.Add(this.instructionText);
            this.layoutControl.Controls.Add(this.ShowHideHubInfoButton);
            this.layoutControl.Controls.Add(this.loginUserControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2457, 207, 250, 350);
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(584, 435);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "QpXtraLayoutControl1";
            // 
            // hubStatusLabel
            // 
            this.hubStatusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.hubStatusLabel.Location = new System.Drawing.Point(12, 113);
            this.hubStatusLabel.Name = "hubStatusLabel";
            this.hubStatusLabel.Size = new System.Drawing.Size(478, 13);
            this.hubStatusLabel.StyleController = this.layoutControl;
            this.hubStatusLabel.TabIndex = 9;
            this.hubStatusLabel.Text = "labelControl1";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(255, 398);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(176, 22);
            this.okButton.StyleController = this.layoutControl;
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(435, 398);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(137, 22);
            this.cancelButton.StyleController = this.layoutControl;
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "&Cancel";
            // 
            // instructionText
            // 
            this.instructionText.AllowHtmlString = true;
            this.instructionText.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.instructionText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.instructionText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.instructionText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.instructionText.Location = new System.Drawing.Point(24, 162);
            this.instructionText.Name = "instructionText";
            this.instructionText.Size = new System.Drawing.Size(536, 202);
            this.instructionText.StyleController = this.layoutControl;
            this.instructionText.TabIndex = 4;
            this.instructionText.Text = "labelControl1";           
            // 
            // ShowHideHubInfoButton
            // 
            this.ShowHideHubInfoButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.ShowHideHubInfoButton.Location = new System.Drawing.Point(540, 99);
            this.ShowHideHubInfoButton.MinimumSize = new System.Drawing.Size(24, 24);
            this.ShowHideHubInfoButton.Name = "ShowHideHubInfoButton";
            this.ShowHideHubInfoButton.Size = new System.Drawing.Size(34, 24);
            this.ShowHideHubInfoButton.StyleController = this.layoutControl;
            this.ShowHideHubInfoButton.TabIndex = 8;
            this.ShowHideHubInfoButton.Tag = "Hide";
            this.ShowHideHubInfoButton.Click += new System.EventHandler(this.ShowHideHubInfoButton_Click);
            // 
            // loginUserControl
            // 
            this.loginUserControl.Location = new System.Drawing.Point(12, 12);
            this.loginUserControl.MaximumSize = new System.Drawing.Size(0, 80);
            this.loginUserControl.MinimumSize = new System.Drawing.Size(0, 80);
            this.loginUserControl.Name = "loginUserControl";
            this.loginUserControl.ShouldCreateDefaultDatabaseConnection = true;
            this.loginUserControl.Size = new System.Drawing.Size(560, 80);
            this.loginUserControl.Splash = null;
            this.loginUserControl.TabIndex = 7;
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.buttonEmptySpace,
            this.emptySpace,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.instructionsLayoutGroup,
            this.loginUserControlLayoutControlItem,
            this.layoutControlGroup1});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.rootLayoutGroup.Size = new System.Drawing.Size(584, 435);
            this.rootLayoutGroup.Text = "rootLayoutGroup";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // buttonEmptySpace
            // 
            this.buttonEmptySpace.AllowHotTrack = false;
            this.buttonEmptySpace.CustomizationFormText = "buttonEmptySpace";
            this.buttonEmptySpace.Location = new System.Drawing.Point(0, 386);
            this.buttonEmptySpace.Name = "buttonEmptySpace";
            this.buttonEmptySpace.Size = new System.Drawing.Size(243, 29);
            this.buttonEmptySpace.Text = "buttonEmptySpace";
            this.buttonEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpace
            // 
            this.emptySpace.AllowHotTrack = false;
            this.emptySpace.CustomizationFormText = "emptySpace";
            this.emptySpace.Location = new System.Drawing.Point(0, 368);
            this.emptySpace.MaxSize = new System.Drawing.Size(0, 18);
            this.emptySpace.MinSize = new System.Drawing.Size(1, 18);
            this.emptySpace.Name = "emptySpace";
            this.emptySpace.Size = new System.Drawing.Size(564, 18);
            this.emptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpace.Text = "emptySpace";
            this.emptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.cancelButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(423, 386);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(141, 29);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.okButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(243, 386);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(180, 29);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // instructionsLayoutGroup
            // 
            this.instructionsLayoutGroup.CustomizationFormText = "instructionsLayoutGroup";
            this.instructionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.instructionTextLayoutItem});
            this.instructionsLayoutGroup.Location = new System.Drawing.Point(0, 118);
            this.instructionsLayoutGroup.Name = "instructionsLayoutGroup";                        
            this.instructionsLayoutGroup.Size = new System.Drawing.Size(564, 250);
            this.instructionsLayoutGroup.Text = "instructionsLayoutGroup";
            // 
            // instructionTextLayoutItem
            // 
            this.instructionTextLayoutItem.Control = this.instructionText;
            this.instructionTextLayoutItem.CustomizationFormText = "instructionTextLayoutItem";
            this.instructionTextLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.instructionTextLayoutItem.MaxSize = new System.Drawing.Size(0, 206);
            this.instructionTextLayoutItem.MinSize = new System.Drawing.Size(14, 206);
            this.instructionTextLayoutItem.Name = "instructionTextLayoutItem";
            this.instructionTextLayoutItem.Size = new System.Drawing.Size(540, 206);
            this.instructionTextLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.instructionTextLayoutItem.Text = "instructionTextLayoutItem";
            this.instructionTextLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.instructionTextLayoutItem.TextToControlDistance = 0;
            this.instructionTextLayoutItem.TextVisible = false;
            // 
            // loginUserControlLayoutControlItem
            // 
            this.loginUserControlLayoutControlItem.Control = this.loginUserControl;
            this.loginUserControlLayoutControlItem.CustomizationFormText = "loginUserControlLayoutControlItem";
            this.loginUserControlLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.loginUserControlLayoutControlItem.MaxSize = new System.Drawing.Size(0, 84);
            this.loginUserControlLayoutControlItem.MinSize = new System.Drawing.Size(24, 84);
            this.loginUserControlLayoutControlItem.Name = "loginUserControlLayoutControlItem";
            this.loginUserControlLayoutControlItem.Size = new System.Drawing.Size(564, 84);
            this.loginUserControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginUserControlLayoutControlItem.Text = "loginUserControlLayoutControlItem";
            this.loginUserControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginUserControlLayoutControlItem.TextToControlDistance = 0;
            this.loginUserControlLayoutControlItem.TextVisible = false;
            this.loginUserControlLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ShowHideButtonEmptySpaceItem
            // 
            this.ShowHideButtonEmptySpaceItem.AllowHotTrack = false;
            this.ShowHideButtonEmptySpaceItem.CustomizationFormText = "emptySpaceItem1";
            this.ShowHideButtonEmptySpaceItem.Location = new System.Drawing.Point(482, 0);
            this.ShowHideButtonEmptySpaceItem.MaxSize = new System.Drawing.Size(0, 34);
            this.ShowHideButtonEmptySpaceItem.MinSize = new System.Drawing.Size(1, 34);
            this.ShowHideButtonEmptySpaceItem.Name = "ShowHideButtonEmptySpaceItem";
            this.ShowHideButtonEmptySpaceItem.Size = new System.Drawing.Size(48, 34);
            this.ShowHideButtonEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ShowHideButtonEmptySpaceItem.Text = "ShowHideButtonEmptySpaceItem";
            this.ShowHideButtonEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            this.ShowHideButtonEmptySpaceItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // showHubInfoLayoutControlItem
            // 
            this.showHubInfoLayoutControlItem.Control = this.ShowHideHubInfoButton;
            this.showHubInfoLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.showHubInfoLayoutControlItem.CustomizationFormText = "showHubInfoLayoutControlItem";
            this.showHubInfoLayoutControlItem.Location = new System.Drawing.Point(530, 0);
            this.showHubInfoLayoutControlItem.MaxSize = new System.Drawing.Size(34, 34);
            this.showHubInfoLayoutControlItem.MinSize = new System.Drawing.Size(34, 34);
            this.showHubInfoLayoutControlItem.Name = "showHubInfoLayoutControlItem";
            this.showHubInfoLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 5);
            this.showHubInfoLayoutControlItem.Size = new System.Drawing.Size(34, 34);
            this.showHubInfoLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.showHubInfoLayoutControlItem.Text = "showHubInfoLayoutControlItem";
            this.showHubInfoLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.showHubInfoLayoutControlItem.TextToControlDistance = 0;
            this.showHubInfoLayoutControlItem.TextVisible = false;
            this.showHubInfoLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // hubStatusLayoutItem
            // 
            this.hubStatusLayoutItem.Control = this.hubStatusLabel;
            this.hubStatusLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.hubStatusLayoutItem.CustomizationFormText = "hubStatusLayoutItem";
            this.hubStatusLayoutItem.Location = new System.Drawing.Point(0, 17);
            this.hubStatusLayoutItem.MaxSize = new System.Drawing.Size(0, 17);
            this.hubStatusLayoutItem.MinSize = new System.Drawing.Size(14, 17);
            this.hubStatusLayoutItem.Name = "hubStatusLayoutItem";            
            this.hubStatusLayoutItem.Size = new System.Drawing.Size(482, 17);
            this.hubStatusLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.hubStatusLayoutItem.Text = "hubStatusLayoutItem";
            this.hubStatusLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.hubStatusLayoutItem.TextToControlDistance = 0;
            this.hubStatusLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(482, 17);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.hubStatusLayoutItem,
            this.emptySpaceItem1,
            this.ShowHideButtonEmptySpaceItem,
            this.showHubInfoLayoutControlItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 84);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(564, 34);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            // 
            // QuickLinkLogonForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(584, 435);
            this.Controls.Add(this.layoutControl);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 700);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 250);
            this.Name = "QuickLinkLogonForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Sign in";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickLinkLogonForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuickLinkLogonForm_FormClosed);
            this.Load += new System.EventHandler(this.QuickLinkLogonForm_Load);
            this.Shown += new System.EventHandler(this.QuickLinkLogonForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionTextLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginUserControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowHideButtonEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showHubInfoLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hubStatusLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
