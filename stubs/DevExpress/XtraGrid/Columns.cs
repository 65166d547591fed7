// Stand-in for the DevExpress.XtraGrid.Columns types (GridColumn, its collection and options).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        internal OptionsColumn() { AllowEdit = true; AllowSort = DefaultBoolean.Default; ShowInCustomizationForm = true; }
        internal event EventHandler Changed;
        private bool allowEdit, readOnly;
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
        public bool ShowInCustomizationForm { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
    }

    /// <summary>A column of a grid view: the field it shows, its caption and how it shows and edits it.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class GridColumn : Component
    {
        private string fieldName = string.Empty, caption;
        private int visibleIndex = -1, width = 75;
        private bool visible;
        private FixedStyle fixedStyle;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsColumn.Changed += delegate { OnChanged(); };
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell.Changed += delegate { OnChanged(); };
            AppearanceHeader.Changed += delegate { OnChanged(); };
            DisplayFormat = new FormatInfo();
            SummaryItem = new GridSummaryItem();
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        /// <summary>
        /// Only the horizontal alignment of the header appearance reaches the screen in this stub;
        /// DevExpress also paints header colours and fonts from it.
        /// </summary>
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        /// <summary>
        /// Summary settings are only stored here, and no total is ever worked out or shown; in
        /// DevExpress, SummaryType computes a total that the footer shows with DisplayFormat.
        /// </summary>
        public GridSummaryItem SummaryItem { get; private set; }
        /// <summary>
        /// GroupIndex starts at 0 in this stub, and nothing here groups rows by it; in DevExpress a
        /// new column starts at -1 (not grouped), and a value of 0 or more groups the view by that
        /// column.
        /// </summary>
        public int GroupIndex { get; set; }
        public GridView View { get; internal set; }

        public string FieldName { get { return fieldName; } set { fieldName = value ?? string.Empty; OnChanged(); } }

        public string Caption
        {
            get { return caption ?? Regex.Replace(fieldName, "(?<=[a-z0-9])(?=[A-Z])", " "); }
            set { caption = value; OnChanged(); }
        }

        public string GetCaption() { return Caption; }

        public int Width { get { return width; } set { width = value; OnChanged(); } }
        public FixedStyle Fixed { get { return fixedStyle; } set { fixedStyle = value; OnChanged(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; OnChanged(); } }

        /// <summary>Shown columns have a VisibleIndex of 0 or more; hiding a column gives it -1.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (!value) visibleIndex = -1;
                else if (visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.NextVisibleIndex();
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                OnChanged();
            }
        }

        /// <summary>The type of the field's values (object when the view has no such field).</summary>
        public Type ColumnType
        {
            get
            {
                PropertyDescriptor property = View == null ? null : View.FindProperty(fieldName);
                return property == null ? typeof(object) : property.PropertyType;
            }
        }

        /// <summary>True when the column or its field can not be edited.</summary>
        public bool ReadOnly
        {
            get
            {
                if (OptionsColumn.ReadOnly) return true;
                PropertyDescriptor property = View == null ? null : View.FindProperty(fieldName);
                return property != null && property.IsReadOnly;
            }
        }

        public void BestFit() { if (View != null) View.BestFitColumn(this); }
        public void Group() { GroupIndex = 0; }
        public void UnGroup() { GroupIndex = -1; }

        private void OnChanged() { if (View != null) View.OnColumnsChanged(); }

        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : IEnumerable
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName) { return columns.Find(c => c.FieldName == fieldName); }
        public GridColumn ColumnByName(string name) { return columns.Find(c => c.Name == name); }

        public GridColumn Add()
        {
            GridColumn column = new GridColumn();
            Add(column);
            return column;
        }

        public void Add(GridColumn column)
        {
            if (column == null || columns.Contains(column)) return;
            if (column.View != null && column.View != view) column.View.Columns.Remove(column);
            columns.Add(column);
            column.View = view;
            view.OnColumnsChanged();
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(column);
            column.Visible = true;
            return column;
        }

        public void AddRange(GridColumn[] items) { foreach (GridColumn column in items) Add(column); }

        public void Remove(GridColumn column)
        {
            if (!columns.Remove(column)) return;
            column.View = null;
            view.OnColumnsChanged();
        }

        public void Clear()
        {
            foreach (GridColumn column in columns) column.View = null;
            columns.Clear();
            view.OnColumnsChanged();
        }

        public bool Contains(GridColumn column) { return columns.Contains(column); }
        public int IndexOf(GridColumn column) { return columns.IndexOf(column); }

        internal int NextVisibleIndex()
        {
            int next = 0;
            foreach (GridColumn column in columns) if (column.VisibleIndex >= next) next = column.VisibleIndex + 1;
            return next;
        }

        public IEnumerator GetEnumerator() { return columns.ToArray().GetEnumerator(); }
    }
}
