// Stand-in for the DevExpress.XtraEditors.Filtering types the project uses (filter columns offered by a FilterControl, filter editor event args).
using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Filtering
{
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup, Blob }

    /// <summary>A field the user can filter on: caption, field name, type and the editor for its values.</summary>
    public abstract class FilterColumn : IComparable
    {
        private RepositoryItem columnEditor;

        public abstract string ColumnCaption { get; }
        public abstract string FieldName { get; }
        public abstract Type ColumnType { get; }
        public virtual Image Image { get { return null; } }

        public virtual FilterColumnClauseClass ClauseClass
        {
            get
            {
                Type type = ColumnType;
                if (type == null) return FilterColumnClauseClass.Generic;
                type = Nullable.GetUnderlyingType(type) ?? type;
                if (type == typeof(string)) return FilterColumnClauseClass.String;
                if (type == typeof(DateTime)) return FilterColumnClauseClass.DateTime;
                if (type == typeof(byte[]) || typeof(Image).IsAssignableFrom(type)) return FilterColumnClauseClass.Blob;
                return FilterColumnClauseClass.Generic;
            }
        }

        public virtual RepositoryItem ColumnEditor
        {
            get { return columnEditor ?? (columnEditor = CreateRepository()); }
        }

        protected virtual RepositoryItem CreateRepository() { return new RepositoryItemTextEdit(); }

        public virtual int CompareTo(object obj)
        {
            FilterColumn other = obj as FilterColumn;
            return string.Compare(ColumnCaption, other == null ? null : other.ColumnCaption, StringComparison.CurrentCulture);
        }

        public override string ToString() { return ColumnCaption; }
    }

    /// <summary>A filter column not bound to a grid column: its values are given at construction.</summary>
    public class UnboundFilterColumn : FilterColumn
    {
        private readonly string columnCaption;
        private readonly string fieldName;
        private readonly Type columnType;
        private readonly RepositoryItem columnEdit;
        private readonly FilterColumnClauseClass clauseClass;

        public UnboundFilterColumn(string columnCaption, string fieldName, Type columnType, RepositoryItem columnEdit, FilterColumnClauseClass clauseClass)
        {
            this.columnCaption = columnCaption;
            this.fieldName = fieldName;
            this.columnType = columnType;
            this.columnEdit = columnEdit;
            this.clauseClass = clauseClass;
        }

        public override string ColumnCaption { get { return columnCaption; } }
        public override string FieldName { get { return fieldName; } }
        public override Type ColumnType { get { return columnType; } }
        public override FilterColumnClauseClass ClauseClass { get { return clauseClass; } }
        protected override RepositoryItem CreateRepository() { return columnEdit ?? base.CreateRepository(); }
    }

    public class FilterColumnCollection : CollectionBase, IDisposable
    {
        public FilterColumn this[int index] { get { return (FilterColumn)List[index]; } }

        public FilterColumn this[string fieldName]
        {
            get
            {
                foreach (FilterColumn column in List)
                    if (column.FieldName == fieldName) return column;
                return null;
            }
        }

        public int Add(FilterColumn column) { return List.Add(column); }
        public void Remove(FilterColumn column) { List.Remove(column); }
        public bool Contains(FilterColumn column) { return List.Contains(column); }
        public int IndexOf(FilterColumn column) { return List.IndexOf(column); }

        /// <summary>Sorts the columns by caption.</summary>
        public void Sort() { InnerList.Sort(); }

        public virtual void Dispose() { InnerList.Clear(); }
    }

    public class FilterControlEventArgs : EventArgs
    {
        public FilterControlEventArgs(FilterControl filterControl) { FilterControl = filterControl; ShowFilterEditor = true; }
        public FilterControl FilterControl { get; private set; }
        public bool ShowFilterEditor { get; set; }
    }

    public delegate void FilterControlEventHandler(object sender, FilterControlEventArgs e);
}
