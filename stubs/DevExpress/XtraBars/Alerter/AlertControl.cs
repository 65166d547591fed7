// Stand-in for the DevExpress.XtraBars.Alerter AlertControl and AlertInfo: an alert is a small window in the screen corner that closes itself.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public AlertInfo(string caption, string text, string hotTrackedText) : this(caption, text) { HotTrackedText = hotTrackedText; }
        public AlertInfo(string caption, string text, Image image) : this(caption, text) { Image = image; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public string HotTrackedText { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertControl : Component
    {
        public AlertControl() { AutoFormDelay = 7000; }
        public AlertControl(IContainer container) : this() { if (container != null) container.Add(this); }

        public int AutoFormDelay { get; set; }

        /// <summary>Shows the alert without taking the focus; it closes after AutoFormDelay milliseconds or when clicked.</summary>
        public void Show(Form owner, AlertInfo info)
        {
            if (info == null) return;
            Control ui = owner ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (ui != null && ui.IsHandleCreated && ui.InvokeRequired)
            {
                ui.BeginInvoke(new MethodInvoker(() => Show(owner, info)));
                return;
            }
            Form alert = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                TopMost = true,
                Size = new Size(320, 110),
                Text = info.Caption ?? string.Empty
            };
            // Unlike DevExpress, where HotTrackedText replaces the text while the mouse is over
            // it, this stub always shows it on a line below Text.
            Label text = new Label { Dock = DockStyle.Fill, Text = string.IsNullOrEmpty(info.HotTrackedText) ? info.Text : info.Text + Environment.NewLine + info.HotTrackedText, Padding = new Padding(4) };
            alert.Controls.Add(text);
            if (info.Image != null)
                alert.Controls.Add(new PictureBox { Dock = DockStyle.Left, Image = info.Image, Width = info.Image.Width + 8, SizeMode = PictureBoxSizeMode.CenterImage });
            Rectangle area = (owner != null ? Screen.FromControl(owner) : Screen.PrimaryScreen).WorkingArea;
            // Each alert takes the same corner spot, so alerts shown together overlap; DevExpress
            // stacks them.
            alert.Location = new Point(area.Right - alert.Width - 8, area.Bottom - alert.Height - 8);
            Timer timer = new Timer { Interval = Math.Max(AutoFormDelay, 1) };
            timer.Tick += delegate { timer.Stop(); alert.Close(); };
            text.Click += delegate { alert.Close(); };
            alert.FormClosed += delegate { timer.Dispose(); alert.Dispose(); };
            alert.Show();
            timer.Start();
        }
    }
}
