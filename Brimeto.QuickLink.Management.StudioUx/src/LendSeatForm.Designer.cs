namespace Brimeto.QuickLink.Management.StudioUx
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class LendSeatForm
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                if (this.borrowSeatUserControl != null)
                {
                    this.borrowSeatUserControl.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(594, 122);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "_LendLicenseForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lend a seat";
            this.Load += new System.EventHandler(this.LendSeatForm_Load);
            base.ResumeLayout(false);
        }
    }
}
