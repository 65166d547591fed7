namespace DorsaVo.Common.Ux.HelpAbout {
   partial class HelpAboutForm
   {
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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
         this.okButton = new DevExpress.XtraEditors.SimpleButton();
         ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
         this.buttonPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // buttonPanel
         // 
         this.buttonPanel.Controls.Add(this.okButton);
         this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.buttonPanel.Location = new System.Drawing.Point(0, 488);
         this.buttonPanel.Name = "buttonPanel";
         this.buttonPanel.Size = new System.Drawing.Size(649, 32);
         this.buttonPanel.TabIndex = 0;
         // 
         // okButton
         // 
         this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.okButton.Location = new System.Drawing.Point(569, 5);
         this.okButton.Name = "okButton";
         this.okButton.Size = new System.Drawing.Size(75, 23);
         this.okButton.TabIndex = 0;
         this.okButton.Text = "OK";
         this.okButton.Click += new System.EventHandler(this.okButton_Click);
         //
         // HelpAboutForm
         //
         this.AcceptButton = this.okButton;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(649, 520);
         this.Controls.Add(this.buttonPanel);
         this.Name = "HelpAboutForm";
         this.Text = "About {0}";
         ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
         this.buttonPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion

      private DevExpress.XtraEditors.PanelControl buttonPanel;
      private DevExpress.XtraEditors.SimpleButton okButton;
   }
}
