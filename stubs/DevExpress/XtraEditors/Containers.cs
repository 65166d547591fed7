// Stand-in for DevExpress.XtraEditors.ListBoxControl, SplitContainerControl, SplitterControl, GroupControl and FilterControl on WinForms controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>A list box (a hosted WinForms ListBox) listing Items or the rows of DataSource.</summary>
    public class ListBoxControl : BaseStyleControl, ISupportInitialize
    {
        private readonly ListBox listBox;

        public ListBoxControl()
        {
            listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            listBox.SelectedIndexChanged += delegate { OnSelectedIndexChanged(EventArgs.Empty); };
            listBox.SelectedValueChanged += delegate { OnSelectedValueChanged(EventArgs.Empty); };
            listBox.Click += delegate(object s, EventArgs e) { OnClick(e); };
            listBox.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            listBox.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
            listBox.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
            listBox.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            Controls.Add(listBox);
            TabStop = true;
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public object DataSource { get { return listBox.DataSource; } set { listBox.DataSource = value; } }
        public string DisplayMember { get { return listBox.DisplayMember; } set { listBox.DisplayMember = value; } }
        public string ValueMember { get { return listBox.ValueMember; } set { listBox.ValueMember = value; } }
        public ListBox.ObjectCollection Items { get { return listBox.Items; } }
        public int ItemCount { get { return listBox.Items.Count; } }
        public int SelectedIndex { get { return listBox.SelectedIndex; } set { listBox.SelectedIndex = value < listBox.Items.Count ? value : -1; } }
        public object SelectedItem { get { return listBox.SelectedItem; } set { listBox.SelectedItem = value; } }
        public object SelectedValue { get { return listBox.SelectedValue; } set { listBox.SelectedValue = value; } }
        public ListBox.SelectedObjectCollection SelectedItems { get { return listBox.SelectedItems; } }
        public SelectionMode SelectionMode { get { return listBox.SelectionMode; } set { listBox.SelectionMode = value; } }
        public bool Sorted { get { return listBox.Sorted; } set { listBox.Sorted = value; } }
        public int TopIndex { get { return listBox.TopIndex; } set { listBox.TopIndex = value; } }

        public object GetItem(int index) { return index >= 0 && index < listBox.Items.Count ? listBox.Items[index] : null; }
        public string GetItemText(int index) { return index >= 0 && index < listBox.Items.Count ? listBox.GetItemText(listBox.Items[index]) : string.Empty; }
        public object GetItemValue(int index)
        {
            object item = GetItem(index);
            if (item == null || string.IsNullOrEmpty(ValueMember)) return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(ValueMember, true);
            return property == null ? item : property.GetValue(item);
        }

        /// <summary>The index of the item (compared with Equals), or -1.</summary>
        public int FindItem(object item)
        {
            for (int i = 0; i < listBox.Items.Count; i++)
                if (Equals(listBox.Items[i], item)) return i;
            return -1;
        }

        public int FindString(string text) { return listBox.FindString(text); }

        public void BeginUpdate() { listBox.BeginUpdate(); }
        public void EndUpdate() { listBox.EndUpdate(); }
        public void Refresh(bool items) { listBox.Refresh(); }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so items or a data source assigned
        /// between them take effect at once; the DevExpress list box holds such changes back until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void OnSelectedIndexChanged(EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); }
        protected virtual void OnSelectedValueChanged(EventArgs e) { if (SelectedValueChanged != null) SelectedValueChanged(this, e); }

        protected override void OnAppearanceChanged() { Appearance.ApplyTo(listBox); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (listBox.CanFocus) listBox.Focus();
        }

        protected override Size DefaultSize { get { return new Size(120, 95); } }
    }

    /// <summary>Two panels with a splitter between; SplitterPosition is the width (or height) of the fixed first panel.</summary>
    public class SplitContainerControl : SplitContainer
    {
        private bool horizontal = true;
        private int splitterPosition = -1;
        private SplitPanelVisibility panelVisibility;

        public SplitContainerControl()
        {
            Orientation = Orientation.Vertical;
            FixedPanel = FixedPanel.Panel1;
            SplitterMoved += Control_SplitterMoved;
        }

        /// <summary>True: the panels stand side by side.</summary>
        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplySplitterPosition(); }
        }

        public int SplitterPosition
        {
            get { return splitterPosition >= 0 ? splitterPosition : SplitterDistance; }
            set { splitterPosition = value; ApplySplitterPosition(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        public bool IsPanelCollapsed { get { return Panel1Collapsed || Panel2Collapsed; } }

        private void ApplySplitterPosition()
        {
            if (splitterPosition < 0) return;
            int length = horizontal ? Width : Height;
            int position = Math.Max(Panel1MinSize, Math.Min(splitterPosition, length - Panel2MinSize - SplitterWidth));
            if (position < Panel1MinSize) return;
            try { SplitterDistance = position; }
            catch (InvalidOperationException) { }
            catch (ArgumentException) { }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }

        private void Control_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A user's move is kept as the new position.
            if (splitterPosition >= 0 && Math.Abs(SplitterDistance - splitterPosition) > 1 && (horizontal ? Width : Height) > splitterPosition + Panel2MinSize + SplitterWidth)
                splitterPosition = SplitterDistance;
        }
    }

    public class SplitterControl : Splitter
    {
    }

    public class GroupControl : PanelControl
    {
        /// <summary>
        /// ShowCaption here is a plain property that starts false and paints nothing; in DevExpress
        /// it defaults to true and decides whether the group's caption bar is drawn.
        /// </summary>
        public bool ShowCaption { get; set; }
    }

    /// <summary>
    /// A filter editor: the user writes the filter as a criteria string (the fields listed at the side, a double-click
    /// puts one in); FilterCriteria is that string parsed.
    /// </summary>
    public class FilterControl : BaseControl
    {
        private readonly TextBox textBox;
        private readonly ListBox fieldList;
        private FilterColumnCollection filterColumns;

        public FilterControl()
        {
            // In this stub the filter is typed as plain criteria text, with a field list beside
            // it; the DevExpress FilterControl lets the user build the filter as a tree of
            // clickable condition nodes instead.
            textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
            textBox.TextChanged += delegate { OnFilterChanged(); };
            fieldList = new ListBox { Dock = DockStyle.Left, Width = 150, IntegralHeight = false };
            fieldList.DoubleClick += delegate { InsertField(); };
            Controls.Add(textBox);
            Controls.Add(fieldList);
        }

        public event FilterChangedEventHandler FilterChanged;

        public FilterColumnCollection FilterColumns { get { return filterColumns; } }

        public string FilterString
        {
            get { return textBox.Text.Trim(); }
            set { textBox.Text = value ?? string.Empty; }
        }

        /// <summary>The filter as criteria; null when there is none or it does not parse.</summary>
        public CriteriaOperator FilterCriteria
        {
            get
            {
                string filter = FilterString;
                if (string.IsNullOrEmpty(filter)) return null;
                try { return CriteriaOperator.Parse(filter); }
                catch (Exception) { return null; }
            }
            set { FilterString = ReferenceEquals(value, null) ? string.Empty : value.ToString(); }
        }

        public void SetFilterColumnsCollection(FilterColumnCollection columns)
        {
            filterColumns = columns;
            fieldList.BeginUpdate();
            fieldList.Items.Clear();
            if (columns != null)
                foreach (FilterColumn column in columns) fieldList.Items.Add(column);
            fieldList.EndUpdate();
        }

        private void InsertField()
        {
            FilterColumn column = fieldList.SelectedItem as FilterColumn;
            if (column == null) return;
            textBox.SelectedText = "[" + column.FieldName + "]";
            textBox.Focus();
        }

        protected virtual void OnFilterChanged()
        {
            if (FilterChanged != null) FilterChanged(this, new FilterChangedEventArgs(FilterString));
        }

        protected override Size DefaultSize { get { return new Size(400, 150); } }
    }
}
