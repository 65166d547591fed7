// Stand-in for the DevExpress.XtraEditors.Repository editor settings (RepositoryItemComboBox, LookUpEdit, SpinEdit, DateEdit, CheckEdit, ...).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            ActionButtonIndex = 0;
            CloseUpKey = new KeyShortcut(Keys.F4);
            PopupSizeable = true;
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        public int ActionButtonIndex { get; set; }
        public KeyShortcut CloseUpKey { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public ResizeMode PopupResizeMode { get; set; }
        public bool PopupSizeable { get; set; }
        public bool ShowPopupCloseButton { get; set; }

        protected override EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.Combo); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private bool sorted;

        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
            DropDownRows = 7;
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
        public bool Sorted { get { return sorted; } set { sorted = value; OnPropertiesChanged(); } }
        public bool ImmediatePopup { get; set; }

        protected internal virtual void RaiseSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(sender, e);
            if (SelectedValueChanged != null) SelectedValueChanged(sender, e);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox()
        {
            Items = new ImageComboBoxItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        /// <summary>
        /// Seen as RepositoryItemComboBox, Items is a separate, empty collection made by the base
        /// constructor, so items added here do not show there. The library uses one collection for
        /// both.
        /// </summary>
        public new ImageComboBoxItemCollection Items { get; private set; }
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }

        public override string GetDisplayText(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayText(editValue);
        }
    }

    /// <summary>Settings of a look-up editor: rows of DataSource shown by DisplayMember, the value taken from ValueMember.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public event ProcessNewValueEventHandler ProcessNewValue;

        public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }

        /// <summary>The rows of DataSource (a list, list source or data table).</summary>
        public IList Rows
        {
            get
            {
                IListSource source = dataSource as IListSource;
                if (source != null) return source.GetList();
                IList list = dataSource as IList;
                if (list != null) return list;
                IEnumerable enumerable = dataSource as IEnumerable;
                if (enumerable != null && !(dataSource is string))
                {
                    ArrayList result = new ArrayList();
                    foreach (object row in enumerable) result.Add(row);
                    return result;
                }
                return new object[0];
            }
        }

        public static object GetMemberValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }

        public object GetKeyValue(int index)
        {
            IList rows = Rows;
            return index < 0 || index >= rows.Count ? null : GetMemberValue(rows[index], ValueMember);
        }

        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            IList rows = Rows;
            return rowIndex < 0 || rowIndex >= rows.Count ? null : GetMemberValue(rows[rowIndex], fieldName);
        }

        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            IList rows = Rows;
            for (int i = 0; i < rows.Count; i++)
                if (ValuesEqual(GetMemberValue(rows[i], fieldName), value)) return i;
            return -1;
        }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            int index = GetDataSourceRowIndex(ValueMember, keyValue);
            return index < 0 ? null : Rows[index];
        }

        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = GetDataSourceRowByKeyValue(keyValue);
            return row == null ? null : GetMemberValue(row, DisplayMember);
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? string.Empty;
            object row = GetDataSourceRowByKeyValue(editValue);
            if (row == null) return string.Empty;
            return Convert.ToString(GetMemberValue(row, DisplayMember));
        }

        internal static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try
            {
                if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
                    return Equals(Convert.ChangeType(b, a.GetType()), a);
            }
            catch (Exception) { }
            return false;
        }

        protected internal virtual void RaiseProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            if (ProcessNewValue != null) ProcessNewValue(sender, e);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
            ShowHeader = true;
            AutoSearchColumnIndex = 0;
            SortColumnIndex = -1;
        }

        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public int SortColumnIndex { get; set; }
        /// <summary>
        /// This stub leaves the default at 0, while the library's look-up editor defaults to 7
        /// rows.
        /// </summary>
        public int DropDownRows { get; set; }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        protected override EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.SpinUp); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        private decimal minValue, maxValue, increment = 1;
        private bool isFloatValue = true;

        public event EventHandler ValueChanged;

        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnPropertiesChanged(); } }

        protected internal virtual void RaiseValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(sender, e);
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemTimeEdit() { CloseUpKey = new KeyShortcut(Keys.F4); }

        public override string EditorTypeName { get { return "TimeEdit"; } }
        public KeyShortcut CloseUpKey { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public bool ShowPopupCloseButton { get; set; }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime) return ((DateTime)editValue).ToLongTimeString();
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private DateTime minValue = DateTime.MinValue, maxValue = DateTime.MinValue;

        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); }

        public override string EditorTypeName { get { return "DateEdit"; } }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        /// <summary>The least date allowed; DateTime.MinValue for none.</summary>
        public DateTime MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        /// <summary>The greatest date allowed; DateTime.MinValue for none.</summary>
        public DateTime MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime) return ((DateTime)editValue).ToShortDateString();
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public override string EditorTypeName { get { return "MemoEdit"; } }
        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnPropertiesChanged(); } }
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; OnPropertiesChanged(); } }
        public bool AcceptsTab { get; set; }
        public bool AcceptsReturn { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";
        private CheckStyles checkStyle;
        private int radioGroupIndex = -1;

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
            ValueGrayed = null;
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;
        public event QueryValueByCheckStateEventHandler QueryValueByCheckState;

        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
        public bool AutoWidth { get; set; }
        public bool FullFocusRect { get; set; }
        public bool AllowGrayed { get; set; }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnPropertiesChanged(); } }
        public int RadioGroupIndex { get { return radioGroupIndex; } set { radioGroupIndex = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }

        /// <summary>The check state a value stands for (QueryCheckStateByValue may decide).</summary>
        public CheckState GetStateByValue(object value)
        {
            QueryCheckStateByValueEventArgs e = new QueryCheckStateByValueEventArgs(value);
            if (QueryCheckStateByValue != null) QueryCheckStateByValue(OwnerEdit ?? (object)this, e);
            if (e.Handled) return e.CheckState;
            if (RepositoryItemLookUpEditBase.ValuesEqual(ValueChecked, value)) return CheckState.Checked;
            if (value != null && !(value is DBNull) && RepositoryItemLookUpEditBase.ValuesEqual(ValueGrayed, value)) return CheckState.Indeterminate;
            if (value is string && string.Equals((string)value, bool.TrueString, StringComparison.OrdinalIgnoreCase)) return CheckState.Checked;
            return AllowGrayed && (value == null || value is DBNull) ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValueByState(CheckState state)
        {
            QueryValueByCheckStateEventArgs e = new QueryValueByCheckStateEventArgs(state);
            if (QueryValueByCheckState != null) QueryValueByCheckState(OwnerEdit ?? (object)this, e);
            if (e.Handled) return e.Value;
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        }

        public override string GetDisplayText(object editValue)
        {
            return GetStateByValue(editValue) == CheckState.Checked ? "Checked" : "Unchecked";
        }

        protected internal virtual void RaiseCheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null) CheckedChanged(sender, e);
        }

        protected internal virtual void RaiseCheckStateChanged(object sender, EventArgs e)
        {
            if (CheckStateChanged != null) CheckStateChanged(sender, e);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int columns;

        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get { return columns; } set { columns = value; OnPropertiesChanged(); } }

        public override string GetDisplayText(object editValue)
        {
            foreach (RadioGroupItem item in Items)
                if (Equals(item.Value, editValue)) return item.Description;
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public RepositoryItemPictureEdit() { PictureAlignment = ContentAlignment.MiddleCenter; ShowMenu = true; }

        public override string EditorTypeName { get { return "PictureEdit"; } }
        public ContentAlignment PictureAlignment { get; set; }
        public bool ShowMenu { get; set; }
        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnPropertiesChanged(); } }

        public override string GetDisplayText(object editValue) { return string.Empty; }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public RepositoryItemColorEdit() { TextEditStyle = TextEditStyles.DisableTextEditor; }

        public override string EditorTypeName { get { return "ColorEdit"; } }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is Color)
            {
                Color color = (Color)editValue;
                return color.IsEmpty ? string.Empty : color.IsNamedColor ? color.Name : string.Format("{0}, {1}, {2}", color.R, color.G, color.B);
            }
            if (editValue is int) return GetDisplayText(Color.FromArgb((int)editValue));
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100, step = 10;

        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int Step { get { return step; } set { step = value; OnPropertiesChanged(); } }
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        public PopupContainerControl PopupControl { get; set; }
    }
}
