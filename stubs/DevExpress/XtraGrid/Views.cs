// Stand-in for the DevExpress.XtraGrid views (BaseView, GridView, their options, events and hit info): a GridView shows its rows in its grid control's DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; Valid = true; ErrorText = string.Empty; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText)
        {
            RowHandle = rowHandle;
            Row = row;
            ErrorText = errorText;
            ExceptionMode = ExceptionMode.DisplayError;
            WindowCaption = "Error";
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; ErrorText = string.Empty; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    /// <summary>A way of showing a grid's rows; only the grid's MainView is shown.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        private string name = string.Empty;

        public string Name { get { return name; } set { name = value ?? string.Empty; } }
        public object Tag { get; set; }
        internal bool IsDefaultView { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null) value.ViewCollection.Add(this);
                OnDataSourceChanged();
            }
        }

        /// <summary>True when this view is the one its grid shows.</summary>
        internal bool IsActive { get { return gridControl != null && gridControl.MainView == this && !gridControl.IsDisposed; } }

        public abstract int RowCount { get; }
        public abstract bool IsEditing { get; }
        public abstract object GetRow(int rowHandle);
        public abstract void CloseEditor();
        public abstract void HideEditor();
        public abstract bool UpdateCurrentRow();
        public abstract void RefreshData();
        internal abstract void OnDataSourceChanged();

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void LayoutChanged() { RefreshData(); }

        protected internal virtual void RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            if (ValidatingEditor != null) ValidatingEditor(this, e);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnButton, ColumnEdge, EmptyRow, EmptyArea, GroupPanel, Footer }

    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public GridHitTest HitTest { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
        public Point HitPoint { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }

    public class GridOptions
    {
        internal Action Changed;
        protected void OnChanged() { if (Changed != null) Changed(); }
    }

    public class GridOptionsBehavior : GridOptions
    {
        private bool editable = true, readOnly;
        private DefaultBoolean allowAddRows, allowDeleteRows;
        public bool Editable { get { return editable; } set { editable = value; OnChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public DefaultBoolean AllowAddRows { get { return allowAddRows; } set { allowAddRows = value; OnChanged(); } }
        /// <summary>
        /// Both are stored and otherwise ignored: in this stub the user can never add or delete
        /// rows through the grid, whatever they say, unlike DevExpress, where they govern adding
        /// and deleting rows through the view.
        /// </summary>
        public DefaultBoolean AllowDeleteRows { get { return allowDeleteRows; } set { allowDeleteRows = value; OnChanged(); } }
        /// <summary>
        /// Starts false in this stub and is never read: columns are made whenever a data source
        /// arrives and the view has none; in DevExpress it defaults to true, and false stops
        /// columns from being made on their own.
        /// </summary>
        public bool AutoPopulateColumns { get; set; }
    }

    public class GridOptionsView : GridOptions
    {
        private bool columnAutoWidth = true, showIndicator = true, showColumnHeaders = true;
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; OnChanged(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; OnChanged(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; OnChanged(); } }
        /// <summary>
        /// ShowGroupPanel starts false in this stub, and like ShowFooter and ShowFilterPanelMode it
        /// changes nothing on screen; in DevExpress the group panel is shown by default, and each
        /// of these options shows or hides its part of the view.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowFooter { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsSelection : GridOptions
    {
        private bool multiSelect;
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; OnChanged(); } }
    }

    /// <summary>
    /// These option groups are stored but never read by the stub, and ShowDetailTabs and
    /// EnableMasterViewMode start false, where DevExpress starts them true and uses them to show
    /// detail tabs and master-detail rows.
    /// </summary>
    public class GridOptionsDetail { public bool ShowDetailTabs { get; set; } public bool EnableMasterViewMode { get; set; } }
    public class GridOptionsPrint { public bool AutoWidth { get; set; } }
    public class OptionsColumnLayout { public bool AddNewColumns { get; set; } public bool RemoveOldColumns { get; set; } }
    public class GridOptionsLayout { public GridOptionsLayout() { Columns = new OptionsColumnLayout(); } public OptionsColumnLayout Columns { get; private set; } }

    /// <summary>
    /// Shows its rows (the data source's rows that pass ActiveFilterString, in list order or the clicked column's
    /// order) as a DataGridView in virtual mode; row handles are positions among the shown rows.
    /// </summary>
    public class GridView : BaseView
    {
        private BaseGridController controller;
        private int focusedRowHandle = GridControl.InvalidRowHandle, updateCount, lastRowCount, echo;
        private string activeFilterString = string.Empty;
        private bool activeFilterEnabled = true, rowModified, columnsDirty = true, pushing;
        private GridColumn sortColumn, focusedColumn;
        private bool sortDescending;
        private DataGridView hooked;
        private object pendingValue;
        private bool hasPendingValue;
        private readonly Dictionary<GridColumn, KeyValuePair<string, ErrorType>> columnErrors = new Dictionary<GridColumn, KeyValuePair<string, ErrorType>>();
        private readonly Dictionary<int, AppearanceObject> rowStyles = new Dictionary<int, AppearanceObject>();

        public GridView() : this(null) { }

        public GridView(GridControl grid)
        {
            Columns = new GridColumnCollection(this);
            FormatConditions = new StyleFormatConditionCollection();
            FormatConditions.Changed += delegate { rowStyles.Clear(); InvalidateGrid(); };
            OptionsBehavior = new GridOptionsBehavior { Changed = OnColumnsChanged };
            OptionsView = new GridOptionsView { Changed = OnColumnsChanged };
            OptionsSelection = new GridOptionsSelection { Changed = OnColumnsChanged };
            OptionsDetail = new GridOptionsDetail();
            OptionsLayout = new GridOptionsLayout();
            OptionsPrint = new GridOptionsPrint();
            if (grid != null) GridControl = grid;
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler RowCountChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        /// <summary>
        /// Never raised in this stub, since master rows are never expanded; DevExpress raises it
        /// after a master row opens its detail.
        /// </summary>
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event FilterControlEventHandler FilterEditorCreated;

        public GridColumnCollection Columns { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsLayout OptionsLayout { get; private set; }
        public GridOptionsPrint OptionsPrint { get; private set; }
        public int DefaultRelationIndex { get; set; }

        /// <summary>The name this kind of view is registered under.</summary>
        protected internal virtual string ViewName { get { return "GridView"; } }

        /// <summary>No server-mode sources exist here, so views always read in-memory lists.</summary>
        public bool IsServerMode { get { return false; } }

        public BaseGridController DataController
        {
            get { return controller ?? (controller = CreateDataController() ?? new GridDataController()); }
        }

        protected internal virtual BaseGridController CreateDataController() { return new GridDataController(); }

        protected internal virtual FilterColumnCollection CreateFilterColumnCollection() { return new ViewFilterColumnCollection(this); }

        public object DataSource { get { return DataController.ListSource; } }
        public override int RowCount { get { return DataController.VisibleListSourceRowCount; } }
        public int DataRowCount { get { return RowCount; } }

        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set { activeFilterString = value ?? string.Empty; RefreshData(); }
        }

        public bool ActiveFilterEnabled
        {
            get { return activeFilterEnabled; }
            set { activeFilterEnabled = value; RefreshData(); }
        }

        public CriteriaOperator ActiveFilterCriteria
        {
            get { return string.IsNullOrEmpty(activeFilterString) ? null : CriteriaOperator.Parse(activeFilterString); }
            set { ActiveFilterString = ReferenceEquals(value, null) ? string.Empty : value.ToString(); }
        }

        public void ApplyColumnsFilter() { RefreshData(); }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRow(IsValidRowHandle(value) ? value : (RowCount > 0 && value >= RowCount ? RowCount - 1 : GridControl.InvalidRowHandle), true); }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (hooked != null && IsActive && hooked.CurrentCell != null) return hooked.Columns[hooked.CurrentCell.ColumnIndex].Tag as GridColumn;
                return focusedColumn;
            }
            set
            {
                focusedColumn = value;
                SyncCurrentCell();
            }
        }

        public override bool IsEditing { get { return hooked != null && IsActive && hooked.IsCurrentCellInEditMode; } }

        public override object GetRow(int rowHandle) { return DataController.GetRow(rowHandle); }
        public object GetFocusedRow() { return GetRow(focusedRowHandle); }

        public DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            DataRowView view = row as DataRowView;
            return view != null ? view.Row : row as DataRow;
        }

        public DataRow GetFocusedDataRow() { return GetDataRow(focusedRowHandle); }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            int index = DataController.GetListSourceRowIndex(rowHandle);
            return index < 0 ? null : DataController.Helper.GetRowValue(index, FindProperty(fieldName));
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(focusedRowHandle, fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(focusedRowHandle, column); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return DisplayText(column, GetRowCellValue(rowHandle, column)); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            int index = DataController.GetListSourceRowIndex(rowHandle);
            if (index < 0 || column == null) return;
            DataController.Helper.SetRowValue(index, FindProperty(column.FieldName), value);
            InvalidateGrid();
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }

        /// <summary>The handle of the row at a list index, or int.MinValue when that row is not shown.</summary>
        public int GetRowHandle(int listSourceIndex) { return DataController.GetControllerRow(listSourceIndex); }
        public int GetRowHandleByListIndex(int listSourceIndex) { return GetRowHandle(listSourceIndex); }
        public int GetDataSourceRowIndex(int rowHandle) { return DataController.GetListSourceRowIndex(rowHandle); }

        public int GetNextVisibleRow(int rowHandle)
        {
            return rowHandle >= -1 && rowHandle + 1 < RowCount ? rowHandle + 1 : GridControl.InvalidRowHandle;
        }

        public int GetPrevVisibleRow(int rowHandle) { return rowHandle > 0 && rowHandle - 1 < RowCount ? rowHandle - 1 : GridControl.InvalidRowHandle; }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }

        /// <summary>The first row whose field holds the value, or int.MinValue.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int handle = 0; handle < RowCount; handle++)
            {
                object cell = GetRowCellValue(handle, fieldName);
                if (Equals(cell, value) || (cell != null && value != null && cell.GetType() != value.GetType() && Convert.ToString(cell) == Convert.ToString(value)))
                    return handle;
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The selected rows; without multi-select, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            List<int> handles = new List<int>();
            if (OptionsSelection.MultiSelect && hooked != null && IsActive)
                foreach (DataGridViewRow row in hooked.SelectedRows) handles.Add(row.Index);
            if (handles.Count == 0 && IsValidRowHandle(focusedRowHandle)) handles.Add(focusedRowHandle);
            handles.Sort();
            return handles.ToArray();
        }

        /// <summary>Selects the row; without multi-select that makes it the focused row.</summary>
        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!OptionsSelection.MultiSelect) FocusedRowHandle = rowHandle;
            else if (hooked != null && IsActive && rowHandle < hooked.RowCount) hooked.Rows[rowHandle].Selected = true;
        }

        public void SelectAll() { if (hooked != null && IsActive && OptionsSelection.MultiSelect) hooked.SelectAll(); }
        public void ClearSelection() { if (hooked != null && IsActive) hooked.ClearSelection(); }

        /// <summary>
        /// GetDetailView always gives null here and IsMasterRowEmpty always true, and the expand,
        /// collapse and group methods that follow do nothing, since the stub has no detail or group
        /// rows; in DevExpress these return, open and close master-detail and group rows.
        /// </summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex) { return null; }
        public int GetVisibleDetailRelationIndex(int rowHandle) { return DefaultRelationIndex; }
        public bool IsMasterRowEmpty(int rowHandle) { return true; }
        public void ExpandMasterRow(int rowHandle) { }
        public void CollapseAllDetails() { }
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) { columnsDirty = true; RefreshData(); } }
        public override void BeginInit() { BeginUpdate(); }
        public override void EndInit() { EndUpdate(); }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        /// <summary>What is under a point given in grid control coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo { HitPoint = point, HitTest = GridHitTest.None };
            if (hooked == null || !IsActive) return info;
            DataGridView.HitTestInfo hit = hooked.HitTest(point.X, point.Y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    info.Column = hooked.Columns[hit.ColumnIndex].Tag as GridColumn;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnButton;
                    break;
                case DataGridViewHitTestType.Cell:
                    // A cell gives Row here, not the RowCell that DevExpress reports for a point
                    // over a cell, though InRow is true for both.
                    info.HitTest = GridHitTest.Row;
                    info.RowHandle = hit.RowIndex;
                    info.Column = hooked.Columns[hit.ColumnIndex].Tag as GridColumn;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = hit.RowIndex;
                    break;
                default:
                    info.HitTest = point.Y > hooked.ColumnHeadersHeight ? GridHitTest.EmptyRow : GridHitTest.EmptyArea;
                    break;
            }
            return info;
        }

        public void PopulateColumns() { PopulateColumns(DataController.Helper.GetProperties(), DataController.ListSource is ITypedList); }
        public void PopulateColumns(DataTable table) { PopulateColumns(table == null ? null : ListBindingHelper.GetListItemProperties(table.DefaultView), true); }

        private void PopulateColumns(PropertyDescriptorCollection properties, bool typed)
        {
            BeginUpdate();
            try
            {
                Columns.Clear();
                if (properties == null) return;
                foreach (PropertyDescriptor property in properties)
                {
                    if (!property.IsBrowsable) continue;
                    // A relation to child rows is a detail level, not a column.
                    if (typeof(IBindingList).IsAssignableFrom(property.PropertyType)) continue;
                    if (!typed && property.ComponentType != null && (property.ComponentType.Namespace ?? string.Empty).StartsWith("DevExpress")) continue;
                    Columns.AddField(property.Name);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BestFitColumns()
        {
            if (hooked == null || !IsActive || hooked.Columns.Count == 0) return;
            if (!OptionsView.ColumnAutoWidth) hooked.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            StoreWidths();
        }

        internal void BestFitColumn(GridColumn column)
        {
            if (hooked == null || !IsActive || OptionsView.ColumnAutoWidth) return;
            foreach (DataGridViewColumn gridColumn in hooked.Columns)
                if (gridColumn.Tag == column) hooked.AutoResizeColumn(gridColumn.Index, DataGridViewAutoSizeColumnMode.AllCells);
            StoreWidths();
        }

        public override void CloseEditor() { if (IsEditing) hooked.EndEdit(); }
        public override void HideEditor() { if (IsEditing) { hooked.CancelEdit(); hooked.EndEdit(); } }
        public void ShowEditor() { if (hooked != null && IsActive && hooked.CurrentCell != null) hooked.BeginEdit(true); }

        /// <summary>Closes the editor and validates the changed focused row; false when the row is not valid.</summary>
        public override bool UpdateCurrentRow()
        {
            CloseEditor();
            return !rowModified || ValidateFocusedRow();
        }

        public void SetColumnError(GridColumn column, string errorText) { SetColumnError(column, errorText, ErrorType.Default); }

        /// <summary>Marks a cell of the focused row (or the row, for a null column) with an error.</summary>
        public void SetColumnError(GridColumn column, string errorText, ErrorType errorType)
        {
            GridColumn key = column ?? RowErrorKey;
            if (string.IsNullOrEmpty(errorText)) columnErrors.Remove(key);
            else columnErrors[key] = new KeyValuePair<string, ErrorType>(errorText, errorType);
            InvalidateGrid();
        }

        public ErrorType GetColumnErrorType(GridColumn column)
        {
            KeyValuePair<string, ErrorType> error;
            return columnErrors.TryGetValue(column ?? RowErrorKey, out error) ? error.Value : ErrorType.None;
        }

        public string GetColumnError(GridColumn column)
        {
            KeyValuePair<string, ErrorType> error;
            return columnErrors.TryGetValue(column ?? RowErrorKey, out error) ? error.Key : string.Empty;
        }

        public bool HasColumnErrors { get { return columnErrors.Count > 0; } }

        public void ClearColumnErrors() { columnErrors.Clear(); InvalidateGrid(); }

        /// <summary>Clears the cell and row errors (the name the validation provider looks up).</summary>
        public void ClearErrors() { ClearColumnErrors(); }

        private static readonly GridColumn RowErrorKey = new GridColumn();

        /// <summary>Opens the filter editor: FilterEditorCreated may replace it (ShowFilterEditor = false).</summary>
        public void ShowFilterEditor(GridColumn column)
        {
            using (FilterControl filterControl = new FilterControl())
            {
                FilterColumnCollection filterColumns = CreateFilterColumnCollection();
                filterControl.SetFilterColumnsCollection(filterColumns);
                filterControl.FilterString = ActiveFilterString;
                FilterControlEventArgs e = new FilterControlEventArgs(filterControl);
                if (FilterEditorCreated != null) FilterEditorCreated(this, e);
                if (!e.ShowFilterEditor) return;
                using (Form form = new Form { Text = "Filter Editor", Size = new Size(520, 300), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false, MaximizeBox = false })
                {
                    FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                    Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                    Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                    buttons.Controls.Add(cancel);
                    buttons.Controls.Add(ok);
                    filterControl.Dock = DockStyle.Fill;
                    form.Controls.Add(filterControl);
                    form.Controls.Add(buttons);
                    form.AcceptButton = ok;
                    form.CancelButton = cancel;
                    if (form.ShowDialog(GridControl == null ? null : GridControl.FindForm()) == DialogResult.OK) ActiveFilterString = filterControl.FilterString;
                    form.Controls.Remove(filterControl);
                }
            }
        }

        internal PropertyDescriptor FindProperty(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return null;
            return DataController.Helper.GetProperties().Find(fieldName, false) ?? DataController.Helper.GetProperties().Find(fieldName, true);
        }

        internal override void OnDataSourceChanged()
        {
            if (!IsActive || GridControl.IsLocked) return;
            IList list = GridControl.List;
            DataController.SetListSource(list);
            DataController.Helper.ResetProperties();
            if (Columns.Count == 0 && list != null) PopulateColumns();
            columnsDirty = true;
            focusedRowHandle = GridControl.InvalidRowHandle;
            RefreshData();
        }

        /// <summary>Works out the shown rows again, keeps the focused row where it can and raises RowCountChanged when the count changes.</summary>
        public override void RefreshData()
        {
            if (!IsActive || updateCount > 0 || GridControl.IsLocked) return;
            object focusedRow = GetRow(focusedRowHandle);
            int previous = focusedRowHandle;
            DataController.Helper.ResetProperties();
            DataController.Refresh(activeFilterEnabled ? activeFilterString : null, sortColumn == null ? null : sortColumn.FieldName, sortDescending);
            rowStyles.Clear();
            Hook();
            echo++;
            try
            {
                if (columnsDirty) BuildColumns();
                SetGridRowCount();
            }
            finally { echo--; }
            int handle = GridControl.InvalidRowHandle;
            if (focusedRow != null)
                for (int i = 0; i < RowCount; i++) if (ReferenceEquals(GetRow(i), focusedRow) || Equals(GetRow(i), focusedRow)) { handle = i; break; }
            if (handle < 0 && RowCount > 0) handle = previous >= 0 && previous < RowCount ? previous : 0;
            SetFocusedRow(handle, true, previous);
            if (RowCount != lastRowCount)
            {
                lastRowCount = RowCount;
                if (RowCountChanged != null) RowCountChanged(this, EventArgs.Empty);
            }
            InvalidateGrid();
        }

        internal void OnColumnsChanged()
        {
            columnsDirty = true;
            if (pushing || !IsActive || updateCount > 0 || GridControl.IsLocked) return;
            Hook();
            echo++;
            try
            {
                BuildColumns();
                SetGridRowCount();
            }
            finally { echo--; }
            SyncCurrentCell();
        }

        private void SetFocusedRow(int handle, bool raise) { SetFocusedRow(handle, raise, focusedRowHandle); }

        private void SetFocusedRow(int handle, bool raise, int previous)
        {
            focusedRowHandle = handle;
            SyncCurrentCell();
            if (previous == handle) return;
            columnErrors.Clear();
            rowModified = false;
            SyncCurrency();
            if (raise && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        /// <summary>Moves the binding context's current item to the focused row, as bound controls expect.</summary>
        private void SyncCurrency()
        {
            if (!IsActive || GridControl.BindingContext == null || GridControl.DataSource == null || !IsValidRowHandle(focusedRowHandle)) return;
            try
            {
                BindingManagerBase manager = GridControl.BindingContext[GridControl.DataSource, GridControl.DataMember];
                int index = GetDataSourceRowIndex(focusedRowHandle);
                if (manager != null && index >= 0 && index < manager.Count && manager.Position != index) manager.Position = index;
            }
            catch (Exception)
            {
                // Sources a binding context can not manage are left alone.
            }
        }

        private void SyncCurrentCell()
        {
            if (hooked == null || !IsActive || hooked.Columns.Count == 0) return;
            echo++;
            try
            {
                if (!IsValidRowHandle(focusedRowHandle) || focusedRowHandle >= hooked.RowCount)
                {
                    if (hooked.CurrentCell != null) hooked.CurrentCell = null;
                    return;
                }
                int column = hooked.CurrentCell != null ? hooked.CurrentCell.ColumnIndex : 0;
                if (focusedColumn != null)
                    foreach (DataGridViewColumn gridColumn in hooked.Columns) if (gridColumn.Tag == focusedColumn) column = gridColumn.Index;
                if (hooked.CurrentCell == null || hooked.CurrentCell.RowIndex != focusedRowHandle || hooked.CurrentCell.ColumnIndex != column)
                    hooked.CurrentCell = hooked[Math.Min(column, hooked.Columns.Count - 1), focusedRowHandle];
            }
            catch (InvalidOperationException)
            {
                // The grid refuses to move while a cell can not be left; focus stays.
            }
            finally { echo--; }
        }

        private void SetGridRowCount()
        {
            if (hooked.Columns.Count == 0) { if (hooked.RowCount > 0) hooked.Rows.Clear(); return; }
            if (hooked.RowCount != RowCount) hooked.RowCount = RowCount;
        }

        private void InvalidateGrid() { if (hooked != null && IsActive) hooked.Invalidate(); }

        private void StoreWidths()
        {
            pushing = true;
            try { foreach (DataGridViewColumn gridColumn in hooked.Columns) if (gridColumn.Tag is GridColumn) ((GridColumn)gridColumn.Tag).Width = gridColumn.Width; }
            finally { pushing = false; }
        }

        private bool CanEdit(GridColumn column)
        {
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.ReadOnly;
        }

        /// <summary>Makes one DataGridView column per visible grid column, left-fixed columns first, in VisibleIndex order.</summary>
        private void BuildColumns()
        {
            columnsDirty = false;
            List<GridColumn> shown = new List<GridColumn>();
            foreach (GridColumn column in Columns) if (column.Visible) shown.Add(column);
            List<GridColumn> all = new List<GridColumn>();
            foreach (GridColumn column in Columns) all.Add(column);
            shown.Sort((a, b) =>
            {
                int fixedOrder = (b.Fixed == FixedStyle.Left).CompareTo(a.Fixed == FixedStyle.Left);
                if (fixedOrder != 0) return fixedOrder;
                return a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : all.IndexOf(a).CompareTo(all.IndexOf(b));
            });
            hooked.Rows.Clear();
            hooked.Columns.Clear();
            hooked.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            hooked.RowHeadersVisible = OptionsView.ShowIndicator;
            hooked.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            hooked.MultiSelect = OptionsSelection.MultiSelect;
            hooked.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            hooked.AllowUserToDeleteRows = false;
            foreach (GridColumn column in shown)
            {
                Type type = Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType;
                DataGridViewColumn gridColumn;
                if (column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && type == typeof(bool))) gridColumn = new DataGridViewCheckBoxColumn();
                else if (column.ColumnEdit is RepositoryItemPictureEdit || typeof(Image).IsAssignableFrom(type)) gridColumn = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                else gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.Tag = column;
                gridColumn.Name = column.Name ?? column.FieldName;
                gridColumn.HeaderText = column.Caption;
                gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                gridColumn.ReadOnly = !CanEdit(column);
                gridColumn.Frozen = column.Fixed == FixedStyle.Left;
                if (!OptionsView.ColumnAutoWidth) gridColumn.Width = Math.Max(column.Width, 20);
                ApplyAppearance(column.AppearanceCell, gridColumn.DefaultCellStyle);
                gridColumn.HeaderCell.Style.Alignment = Alignment(column.AppearanceHeader.TextOptions.HAlignment);
                if (column == sortColumn) gridColumn.HeaderCell.SortGlyphDirection = sortDescending ? SortOrder.Descending : SortOrder.Ascending;
                hooked.Columns.Add(gridColumn);
            }
        }

        private static void ApplyAppearance(AppearanceObject appearance, DataGridViewCellStyle style)
        {
            if (appearance.Options.UseBackColor && appearance.BackColor != Color.Empty) style.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor && appearance.ForeColor != Color.Empty) style.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) style.Font = appearance.Font;
            if (appearance.TextOptions.HAlignment != HorzAlignment.Default) style.Alignment = Alignment(appearance.TextOptions.HAlignment);
        }

        private static DataGridViewContentAlignment Alignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                : alignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        private static string DisplayText(GridColumn column, object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (!column.DisplayFormat.IsEmpty) return column.DisplayFormat.Format(value);
            if (column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(value);
            return Convert.ToString(value);
        }

        /// <summary>The appearance of the first format condition whose expression the row meets, or null.</summary>
        private AppearanceObject RowStyle(int rowHandle)
        {
            AppearanceObject style;
            if (rowStyles.TryGetValue(rowHandle, out style)) return style;
            object row = GetRow(rowHandle);
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                // Only Expression conditions are checked in this stub, and a match colours the
                // whole row whatever Column and ApplyToRow say; DevExpress also evaluates Equal,
                // Between and the other kinds against the Column's value, and it colours only that
                // column's cells unless ApplyToRow is set.
                if (row == null || condition.Condition != FormatConditionEnum.Expression || string.IsNullOrEmpty(condition.Expression)) continue;
                try
                {
                    ExpressionEvaluator evaluator = new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(row.GetType()), CriteriaOperator.Parse(condition.Expression), DataController.Helper.CaseSensitive);
                    if (Equals(evaluator.Evaluate(row), true)) { style = condition.Appearance; break; }
                }
                catch (Exception)
                {
                    // An expression that does not fit the row colours nothing.
                }
            }
            rowStyles[rowHandle] = style;
            return style;
        }

        /// <summary>Connects the view to its grid control's DataGridView the first time it is shown there.</summary>
        private void Hook()
        {
            DataGridView grid = GridControl.Grid;
            if (hooked == grid) return;
            hooked = grid;
            grid.CellValueNeeded += (s, e) => { if (IsActive) CellValueNeeded(e); };
            grid.CellValuePushed += (s, e) => { if (IsActive) CellValuePushed(e); };
            grid.CellValidating += (s, e) => { if (IsActive) CellValidating(e); };
            grid.CellFormatting += (s, e) => { if (IsActive) CellFormatting(e); };
            grid.CellErrorTextNeeded += (s, e) => { if (IsActive && e.RowIndex == focusedRowHandle && e.ColumnIndex >= 0) e.ErrorText = GetColumnError(grid.Columns[e.ColumnIndex].Tag as GridColumn); };
            grid.RowErrorTextNeeded += (s, e) => { if (IsActive && e.RowIndex == focusedRowHandle) e.ErrorText = GetColumnError(null); };
            grid.RowValidating += (s, e) => { if (IsActive && echo == 0 && rowModified && e.RowIndex == focusedRowHandle && !ValidateFocusedRow()) e.Cancel = true; };
            grid.CurrentCellChanged += (s, e) =>
            {
                if (!IsActive || echo > 0 || grid.CurrentCell == null) return;
                focusedColumn = grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;
                if (grid.CurrentCell.RowIndex != focusedRowHandle) SetFocusedRow(grid.CurrentCell.RowIndex, true);
            };
            grid.ColumnHeaderMouseClick += (s, e) => { if (IsActive) HeaderClick(e); };
            grid.ColumnWidthChanged += (s, e) =>
            {
                if (!IsActive || echo > 0 || !(e.Column.Tag is GridColumn)) return;
                pushing = true;
                try { ((GridColumn)e.Column.Tag).Width = e.Column.Width; }
                finally { pushing = false; }
            };
            grid.DataError += (s, e) => { e.ThrowException = false; };
        }

        private void CellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            GridColumn column = hooked.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null) return;
            object value = GetRowCellValue(e.RowIndex, column);
            if (hooked.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                RepositoryItemCheckEdit check = column.ColumnEdit as RepositoryItemCheckEdit;
                e.Value = check != null ? check.GetStateByValue(value) == CheckState.Checked : value is bool && (bool)value;
            }
            else if (hooked.Columns[e.ColumnIndex] is DataGridViewImageColumn) e.Value = value as Image;
            else e.Value = DisplayText(column, value);
        }

        private void CellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            AppearanceObject style = RowStyle(e.RowIndex);
            if (style == null) return;
            // Only the back and fore colours of a matched condition are applied in this stub;
            // DevExpress also applies the condition's font and other appearance settings.
            if (style.Options.UseBackColor && style.BackColor != Color.Empty) e.CellStyle.BackColor = style.BackColor;
            if (style.Options.UseForeColor && style.ForeColor != Color.Empty) e.CellStyle.ForeColor = style.ForeColor;
        }

        /// <summary>Converts what was typed to the field's type; false with a message when it can not be.</summary>
        private bool TryConvert(GridColumn column, object value, out object result, out string error)
        {
            error = string.Empty;
            result = value;
            Type type = column.ColumnType;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || type == typeof(object) || underlying.IsInstanceOfType(value)) return true;
            string text = Convert.ToString(value);
            if (text.Length == 0 && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null)) { result = null; return true; }
            try
            {
                result = TypeDescriptor.GetConverter(underlying).ConvertFromString(text);
                return true;
            }
            catch (Exception ex)
            {
                error = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                return false;
            }
        }

        /// <summary>Raises ValidatingEditor for the value the user entered; an invalid value keeps the editor open.</summary>
        private void CellValidating(DataGridViewCellValidatingEventArgs e)
        {
            hasPendingValue = false;
            if (!hooked.IsCurrentCellInEditMode || !hooked.IsCurrentCellDirty) return;
            GridColumn column = hooked.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null) return;
            object value;
            string error;
            if (!TryConvert(column, e.FormattedValue, out value, out error))
            {
                SetColumnError(column, error, ErrorType.Critical);
                e.Cancel = true;
                return;
            }
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
            RaiseValidatingEditor(args);
            if (!args.Valid)
            {
                SetColumnError(column, args.ErrorText, ErrorType.Critical);
                e.Cancel = true;
                return;
            }
            pendingValue = args.Value;
            hasPendingValue = true;
        }

        private void CellValuePushed(DataGridViewCellValueEventArgs e)
        {
            GridColumn column = hooked.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null) return;
            object value;
            string error;
            if (hasPendingValue) value = pendingValue;
            else if (!TryConvert(column, e.Value, out value, out error)) return;
            hasPendingValue = false;
            int index = DataController.GetListSourceRowIndex(e.RowIndex);
            if (index < 0) return;
            DataController.Helper.SetRowValue(index, FindProperty(column.FieldName), value);
            rowModified = true;
            rowStyles.Remove(e.RowIndex);
        }

        /// <summary>Raises ValidateRow for the changed focused row and, when it is not valid, InvalidRowException.</summary>
        private bool ValidateFocusedRow()
        {
            ValidateRowEventArgs args = new ValidateRowEventArgs(focusedRowHandle, GetRow(focusedRowHandle));
            if (ValidateRow != null) ValidateRow(this, args);
            if (args.Valid)
            {
                rowModified = false;
                SetColumnError(null, string.Empty, ErrorType.None);
                return true;
            }
            InvalidRowExceptionEventArgs invalid = new InvalidRowExceptionEventArgs(focusedRowHandle, args.Row, args.ErrorText);
            if (InvalidRowException != null) InvalidRowException(this, invalid);
            switch (invalid.ExceptionMode)
            {
                case ExceptionMode.Ignore:
                    rowModified = false;
                    return true;
                case ExceptionMode.ThrowException:
                    throw new InvalidOperationException(invalid.ErrorText);
                case ExceptionMode.DisplayError:
                    SetColumnError(null, invalid.ErrorText, ErrorType.Critical);
                    // This stub shows only an OK box, and the row's changes stay; DevExpress asks
                    // whether to correct the value and, on No, undoes the row's changes.
                    MessageBox.Show(GridControl.FindForm(), invalid.ErrorText, invalid.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                default:
                    SetColumnError(null, invalid.ErrorText, ErrorType.Critical);
                    return false;
            }
        }

        /// <summary>A left click sorts by the column (again: the other way); a right click offers the column menu.</summary>
        private void HeaderClick(DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = e.ColumnIndex >= 0 ? hooked.Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (column == null) return;
            if (e.Button == MouseButtons.Left)
            {
                // Only one sort column is kept in this stub; DevExpress also sorts by several
                // columns with Shift+click and clears a column's sort with Ctrl+click.
                sortDescending = sortColumn == column && !sortDescending;
                sortColumn = column;
                columnsDirty = true;
                RefreshData();
            }
            else if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("Clear Sorting", null, delegate { sortColumn = null; columnsDirty = true; RefreshData(); });
                menu.Items.Add("Best Fit", null, delegate { BestFitColumns(); });
                menu.Items.Add("Filter Editor...", null, delegate { ShowFilterEditor(column); });
                if (!string.IsNullOrEmpty(ActiveFilterString)) menu.Items.Add("Clear Filter", null, delegate { ActiveFilterString = string.Empty; });
                menu.Closed += delegate { hooked.BeginInvoke(new MethodInvoker(menu.Dispose)); };
                menu.Show(hooked, hooked.PointToClient(Control.MousePosition));
            }
        }
    }
}
