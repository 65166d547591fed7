namespace DorsaVo.Common.Ux
{
    partial class TraceUserControl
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
            this.traceOutputMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.saveToFileCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.clearTextButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.traceOutputMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveToFileCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // traceOutputMemoEdit
            // 
            this.traceOutputMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.traceOutputMemoEdit.Location = new System.Drawing.Point(0, 35);
            this.traceOutputMemoEdit.Name = "traceOutputMemoEdit";
            this.traceOutputMemoEdit.Properties.ReadOnly = true;
            this.traceOutputMemoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.traceOutputMemoEdit.Properties.WordWrap = false;
            this.traceOutputMemoEdit.Size = new System.Drawing.Size(526, 106);
            this.traceOutputMemoEdit.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.saveToFileCheckEdit);
            this.buttonPanel.Controls.Add(this.clearTextButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(526, 35);
            this.buttonPanel.TabIndex = 1;
            // 
            // saveToFileCheckEdit
            // 
            this.saveToFileCheckEdit.Location = new System.Drawing.Point(87, 10);
            this.saveToFileCheckEdit.Name = "saveToFileCheckEdit";
            this.saveToFileCheckEdit.Properties.Caption = "Save to file";
            this.saveToFileCheckEdit.Size = new System.Drawing.Size(129, 19);
            this.saveToFileCheckEdit.TabIndex = 1;
            this.saveToFileCheckEdit.CheckedChanged += new System.EventHandler(this.saveToFileCheckEdit_CheckedChanged);
            // 
            // clearTextButton
            // 
            this.clearTextButton.Location = new System.Drawing.Point(6, 6);
            this.clearTextButton.Name = "clearTextButton";
            this.clearTextButton.Size = new System.Drawing.Size(75, 23);
            this.clearTextButton.TabIndex = 0;
            this.clearTextButton.Text = "Clear";
            this.clearTextButton.Click += new System.EventHandler(this.clearTextButton_Click);
            // 
            // TraceUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.traceOutputMemoEdit);
            this.Controls.Add(this.buttonPanel);
            this.Name = "TraceUserControl";
            this.Size = new System.Drawing.Size(526, 141);
            ((System.ComponentModel.ISupportInitialize)(this.traceOutputMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.saveToFileCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit traceOutputMemoEdit;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.SimpleButton clearTextButton;
        private DevExpress.XtraEditors.CheckEdit saveToFileCheckEdit;
    }
}
