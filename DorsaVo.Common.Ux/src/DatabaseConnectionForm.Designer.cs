namespace DorsaVo.Common.Ux
{
    partial class DatabaseConnectionForm
    {
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayoutControlItem;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton loginCancelButton;
        private DevExpress.XtraEditors.SimpleButton loginOkButton;
        private DevExpress.XtraLayout.LayoutControlItem loginOkLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem sqlDatabaseLoginLlayoutControlItem;
        private DatabaseConnectionUserControl databaseConnectionUserControl;
        private DevExpress.XtraEditors.PanelControl headerPanel;
        private DatabaseConnectionHeaderUserControl databaseConnectionHeaderUserControl;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            loginOkButton = new DevExpress.XtraEditors.SimpleButton();
            loginCancelButton = new DevExpress.XtraEditors.SimpleButton();
            databaseConnectionUserControl = new DatabaseConnectionUserControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            sqlDatabaseLoginLlayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            cancelButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            loginOkLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            headerPanel = new DevExpress.XtraEditors.PanelControl();
            databaseConnectionHeaderUserControl = new DatabaseConnectionHeaderUserControl();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sqlDatabaseLoginLlayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cancelButtonLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)loginOkLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)headerPanel).BeginInit();
            headerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomizationMenu = false;
            layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            layoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            layoutControl.Controls.Add(loginOkButton);
            layoutControl.Controls.Add(loginCancelButton);
            layoutControl.Controls.Add(databaseConnectionUserControl);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 64);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup1;
            layoutControl.Size = new System.Drawing.Size(384, 350);
            layoutControl.TabIndex = 1;
            layoutControl.Text = "layoutControl1";
            // 
            // loginOkButton
            // 
            loginOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            loginOkButton.Location = new System.Drawing.Point(170, 323);
            loginOkButton.Name = "loginOkButton";
            loginOkButton.Size = new System.Drawing.Size(105, 22);
            loginOkButton.StyleController = layoutControl;
            loginOkButton.TabIndex = 1;
            loginOkButton.Text = "OK";
            // 
            // loginCancelButton
            // 
            loginCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            loginCancelButton.Location = new System.Drawing.Point(285, 323);
            loginCancelButton.Name = "loginCancelButton";
            loginCancelButton.Size = new System.Drawing.Size(94, 22);
            loginCancelButton.StyleController = layoutControl;
            loginCancelButton.TabIndex = 2;
            loginCancelButton.Text = "Cancel";
            // 
            // databaseConnectionUserControl
            // 
            databaseConnectionUserControl.HideRememberPassword = false;
            databaseConnectionUserControl.Location = new System.Drawing.Point(5, 5);
            databaseConnectionUserControl.Name = "databaseConnectionUserControl";
            databaseConnectionUserControl.ShowAliasName = true;
            databaseConnectionUserControl.ShowMarqueeBar = true;
            databaseConnectionUserControl.Size = new System.Drawing.Size(374, 308);
            databaseConnectionUserControl.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { emptySpaceItem1, sqlDatabaseLoginLlayoutControlItem, cancelButtonLayoutControlItem, loginOkLayoutControlItem });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(384, 350);
            layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "layoutControlItem3";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 318);
            emptySpaceItem1.Name = "layoutControlItem3";
            emptySpaceItem1.Size = new System.Drawing.Size(165, 32);
            emptySpaceItem1.Text = "layoutControlItem3";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sqlDatabaseLoginLlayoutControlItem
            // 
            sqlDatabaseLoginLlayoutControlItem.Control = databaseConnectionUserControl;
            sqlDatabaseLoginLlayoutControlItem.CustomizationFormText = "sqlDatabaseLoginLlayoutControlItem";
            sqlDatabaseLoginLlayoutControlItem.Location = new System.Drawing.Point(0, 0);
            sqlDatabaseLoginLlayoutControlItem.Name = "sqlDatabaseLoginLlayoutControlItem";
            sqlDatabaseLoginLlayoutControlItem.Size = new System.Drawing.Size(384, 318);
            sqlDatabaseLoginLlayoutControlItem.Text = "sqlDatabaseLoginLlayoutControlItem";
            sqlDatabaseLoginLlayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            sqlDatabaseLoginLlayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            sqlDatabaseLoginLlayoutControlItem.TextToControlDistance = 0;
            sqlDatabaseLoginLlayoutControlItem.TextVisible = false;
            // 
            // cancelButtonLayoutControlItem
            // 
            cancelButtonLayoutControlItem.Control = loginCancelButton;
            cancelButtonLayoutControlItem.CustomizationFormText = "Cancel";
            cancelButtonLayoutControlItem.Location = new System.Drawing.Point(280, 318);
            cancelButtonLayoutControlItem.Name = "cancelButtonLayoutControlItem";
            cancelButtonLayoutControlItem.Size = new System.Drawing.Size(104, 32);
            cancelButtonLayoutControlItem.Text = "Cancel";
            cancelButtonLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            cancelButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            cancelButtonLayoutControlItem.TextToControlDistance = 0;
            cancelButtonLayoutControlItem.TextVisible = false;
            // 
            // loginOkLayoutControlItem
            // 
            loginOkLayoutControlItem.Control = loginOkButton;
            loginOkLayoutControlItem.CustomizationFormText = "OK";
            loginOkLayoutControlItem.Location = new System.Drawing.Point(165, 318);
            loginOkLayoutControlItem.Name = "loginOkLayoutControlItem";
            loginOkLayoutControlItem.Size = new System.Drawing.Size(115, 32);
            loginOkLayoutControlItem.Text = "OK";
            loginOkLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            loginOkLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            loginOkLayoutControlItem.TextToControlDistance = 0;
            loginOkLayoutControlItem.TextVisible = false;
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(databaseConnectionHeaderUserControl);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            headerPanel.Location = new System.Drawing.Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new System.Drawing.Size(384, 64);
            headerPanel.TabIndex = 0;
            // 
            // databaseConnectionHeaderUserControl
            // 
            databaseConnectionHeaderUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            databaseConnectionHeaderUserControl.Location = new System.Drawing.Point(0, 0);
            databaseConnectionHeaderUserControl.MaximumSize = new System.Drawing.Size(0, 64);
            databaseConnectionHeaderUserControl.Name = "databaseConnectionHeaderUserControl";
            databaseConnectionHeaderUserControl.Size = new System.Drawing.Size(384, 64);
            databaseConnectionHeaderUserControl.TabIndex = 0;
            // 
            // DatabaseConnectionForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            ClientSize = new System.Drawing.Size(384, 414);
            Controls.Add(layoutControl);
            Controls.Add(headerPanel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(400, 450);
            Name = "DatabaseConnectionForm";
            ShowInTaskbar = false;
            Text = "Connection Configuration";
            Load += SQLDatabaseLoginForm_Load;
            Shown += DatabaseConnectionForm_Shown;
            FormClosed += DatabaseConnectionForm_FormClosed;
            FormClosing += SQLDatabaseLoginForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)sqlDatabaseLoginLlayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)cancelButtonLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)loginOkLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)headerPanel).EndInit();
            headerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
