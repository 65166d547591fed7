namespace DorsaVo.Common.Ux {
    partial class LoginForm {
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.loginControlLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.applicationLogo = new System.Windows.Forms.PictureBox();
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
			this.loginOkButton = new DevExpress.XtraEditors.SimpleButton();
			this.loginCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.loginUserControl = new LoginUserControl();
			this.rootLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.LoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonsEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
			this.cancelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.okLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.versionLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.applicationLogoLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.loginControlLayoutControl)).BeginInit();
            this.loginControlLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applicationLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LoginLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsEmptySpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationLogoLayoutItem)).BeginInit();
			this.SuspendLayout();
			// 
			// loginControlLayoutControl
			// 
			this.loginControlLayoutControl.Controls.Add(this.applicationLogo);
            this.loginControlLayoutControl.Controls.Add(this.versionLabel);
			this.loginControlLayoutControl.Controls.Add(this.loginOkButton);
			this.loginControlLayoutControl.Controls.Add(this.loginCancelButton);
			this.loginControlLayoutControl.Controls.Add(this.loginUserControl);
			this.loginControlLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginControlLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.loginControlLayoutControl.Name = "loginControlLayoutControl";
			this.loginControlLayoutControl.Root = this.rootLayoutControlGroup;
            this.loginControlLayoutControl.Size = new System.Drawing.Size(406, 292);
			this.loginControlLayoutControl.TabIndex = 1;
			this.loginControlLayoutControl.Text = "layoutControl1";
			// 
            // applicationLogo
            // 
            this.applicationLogo.Location = new System.Drawing.Point(2, 2);
            this.applicationLogo.Name = "applicationLogo";
            this.applicationLogo.Size = new System.Drawing.Size(402, 122);
            this.applicationLogo.TabIndex = 8;
            this.applicationLogo.TabStop = false;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(2, 268);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(35, 13);
            this.versionLabel.StyleController = this.loginControlLayoutControl;
            this.versionLabel.TabIndex = 7;
            this.versionLabel.Text = "labelControl1";
            // 
			// loginOkButton
			// 
			this.loginOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.loginOkButton.Location = new System.Drawing.Point(213, 268);
			this.loginOkButton.Name = "loginOkButton";
			this.loginOkButton.Size = new System.Drawing.Size(98, 22);
			this.loginOkButton.StyleController = this.loginControlLayoutControl;
			this.loginOkButton.TabIndex = 6;
			this.loginOkButton.Text = "OK";
			// 
			// loginCancelButton
			// 
			this.loginCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.loginCancelButton.Location = new System.Drawing.Point(315, 268);
			this.loginCancelButton.Name = "loginCancelButton";
			this.loginCancelButton.Size = new System.Drawing.Size(89, 22);
			this.loginCancelButton.StyleController = this.loginControlLayoutControl;
			this.loginCancelButton.TabIndex = 5;
			this.loginCancelButton.Text = "Cancel";
			// 
			// loginUserControl
			// 
			this.loginUserControl.Location = new System.Drawing.Point(2, 128);
			this.loginUserControl.Name = "loginUserControl";
			this.loginUserControl.ShouldCreateDefaultDatabaseConnection = true;
			this.loginUserControl.Size = new System.Drawing.Size(402, 136);
			this.loginUserControl.Splash = null;
			this.loginUserControl.TabIndex = 4;
			// 
			// rootLayoutControlGroup
			// 
			this.rootLayoutControlGroup.CustomizationFormText = "rootLayoutControlGroup";
			this.rootLayoutControlGroup.GroupBordersVisible = false;
            this.rootLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LoginLayoutControlItem,
            this.buttonsEmptySpace,
            this.cancelLayoutControlItem,
            this.okLayoutControlItem,
            this.versionLayoutItem,
            this.applicationLogoLayoutItem});
			this.rootLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.rootLayoutControlGroup.Name = "Root";
            this.rootLayoutControlGroup.Size = new System.Drawing.Size(406, 292);
			this.rootLayoutControlGroup.Text = "Root";
			this.rootLayoutControlGroup.TextVisible = false;
			// 
			// LoginLayoutControlItem
			// 
			this.LoginLayoutControlItem.Control = this.loginUserControl;
			this.LoginLayoutControlItem.CustomizationFormText = "LoginLayoutControlItem";
			this.LoginLayoutControlItem.Location = new System.Drawing.Point(0, 126);
            this.LoginLayoutControlItem.Name = "LoginLayoutControlItem";
            this.LoginLayoutControlItem.Size = new System.Drawing.Size(406, 140);
			this.LoginLayoutControlItem.Text = "LoginLayoutControlItem";
			this.LoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.LoginLayoutControlItem.TextToControlDistance = 0;
			this.LoginLayoutControlItem.TextVisible = false;
			// 
            // buttonsEmptySpace
            // 
            this.buttonsEmptySpace.AllowHotTrack = false;
            this.buttonsEmptySpace.CustomizationFormText = "emptySpaceItem1";
            this.buttonsEmptySpace.Location = new System.Drawing.Point(39, 266);
            this.buttonsEmptySpace.Name = "buttonsEmptySpace";
            this.buttonsEmptySpace.Size = new System.Drawing.Size(172, 26);
            this.buttonsEmptySpace.Text = "buttonsEmptySpace";
            this.buttonsEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            //
			// cancelLayoutControlItem
			// 
			this.cancelLayoutControlItem.Control = this.loginCancelButton;
			this.cancelLayoutControlItem.CustomizationFormText = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Location = new System.Drawing.Point(313, 266);
			this.cancelLayoutControlItem.Name = "cancelLayoutControlItem";
			this.cancelLayoutControlItem.Size = new System.Drawing.Size(93, 26);
			this.cancelLayoutControlItem.Text = "cancelLayoutControlItem";
			this.cancelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.cancelLayoutControlItem.TextToControlDistance = 0;
			this.cancelLayoutControlItem.TextVisible = false;
			// 
			// okLayoutControlItem
			// 
			this.okLayoutControlItem.Control = this.loginOkButton;
			this.okLayoutControlItem.CustomizationFormText = "okLayoutControlItem";
            this.okLayoutControlItem.Location = new System.Drawing.Point(211, 266);
			this.okLayoutControlItem.Name = "okLayoutControlItem";
			this.okLayoutControlItem.Size = new System.Drawing.Size(102, 26);
			this.okLayoutControlItem.Text = "okLayoutControlItem";
			this.okLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.okLayoutControlItem.TextToControlDistance = 0;
			this.okLayoutControlItem.TextVisible = false;
            // 
            // versionLayoutItem
            // 
            this.versionLayoutItem.Control = this.versionLabel;
            this.versionLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.versionLayoutItem.CustomizationFormText = "versionLayoutItem";
            this.versionLayoutItem.Location = new System.Drawing.Point(0, 266);
            this.versionLayoutItem.Name = "versionLayoutItem";
            this.versionLayoutItem.Size = new System.Drawing.Size(39, 26);
            this.versionLayoutItem.Text = "versionLayoutItem";
            this.versionLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.versionLayoutItem.TextToControlDistance = 0;
            this.versionLayoutItem.TextVisible = false;
            // 
            // applicationLogoLayoutItem
            // 
            this.applicationLogoLayoutItem.Control = this.applicationLogo;
            this.applicationLogoLayoutItem.CustomizationFormText = "applicationLogoLayoutItem";
            this.applicationLogoLayoutItem.FillControlToClientArea = false;
            this.applicationLogoLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.applicationLogoLayoutItem.MinSize = new System.Drawing.Size(406, 126);
            this.applicationLogoLayoutItem.Name = "applicationLogoLayoutItem";
            this.applicationLogoLayoutItem.Size = new System.Drawing.Size(406, 126);
            this.applicationLogoLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.applicationLogoLayoutItem.Text = "applicationLogoLayoutItem";
            this.applicationLogoLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.applicationLogoLayoutItem.TextToControlDistance = 0;
            this.applicationLogoLayoutItem.TextVisible = false;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.loginOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.loginCancelButton;
            this.ClientSize = new System.Drawing.Size(406, 292);
            this.Controls.Add(this.loginControlLayoutControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(422, 330);
            this.Name = "LoginForm";
            this.Text = "{0} Login";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoginForm_FormClosed);
			this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LoginForm_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.loginControlLayoutControl)).EndInit();
			this.loginControlLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.applicationLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LoginLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationLogoLayoutItem)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutControlGroup;
        private DevExpress.XtraEditors.SimpleButton loginCancelButton;
        private DevExpress.XtraLayout.LayoutControl loginControlLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem LoginLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton loginOkButton;
        private DevExpress.XtraLayout.LayoutControlItem okLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl versionLabel;
        private DevExpress.XtraLayout.LayoutControlItem versionLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem buttonsEmptySpace;
        private System.Windows.Forms.PictureBox applicationLogo;
        private DevExpress.XtraLayout.LayoutControlItem applicationLogoLayoutItem;
        protected LoginUserControl loginUserControl;
    }
}
