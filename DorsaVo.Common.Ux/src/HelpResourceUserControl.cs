// Stands in for the missing HelpResourceUserControl: one entry of the help resource list, a bold header over a button and its detail text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// One help entry: a bold header line, and below it a button with a wrapped detail text to its
    /// right. The button runs the entry's action.
    /// </summary>
    public class HelpResourceUserControl : XtraUserControl
    {
        private const int Gap = 6;
        private const int ButtonWidth = 150;
        private const int ButtonHeight = 23;

        private readonly Label boldLabel;
        private readonly SimpleButton resourceButton;
        private readonly Label detailLabel;
        private EventHandler onButtonClick;

        public HelpResourceUserControl()
        {
            boldLabel = new Label();
            boldLabel.AutoSize = false;
            boldLabel.Font = new Font(Font, FontStyle.Bold);

            resourceButton = new SimpleButton();
            resourceButton.Size = new Size(ButtonWidth, ButtonHeight);
            resourceButton.Click += ResourceButtonClick;

            detailLabel = new Label();
            detailLabel.AutoSize = false;

            Controls.Add(boldLabel);
            Controls.Add(resourceButton);
            Controls.Add(detailLabel);
            Size = new Size(400, 60);
        }

        /// <summary>
        /// True while a vertical scroll bar shows. The entry does not scroll (its owner sizes it
        /// from GetLayoutPreferedSize), so this stays false.
        /// </summary>
        public bool VerticalScrollVisible
        {
            get { return VerticalScroll.Visible; }
        }

        public void Initialize(string boldText, string buttonText, string detailText, EventHandler onButtonClick)
        {
            boldLabel.Text = boldText;
            resourceButton.Text = buttonText;
            detailLabel.Text = detailText;
            this.onButtonClick = onButtonClick;
            ArrangeControls();
        }

        /// <summary>
        /// The size that shows the whole entry at the control's current width.
        /// </summary>
        public Size GetLayoutPreferedSize()
        {
            int boldHeight = MeasureHeight(boldLabel.Text, boldLabel.Font, ClientSize.Width);
            int detailHeight = MeasureHeight(detailLabel.Text, detailLabel.Font, DetailWidth);
            return new Size(ClientSize.Width, boldHeight + Gap + Math.Max(ButtonHeight, detailHeight));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangeControls();
        }

        private int DetailWidth
        {
            get { return Math.Max(1, ClientSize.Width - ButtonWidth - Gap); }
        }

        private void ArrangeControls()
        {
            if (boldLabel == null)
                return;
            int width = Math.Max(1, ClientSize.Width);
            int boldHeight = MeasureHeight(boldLabel.Text, boldLabel.Font, width);
            boldLabel.Bounds = new Rectangle(0, 0, width, boldHeight);
            resourceButton.Location = new Point(0, boldHeight + Gap);
            detailLabel.Bounds = new Rectangle(ButtonWidth + Gap, boldHeight + Gap, DetailWidth, MeasureHeight(detailLabel.Text, detailLabel.Font, DetailWidth));
        }

        private static int MeasureHeight(string text, Font font, int width)
        {
            if (string.IsNullOrEmpty(text))
                return font.Height;
            return TextRenderer.MeasureText(text, font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height;
        }

        private void ResourceButtonClick(object sender, EventArgs e)
        {
            if (onButtonClick != null)
                onButtonClick(this, e);
        }
    }
}
