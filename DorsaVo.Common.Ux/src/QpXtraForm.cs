/*
 * A DevExpress XtraForm base that sets its window icon from the executable's own icon and owns a
 * component container, which Dispose releases.
 */
using DevExpress.XtraEditors;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
    public class QpXtraForm : XtraForm
    {
        private System.ComponentModel.IContainer components;

        public QpXtraForm()
        {
            InitializeComponent();
            Icon = IconHelper.GetExecutableIcon();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "QpXtraForm";
        }
    }
}
