namespace DorsaVo.Common.Ux
{
    partial class HelpAboutUserControl
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpAboutUserControl));
            this.imagePanel = new System.Windows.Forms.Panel();
            this.webSiteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.registrationGroupBox = new System.Windows.Forms.GroupBox();
            this.customerNameLabel = new System.Windows.Forms.Label();
            this.accountNumberLabel = new System.Windows.Forms.Label();
            this.versionHintPanel = new System.Windows.Forms.Panel();
            this.viewAgreementsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.warningLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.fullVersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.imagePanel.SuspendLayout();
            this.registrationGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imagePanel
            // 
            this.imagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imagePanel.Controls.Add(this.fullVersionLabel);
            this.imagePanel.Controls.Add(this.webSiteLinkLabel);
            this.imagePanel.Controls.Add(this.registrationGroupBox);
            this.imagePanel.Controls.Add(this.versionHintPanel);
            this.imagePanel.Controls.Add(this.viewAgreementsLinkLabel);
            this.imagePanel.Controls.Add(this.panel2);
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Location = new System.Drawing.Point(0, 0);
            this.imagePanel.MaximumSize = new System.Drawing.Size(775, 524);
            this.imagePanel.MinimumSize = new System.Drawing.Size(775, 524);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(775, 524);
            this.imagePanel.TabIndex = 5;
            // 
            // webSiteLinkLabel
            // 
            this.webSiteLinkLabel.AutoSize = true;
            this.webSiteLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.webSiteLinkLabel.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.webSiteLinkLabel.Location = new System.Drawing.Point(338, 453);
            this.webSiteLinkLabel.Name = "webSiteLinkLabel";
            this.webSiteLinkLabel.Size = new System.Drawing.Size(127, 15);
            this.webSiteLinkLabel.TabIndex = 8;
            this.webSiteLinkLabel.TabStop = true;
            this.webSiteLinkLabel.Text = "Visit our web site";
            this.webSiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webSiteLinkLabel_LinkClicked);
            // 
            // registrationGroupBox
            // 
            this.registrationGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.registrationGroupBox.Controls.Add(this.customerNameLabel);
            this.registrationGroupBox.Controls.Add(this.accountNumberLabel);
            this.registrationGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.registrationGroupBox.ForeColor = System.Drawing.Color.Black;
            this.registrationGroupBox.Location = new System.Drawing.Point(337, 242);
            this.registrationGroupBox.Name = "registrationGroupBox";
            this.registrationGroupBox.Size = new System.Drawing.Size(389, 71);
            this.registrationGroupBox.TabIndex = 0;
            this.registrationGroupBox.TabStop = false;
            this.registrationGroupBox.Text = "Registration";
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.AutoSize = true;
            this.customerNameLabel.Location = new System.Drawing.Point(15, 43);
            this.customerNameLabel.Name = "customerNameLabel";
            this.customerNameLabel.Size = new System.Drawing.Size(189, 15);
            this.customerNameLabel.TabIndex = 1;
            this.customerNameLabel.Text = "Customer name:";
            // 
            // accountNumberLabel
            // 
            this.accountNumberLabel.AutoSize = true;
            this.accountNumberLabel.Location = new System.Drawing.Point(15, 22);
            this.accountNumberLabel.Name = "accountNumberLabel";
            this.accountNumberLabel.Size = new System.Drawing.Size(188, 15);
            this.accountNumberLabel.TabIndex = 0;
            this.accountNumberLabel.Text = "Account number:";
            // 
            // versionHintPanel
            // 
            this.versionHintPanel.BackColor = System.Drawing.Color.Transparent;
            this.versionHintPanel.Location = new System.Drawing.Point(24, 261);
            this.versionHintPanel.Name = "versionHintPanel";
            this.versionHintPanel.Size = new System.Drawing.Size(281, 25);
            this.versionHintPanel.TabIndex = 7;
            // 
            // viewAgreementsLinkLabel
            // 
            this.viewAgreementsLinkLabel.AutoSize = true;
            this.viewAgreementsLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.viewAgreementsLinkLabel.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.viewAgreementsLinkLabel.Location = new System.Drawing.Point(338, 340);
            this.viewAgreementsLinkLabel.Name = "viewAgreementsLinkLabel";
            this.viewAgreementsLinkLabel.Size = new System.Drawing.Size(169, 15);
            this.viewAgreementsLinkLabel.TabIndex = 5;
            this.viewAgreementsLinkLabel.TabStop = true;
            this.viewAgreementsLinkLabel.Text = "View license agreements";
            this.viewAgreementsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewAgreementsLinkLabel_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.warningLabel);
            this.panel2.Location = new System.Drawing.Point(337, 361);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(358, 83);
            this.panel2.TabIndex = 0;
            // 
            // warningLabel
            // 
            this.warningLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.warningLabel.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.warningLabel.Location = new System.Drawing.Point(0, 0);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(358, 83);
            this.warningLabel.TabIndex = 0;
            this.warningLabel.Text = resources.GetString("warningLabel.Text");
            // 
            // fullVersionLabel
            // 
            this.fullVersionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.fullVersionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.fullVersionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fullVersionLabel.Location = new System.Drawing.Point(533, 315);
            this.fullVersionLabel.Name = "fullVersionLabel";
            this.fullVersionLabel.Size = new System.Drawing.Size(193, 13);
            this.fullVersionLabel.TabIndex = 9;
            this.fullVersionLabel.Text = "Version";
            // 
            // HelpAboutUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.imagePanel);
            this.MaximumSize = new System.Drawing.Size(775, 524);
            this.MinimumSize = new System.Drawing.Size(775, 524);
            this.Name = "HelpAboutUserControl";
            this.Size = new System.Drawing.Size(775, 524);
            this.imagePanel.ResumeLayout(false);
            this.imagePanel.PerformLayout();
            this.registrationGroupBox.ResumeLayout(false);
            this.registrationGroupBox.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel imagePanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.LinkLabel viewAgreementsLinkLabel;
        private System.Windows.Forms.Panel versionHintPanel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox registrationGroupBox;
        private System.Windows.Forms.LinkLabel webSiteLinkLabel;
        private System.Windows.Forms.Label accountNumberLabel;
        private System.Windows.Forms.Label customerNameLabel;
        private DevExpress.XtraEditors.LabelControl fullVersionLabel;
    }
}
