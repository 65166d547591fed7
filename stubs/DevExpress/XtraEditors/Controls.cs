// Stand-in for the DevExpress.XtraEditors.Controls types the project uses (editor buttons, item collections, event args, enums).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Ellipsis, Combo, DropDown, SpinUp, SpinDown, SpinLeft, SpinRight, Search, Clear, Separator }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum SearchMode { None, OnlyInPopup, AutoComplete, AutoFilter }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }
    public enum ResizeMode { Default, LiveResize, FrameResize }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }

    /// <summary>A button of a button editor; Index is its place in the owning collection.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Enabled = true; Visible = true; Width = -1; Caption = string.Empty; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }
        public EditorButton(ButtonPredefines kind, Image image, SuperToolTip superTip) : this(kind) { Image = image; SuperTip = superTip; }
        public EditorButton(object tag, ButtonPredefines kind) : this(kind) { Tag = tag; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation;
            Image = image; Shortcut = shortcut; Appearance = appearance; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }

        internal EditorButtonCollection Collection;
        internal bool IsDefaultButton;

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        private Image image;
        /// <summary>
        /// Only Image tells the owning collection of a change in this stub; in DevExpress, setting
        /// other button properties such as Caption, Enabled or Visible also makes the editor update
        /// its buttons.
        /// </summary>
        public Image Image { get { return image; } set { image = value; if (Collection != null) Collection.RaiseChanged(); } }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        /// <summary>The text the stand-in shows on the button.</summary>
        public string DisplayText
        {
            get
            {
                // DevExpress paints a glyph image for each predefined Kind, but this stub shows
                // text: the Caption if set, otherwise a character picked by Kind, or the enum name
                // for kinds not listed.
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.DropDown:
                    case ButtonPredefines.Down: return "\u25BC";
                    case ButtonPredefines.Up: return "\u25B2";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Glyph: return Image == null ? "..." : string.Empty;
                    default: return Kind.ToString();
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler Changed;
        internal bool Initializing;

        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

        public int Add(EditorButton button) { DropDefaultWhileInitializing(); return List.Add(button); }

        public void AddRange(EditorButton[] buttons)
        {
            DropDefaultWhileInitializing();
            foreach (EditorButton button in buttons) List.Add(button);
        }

        public void Insert(int index, EditorButton button) { List.Insert(index, button); }
        public void Remove(EditorButton button) { List.Remove(button); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        public bool Contains(EditorButton button) { return List.Contains(button); }

        // Designer code adds its buttons between BeginInit and EndInit: they replace the editor's default button.
        private void DropDefaultWhileInitializing()
        {
            if (!Initializing) return;
            for (int i = Count - 1; i >= 0; i--)
                if (this[i].IsDefaultButton) List.RemoveAt(i);
        }

        internal void RaiseChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; RaiseChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((EditorButton)value).Collection = null; RaiseChanged(); }
        protected override void OnClear() { foreach (EditorButton b in List) b.Collection = null; }
        protected override void OnClearComplete() { RaiseChanged(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>The text box inside a text editor (its Parent is the editor).</summary>
    public class TextBoxMaskBox : TextBox
    {
        public BaseEdit OwnerEdit { get { return Parent as BaseEdit; } }
    }

    /// <summary>A list of items that tells its owner when it changes.</summary>
    public class NotifyingItemCollection : CollectionBase
    {
        private int updateCount;

        public event EventHandler CollectionChanged;

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) RaiseChanged(); }

        protected void RaiseChanged() { if (updateCount == 0 && CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }

        protected override void OnInsertComplete(int index, object value) { RaiseChanged(); }
        protected override void OnRemoveComplete(int index, object value) { RaiseChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { RaiseChanged(); }
        protected override void OnClearComplete() { RaiseChanged(); }
    }

    public class ComboBoxItemCollection : NotifyingItemCollection
    {
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }

        public void AddRange(ICollection items)
        {
            BeginUpdate();
            try { foreach (object item in items) List.Add(item); }
            finally { EndUpdate(); }
        }

        public void Insert(int index, object item) { List.Insert(index, item); }

        /// <summary>Puts the items in the order of their texts (a sorted combo box).</summary>
        public void SortByText()
        {
            ArrayList items = new ArrayList(InnerList);
            items.Sort(Comparer<object>.Create((a, b) => string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture)));
            bool same = true;
            for (int i = 0; i < items.Count && same; i++) same = ReferenceEquals(items[i], InnerList[i]);
            if (same) return;
            InnerList.Clear();
            InnerList.AddRange(items);
        }
        public void Remove(object item) { List.Remove(item); }
        public bool Contains(object item) { return IndexOf(item) >= 0; }

        public int IndexOf(object item)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(List[i], item)) return i;
            return -1;
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this(string.Empty, null, -1) { }
        public ImageComboBoxItem(object value) : this(Convert.ToString(value), value, -1) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, null, imageIndex) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)List[index]; } }

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (object item in List)
            {
                ImageComboBoxItem imageItem = item as ImageComboBoxItem;
                if (imageItem != null && Equals(imageItem.Value, value)) return imageItem;
            }
            return null;
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this(string.Empty) { }
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; Visible = true; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatInfo FormatInfo { get; } = new FormatInfo();
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }

        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in List)
                    if (column.FieldName == fieldName) return column;
                return null;
            }
        }

        public int Add(LookUpColumnInfo column) { return List.Add(column); }
        public void AddRange(LookUpColumnInfo[] columns) { foreach (LookUpColumnInfo column in columns) List.Add(column); }
        public void Remove(LookUpColumnInfo column) { List.Remove(column); }
    }

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        public QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; private set; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    public class QueryValueByCheckStateEventArgs : EventArgs
    {
        public QueryValueByCheckStateEventArgs(CheckState checkState) { CheckState = checkState; }
        public CheckState CheckState { get; private set; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryValueByCheckStateEventHandler(object sender, QueryValueByCheckStateEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem() : this(null, string.Empty) { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; Enabled = true; }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public override string ToString() { return Description; }
    }

    public class RadioGroupItemCollection : NotifyingItemCollection
    {
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }

        public void AddRange(RadioGroupItem[] items)
        {
            BeginUpdate();
            try { foreach (RadioGroupItem item in items) List.Add(item); }
            finally { EndUpdate(); }
        }

        public void Remove(RadioGroupItem item) { List.Remove(item); }

        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(this[i].Value, value)) return i;
            return -1;
        }
    }

    public class FilterChangedEventArgs : EventArgs
    {
        public FilterChangedEventArgs(string filterString) { FilterString = filterString; }
        public string FilterString { get; private set; }
    }

    public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);
}
