// Stand-in for DevExpress.XtraWaitForm.ProgressPanel: a wait indicator (marquee bar) with a caption and a description.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Control
    {
        private readonly Label captionLabel;
        private readonly Label descriptionLabel;
        private readonly ProgressBar bar;

        public ProgressPanel()
        {
            // The panel lies over other controls with a transparent back colour.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject();
            AppearanceCaption = new AppearanceObject();
            AppearanceDescription = new AppearanceObject();
            bar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30, Dock = DockStyle.Bottom, Height = 10 };
            descriptionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18, Text = "Loading ..." };
            captionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, Text = "Please Wait", Font = new Font(Control.DefaultFont, FontStyle.Bold) };
            Controls.Add(bar);
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            AppearanceCaption.Changed += delegate { AppearanceCaption.ApplyTo(captionLabel); };
            AppearanceDescription.Changed += delegate { AppearanceDescription.ApplyTo(descriptionLabel); };
            captionLabel.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            descriptionLabel.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceCaption { get; private set; }
        public AppearanceObject AppearanceDescription { get; private set; }
        public string Caption { get { return captionLabel.Text; } set { captionLabel.Text = value; } }
        public string Description { get { return descriptionLabel.Text; } set { descriptionLabel.Text = value; } }
        public bool ShowCaption { get { return captionLabel.Visible; } set { captionLabel.Visible = value; } }
        public bool ShowDescription { get { return descriptionLabel.Visible; } set { descriptionLabel.Visible = value; } }
        public int AnimationSpeed { get { return bar.MarqueeAnimationSpeed; } set { bar.MarqueeAnimationSpeed = value; } }

        protected override Size DefaultSize { get { return new Size(246, 66); } }
    }
}
