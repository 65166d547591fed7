namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class ReturningAllSeatsWarningUserControl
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
            DorsaVo.Common.Interface.EventBroker.Unregister(this);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.deleteLicenseWarningPanel = new DevExpress.XtraEditors.PanelControl();
            this.deleteLicenseWarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.deleteLicenseWarningImage = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteLicenseWarningPanel)).BeginInit();
            this.deleteLicenseWarningPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deleteLicenseWarningImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // deleteLicenseWarningPanel
            // 
            this.deleteLicenseWarningPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.deleteLicenseWarningPanel.Appearance.Options.UseBackColor = true;
            this.deleteLicenseWarningPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.deleteLicenseWarningPanel.Controls.Add(this.deleteLicenseWarningLabel);
            this.deleteLicenseWarningPanel.Controls.Add(this.deleteLicenseWarningImage);
            this.deleteLicenseWarningPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.deleteLicenseWarningPanel.Location = new System.Drawing.Point(0, 0);
            this.deleteLicenseWarningPanel.Name = "deleteLicenseWarningPanel";
            this.deleteLicenseWarningPanel.Size = new System.Drawing.Size(200, 38);
            this.deleteLicenseWarningPanel.TabIndex = 1;
            // 
            // deleteLicenseWarningLabel
            // 
            this.deleteLicenseWarningLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.deleteLicenseWarningLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.deleteLicenseWarningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.deleteLicenseWarningLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.deleteLicenseWarningLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deleteLicenseWarningLabel.Location = new System.Drawing.Point(38, 0);
            this.deleteLicenseWarningLabel.Name = "deleteLicenseWarningLabel";
            this.deleteLicenseWarningLabel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.deleteLicenseWarningLabel.Size = new System.Drawing.Size(162, 38);
            this.deleteLicenseWarningLabel.TabIndex = 1;
            this.deleteLicenseWarningLabel.Text = "* Number of seats available after all deactivations exceeds number of seats purch" +
    "ased.";
            // 
            // deleteLicenseWarningImage
            // 
            this.deleteLicenseWarningImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.deleteLicenseWarningImage.Location = new System.Drawing.Point(0, 0);
            this.deleteLicenseWarningImage.MaximumSize = new System.Drawing.Size(38, 38);
            this.deleteLicenseWarningImage.MinimumSize = new System.Drawing.Size(38, 38);
            this.deleteLicenseWarningImage.Name = "deleteLicenseWarningImage";
            this.deleteLicenseWarningImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.deleteLicenseWarningImage.Properties.Appearance.Options.UseBackColor = true;
            this.deleteLicenseWarningImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.deleteLicenseWarningImage.Properties.ReadOnly = true;
            this.deleteLicenseWarningImage.Size = new System.Drawing.Size(38, 38);
            this.deleteLicenseWarningImage.TabIndex = 0;
            // 
            // ReturningAllSeatsWarningUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deleteLicenseWarningPanel);
            this.MaximumSize = new System.Drawing.Size(0, 38);
            this.MinimumSize = new System.Drawing.Size(200, 38);
            this.Name = "ReturningAllSeatsWarningUserControl";
            this.Size = new System.Drawing.Size(200, 38);
            ((System.ComponentModel.ISupportInitialize)(this.deleteLicenseWarningPanel)).EndInit();
            this.deleteLicenseWarningPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deleteLicenseWarningImage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl deleteLicenseWarningPanel;
        private DevExpress.XtraEditors.LabelControl deleteLicenseWarningLabel;
        private DevExpress.XtraEditors.PictureEdit deleteLicenseWarningImage;
    }
}
