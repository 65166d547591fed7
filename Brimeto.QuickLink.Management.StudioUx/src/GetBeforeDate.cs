// Stands in for the missing dialog in which the restore log pages ask for the date before which logs are deleted.
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DorsaVo.Common.Ux;

    /// <summary>
    /// Asks for a date; the callers read it from dateEditBeforeDate after ShowDialog. It starts at
    /// today.
    /// </summary>
    public class GetBeforeDate : QpXtraForm
    {
        /// <summary>
        /// InitializeComponent does not assign components, so Dispose reaches it only through the
        /// null check.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelControl beforeDateLabel;
        public DateEdit dateEditBeforeDate;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public GetBeforeDate()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the editor. DateTime.Today has a
            // zero time, so the default cut-off is the start of the current day.
            dateEditBeforeDate.DateTime = DateTime.Today;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values, so either button closes the modal dialog with
        /// that result and no click handler is needed. AcceptButton and CancelButton map Enter and
        /// Escape to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.beforeDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateEditBeforeDate = new DevExpress.XtraEditors.DateEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // beforeDateLabel
            // 
            this.beforeDateLabel.Location = new System.Drawing.Point(12, 15);
            this.beforeDateLabel.Name = "beforeDateLabel";
            this.beforeDateLabel.Size = new System.Drawing.Size(150, 13);
            this.beforeDateLabel.TabIndex = 0;
            this.beforeDateLabel.Text = "Delete logs before:";
            // 
            // dateEditBeforeDate
            // 
            this.dateEditBeforeDate.Location = new System.Drawing.Point(168, 12);
            this.dateEditBeforeDate.Name = "dateEditBeforeDate";
            this.dateEditBeforeDate.Size = new System.Drawing.Size(140, 20);
            this.dateEditBeforeDate.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(152, 48);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(233, 48);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // GetBeforeDate
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(320, 83);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dateEditBeforeDate);
            this.Controls.Add(this.beforeDateLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetBeforeDate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delete old logs";
            this.ResumeLayout(false);
        }
    }
}
