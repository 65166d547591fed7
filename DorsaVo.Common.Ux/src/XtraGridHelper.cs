/*
 * Static helpers that set up and query DevExpress grid views: default view options, column colors
 * and read-only state, column visibility and order from a list, row style rules, popup menus, and
 * reading or setting the focused row. Row lookups go through reflection so they work from the base
 * view type, and column colors go through FormSkinningTools.GetSystemColor. The editable and
 * read-only color helpers are shared by the column-enabling and read-only methods, so a column's
 * color tracks its edit state. None of the methods keep state between calls.
 */
namespace DorsaVo.Common.Ux
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DorsaVo.Common.Interface.Ux;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public static class XtraGridHelper
    {
        /// <summary>
        /// Looks up the detail view shown under the focused row, using that row's visible relation
        /// index; nothing is resized when no detail is open or the detail is not a GridView.
        /// </summary>
        public static void BestFitDetailView(GridView view)
        {
            int rowHandle = view.FocusedRowHandle;
            GridView detailView = view.GetDetailView(rowHandle, view.GetVisibleDetailRelationIndex(rowHandle)) as GridView;
            if (detailView != null) detailView.BestFitColumns();
        }

        public static void EnableColumnColor(GridColumnCollection gridColumnCollection, bool enabled)
        {
            // Only columns that allow editing and are not read-only are recolored, so read-only
            // columns keep their shading whatever the enabled flag is.
            foreach (GridColumn column in gridColumnCollection)
            {
                if (column.ReadOnly) continue;
                if (!column.OptionsColumn.AllowEdit)
                    continue;
                if (enabled) XtraGridHelper.SetEditableColumnColor(column);
                else XtraGridHelper.SetReadOnlyColumnColor(column);
            }
        }

        //http://www.devexpress.com/Support/Center/p/A1780.aspx
        public static int GetGridRowHandleFromDataSourceIndex(BaseView gridView, int dataSourceIndex)
        {
            // The row handle is found by calling GetRowHandleByListIndex through reflection; -1 is
            // returned when the view's type has no such method.
            int gridRowHandle = -1;
            MethodInfo mi = gridView.GetType().GetMethod("GetRowHandleByListIndex");
            if (mi != null)
            {
                object rowHandle = mi.Invoke(gridView, new object[] { dataSourceIndex });
                gridRowHandle = (int)rowHandle;
            }
            return gridRowHandle;
        }

        public static T GetMainGridViewFocusedRowObject<T>(this DevExpress.XtraGrid.Views.Base.BaseView gridView)
        {
            // Extension returning the row object of the first selected row cast to T, or
            // default(T) when the view is null or no row is selected.
            T rvalue = default(T);
            // Important! Only use the first selected row regardless if it is multi-select enabled.
            if (gridView != null)
            {
                // The parameterless GetSelectedRows overload is looked up by reflection on the
                // runtime view type and asked for its selected row handles.
                MethodInfo gsri = gridView.GetType().GetMethod("GetSelectedRows", new System.Type[] { });
                int[] selectedRows = (int[])gsri.Invoke(gridView, null);

                if (selectedRows.Length > 0)
                {
                    rvalue = (T)gridView.GetRow(selectedRows[0]);
                }
            }
            return rvalue;
        }

        public static bool GridViewItemIsEditable(object objectToEdit, string FocusedColumnName)
        {
            // A property that cannot be found by this name counts as not editable.
            PropertyInfo pi = objectToEdit.GetType().GetProperty(FocusedColumnName);
            if (pi == null)
                return false;
            bool ice = pi.CanWrite;
            if (ice) // A read/write property, but the attribute can override it anyway.
            {
                // Inherited attributes are included, and only the first XpoDataPropertyUxAttribute
                // is checked; a ReadOnly flag or any non-default Visibility makes a writable
                // property not editable.
                foreach (var attribute in System.Attribute.GetCustomAttributes(pi, true))
                {
                    if (attribute is XpoDataPropertyUxAttribute)
                    {
                        if ((attribute as XpoDataPropertyUxAttribute).ReadOnly || (attribute as XpoDataPropertyUxAttribute).Visibility != default(ColumnVisibility))
                        {
                            ice = false;
                        }
                        break;
                    }
                }
            }
            return ice;
        }

        /// <summary>
        /// Use this method to force an editor within to be posted to its data source.
        /// </summary>
        /// <param name="view">The view to be inspected to see if it is in Editing mode.</param>
        public static void PostViewEditor(BaseView view)
        {
            // Closing the editor pushes its value into the row, and UpdateCurrentRow then commits
            // that row to the data source; nothing is done when no editor is open.
            if (view.IsEditing)
            {
                view.CloseEditor();
                bool b = view.UpdateCurrentRow();
            }
        }

        public static void SetColumnColor(GridColumn column, Color backColor, Color foreColor)
        {
#pragma warning disable 618
            column.AppearanceCell.BackColor = backColor;
            column.AppearanceCell.BackColor2 = backColor;
#pragma warning restore 618
            column.AppearanceCell.ForeColor = foreColor;
        }

        public static void SetColumnReadOnly(GridColumn column)
        {
            // Sets the read-only color and switches off both AllowEdit and ReadOnly editing, so
            // the column looks and acts read-only.
            XtraGridHelper.SetReadOnlyColumnColor(column);
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
        }

        public static void SetDefaultValues(GridView view)
        {
            XtraGridHelper.SetDefaultValues(view, false);
        }

        public static void SetDefaultValues(GridView view, bool readOnly)
        {
            // Editable and ReadOnly are always set as opposites from the one flag.
            view.OptionsBehavior.Editable = !readOnly;
            view.OptionsBehavior.ReadOnly = readOnly;
            // Restoring a saved layout then neither adds columns missing from it nor removes
            // columns it does not list.
            view.OptionsLayout.Columns.AddNewColumns = false;
            view.OptionsLayout.Columns.RemoveOldColumns = false;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsDetail.ShowDetailTabs = false;
        }

        public static void SetEditableColumnColor(GridColumn column)
        {
            XtraGridHelper.SetColumnColor(column, FormSkinningTools.GetSystemColor(SystemColors.Window), FormSkinningTools.GetSystemColor(SystemColors.ControlText));
        }

        public static void SetReadOnlyColumnColor(GridColumn column)
        {
            XtraGridHelper.SetColumnColor(column, FormSkinningTools.GetSystemColor(SystemColors.ControlLight), FormSkinningTools.GetSystemColor(SystemColors.ControlText));
        }

        public static void ShowPopupMenu(GridHitInfo hitInfo, PopupMenu popupMenu)
        {
            // The menu opens only for hits on a row, the empty row, a column, or the empty area,
            // at the current mouse position in screen coordinates.
            if (hitInfo.HitTest == GridHitTest.Row
                || hitInfo.HitTest == GridHitTest.EmptyRow
                || hitInfo.HitTest == GridHitTest.Column
                || hitInfo.HitTest == GridHitTest.EmptyArea
                )
                popupMenu.ShowPopup(Control.MousePosition);
        }

        public static void SetDisplayableProperties(GridView gridView, string displayableProperties)
        {
            // The list is split on ';'. Every grid column whose field name is not in the list is
            // hidden.
            System.Collections.Generic.List<string> columns = new System.Collections.Generic.List<string>(displayableProperties.Split(';'));
            foreach (GridColumn column in gridView.Columns)
            {
                if (!columns.Contains(column.FieldName))
                    column.Visible = false;
            }
            int i = 0;
            // Listed columns get visible indexes in list order; a name with no column is skipped
            // without using an index, so "Name;Age;Foo" gives Name 0 and Age 1.
            foreach (string fieldName in columns)
            {
                GridColumn column = gridView.Columns[fieldName];
                if (column == null) continue;
                column.VisibleIndex = i++;
            }
        }

        public static void SetRowStyle(this GridView gridView, string expression, Color backColor, Color foreColor)
        {
            // Each call adds another expression-based condition; none are replaced or checked for
            // duplicates.
            var formatCondition = new StyleFormatCondition();
            formatCondition.Appearance.BackColor = backColor;
            formatCondition.Appearance.ForeColor = foreColor;
            formatCondition.Appearance.Options.UseBackColor = true;
            formatCondition.Appearance.Options.UseForeColor = true;
            formatCondition.Condition = FormatConditionEnum.Expression;
            formatCondition.Expression = expression;
            gridView.FormatConditions.Add(formatCondition);
        }

        public static void SetMainGridViewFocusedRowObject(this GridView gridView, string fieldName, object value)
        {
            // LocateByValue gives int.MinValue when no row matches; then the first row is used if
            // the view has rows.
            int i = gridView.LocateByValue(fieldName, value);
            if (i == int.MinValue)
                if (gridView.RowCount > 0) i = 0;

            // With no match and no rows the handle becomes -1, and the view is left unchanged.
            if (i == int.MinValue) i = -1; // Not there.
            if (i >= 0)
            {
                gridView.FocusedRowHandle = i;
                gridView.SelectRow(i);
            }
        }


    }
}
