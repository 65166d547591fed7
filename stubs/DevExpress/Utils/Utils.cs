// Stand-in for the DevExpress.Utils types the project uses (appearance, alignment enums, super tool tips, shortcuts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    /// <summary>Which appearance values are in use.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    /// <summary>Colours, font and text options of a control part; Changed tells the owner to show them.</summary>
    public class AppearanceObject
    {
        private static Font defaultFont;
        private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public static Font DefaultFont
        {
            get { return defaultFont ?? Control.DefaultFont; }
            set { defaultFont = value; }
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
        public Font Font { get { return font ?? DefaultFont; } set { font = value; Options.UseFont = true; OnChanged(); } }
        /// <summary>
        /// Setting Image turns on neither UseImage nor Changed in this stub, unlike DevExpress,
        /// which turns on UseImage when Image is set.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>Puts the colours and font in use on a WinForms control.</summary>
        public void ApplyTo(Control control)
        {
            if (control == null) return;
            if (backColor != Color.Empty) control.BackColor = backColor;
            if (foreColor != Color.Empty) control.ForeColor = foreColor;
            if (font != null) control.Font = font;
        }

        public ContentAlignment GetContentAlignment()
        {
            int h = TextOptions.HAlignment == HorzAlignment.Far ? 2 : TextOptions.HAlignment == HorzAlignment.Center ? 1 : 0;
            int v = TextOptions.VAlignment == VertAlignment.Top ? 0 : TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (v * 4 + h));
        }

        protected void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class AppearanceDefault : AppearanceObject
    {
    }

    /// <summary>How a value is shown: a .NET format string ("d", "N2" or "{0:...}") of the given kind.</summary>
    public class FormatInfo
    {
        public FormatInfo() { FormatString = string.Empty; }
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
        public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }

        public string GetDisplayText(object value) { return Format(value); }

        public string Format(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            try
            {
                return FormatString.Contains("{0") ? string.Format(FormatString, value) : string.Format("{0:" + FormatString + "}", value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value);
            }
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public static KeyShortcut Empty { get { return new KeyShortcut(Keys.None); } }
        public bool IsExist { get { return Key != Keys.None; } }
        public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
    }

    public abstract class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public override string ToString() { return Text ?? string.Empty; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public class ToolTipItemCollection : CollectionBase
    {
        public BaseToolTipItem this[int index] { get { return (BaseToolTipItem)List[index]; } }
        public int Add(BaseToolTipItem item) { return List.Add(item); }
        public ToolTipSeparatorItem AddSeparator()
        {
            ToolTipSeparatorItem separator = new ToolTipSeparatorItem();
            List.Add(separator);
            return separator;
        }
    }

    /// <summary>A tool tip made of title, text and separator items; shown as plain text by the stand-in controls.</summary>
    public class SuperToolTip
    {
        public SuperToolTip() { Items = new ToolTipItemCollection(); }
        public ToolTipItemCollection Items { get; private set; }
        public bool IsEmpty { get { return Items.Count == 0; } }

        public override string ToString()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem item in Items)
            {
                ToolTipItem textItem = item as ToolTipItem;
                if (textItem != null && !string.IsNullOrEmpty(textItem.Text)) lines.Add(textItem.Text);
            }
            return string.Join(Environment.NewLine, lines.ToArray());
        }

        private static ToolTip sharedToolTip;

        /// <summary>Shows the tip's text as the WinForms tool tip of a control.</summary>
        public static void Attach(Control control, SuperToolTip tip)
        {
            if (control == null) return;
            if (sharedToolTip == null) sharedToolTip = new ToolTip();
            sharedToolTip.SetToolTip(control, tip == null ? null : tip.ToString());
        }
    }
}
