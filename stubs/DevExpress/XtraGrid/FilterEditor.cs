// Stand-in for the DevExpress.XtraGrid.FilterEditor types: the filter columns a grid view offers its filter editor.
using System;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.FilterEditor
{
    /// <summary>A filter column taken from a grid column.</summary>
    public class GridFilterColumn : FilterColumn
    {
        public GridFilterColumn(GridColumn column) { GridColumn = column; }

        public GridColumn GridColumn { get; private set; }
        public override string ColumnCaption { get { return GridColumn.Caption; } }
        public override string FieldName { get { return GridColumn.FieldName; } }
        public override Type ColumnType { get { return GridColumn.ColumnType; } }

        protected override RepositoryItem CreateRepository() { return GridColumn.ColumnEdit ?? base.CreateRepository(); }
    }

    /// <summary>One filter column per column of a grid view, each made by CreateFilterColumn.</summary>
    public class ViewFilterColumnCollection : FilterColumnCollection
    {
        public ViewFilterColumnCollection(GridView view)
        {
            View = view;
            foreach (GridColumn column in view.Columns)
            {
                FilterColumn filterColumn = CreateFilterColumn(column);
                if (filterColumn != null) Add(filterColumn);
            }
        }

        public GridView View { get; private set; }

        protected virtual FilterColumn CreateFilterColumn(GridColumn column) { return new GridFilterColumn(column); }
    }
}
