// Stand-in for DevExpress.XtraRichEdit.RichEditControl on the WinForms RichTextBox (rulers and view type stored only).
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public class RulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptions
    {
        public RichEditControlOptions() { HorizontalRuler = new RulerOptions(); VerticalRuler = new RulerOptions(); }
        public RulerOptions HorizontalRuler { get; private set; }
        public RulerOptions VerticalRuler { get; private set; }
    }

    public class RichEditAppearance
    {
        public RichEditAppearance() { Text = new AppearanceObject(); }
        public AppearanceObject Text { get; private set; }
    }

    public class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            Options = new RichEditControlOptions();
            Appearance = new RichEditAppearance();
            Appearance.Text.Changed += delegate { Appearance.Text.ApplyTo(this); };
        }

        public RichEditControlOptions Options { get; private set; }
        public new RichEditAppearance Appearance { get; private set; }
        /// <summary>
        /// Stored only; DevExpress switches the document layout when this changes.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
    }
}
