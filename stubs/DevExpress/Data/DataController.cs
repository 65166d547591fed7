// Stand-in for the DevExpress.Data grid data controllers and their list helpers: the rows a grid view shows, after its filter and sort.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Helpers;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    /// <summary>Holds the list a view shows and the helper that reads it.</summary>
    public abstract class DataControllerBase : IDisposable
    {
        private IList listSource;
        private BaseDataControllerHelper helper;

        public IList ListSource { get { return listSource; } }

        public BaseDataControllerHelper Helper
        {
            get { return helper ?? (helper = CreateHelper() ?? new ListDataControllerHelper(this)); }
        }

        internal void SetListSource(IList list)
        {
            listSource = list;
            helper = null;
        }

        protected virtual BaseDataControllerHelper CreateHelper()
        {
            if (listSource == null) return new BaseDataControllerHelper(this);
            if (listSource is DataView) return new DataViewDataControllerHelper(this);
            if (listSource is BindingSource) return new BindingSourceDataControllerHelper(this);
            return new ListDataControllerHelper(this);
        }

        public virtual void Dispose() { }
    }

    /// <summary>The visible rows of a grid view: list indexes that pass the filter, in sort order.</summary>
    public abstract class BaseGridController : DataControllerBase
    {
        private List<int> visible = new List<int>();

        public int VisibleListSourceRowCount { get { return visible.Count; } }
        public int ListSourceRowCount { get { return Helper.Count; } }

        /// <summary>The list index of a row handle, or -1.</summary>
        public int GetListSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < visible.Count ? visible[rowHandle] : -1;
        }

        /// <summary>The row handle of a list index, or int.MinValue when the row is not shown.</summary>
        public int GetControllerRow(int listSourceIndex)
        {
            int handle = visible.IndexOf(listSourceIndex);
            return handle >= 0 ? handle : int.MinValue;
        }

        public object GetRow(int rowHandle)
        {
            int index = GetListSourceRowIndex(rowHandle);
            return index < 0 ? null : Helper.GetRow(index);
        }

        /// <summary>Works out the shown rows again: those the filter accepts (all when the filter cannot be read), sorted by the sort field.</summary>
        internal void Refresh(string filter, string sortField, bool descending)
        {
            List<int> rows = new List<int>();
            int count = Helper.Count;
            for (int i = 0; i < count; i++) rows.Add(i);
            if (!string.IsNullOrEmpty(filter))
            {
                try
                {
                    CriteriaOperator criteria = CriteriaOperator.Parse(filter);
                    List<int> kept = new List<int>();
                    ExpressionEvaluator evaluator = null;
                    foreach (int i in rows)
                    {
                        object row = Helper.GetRow(i);
                        if (row == null) continue;
                        if (evaluator == null) evaluator = new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(row.GetType()), criteria, Helper.CaseSensitive);
                        if (Equals(evaluator.Evaluate(row), true)) kept.Add(i);
                    }
                    rows = kept;
                }
                catch (Exception)
                {
                    // A filter that does not fit the rows leaves them all shown.
                }
            }
            if (!string.IsNullOrEmpty(sortField))
            {
                PropertyDescriptor property = Helper.GetProperties().Find(sortField, false);
                if (property != null)
                {
                    List<KeyValuePair<int, object>> keyed = rows.ConvertAll(i => new KeyValuePair<int, object>(i, Helper.GetRowValue(i, property)));
                    keyed.Sort((a, b) => CompareValues(a.Value, b.Value) * (descending ? -1 : 1));
                    rows = keyed.ConvertAll(k => k.Key);
                }
            }
            visible = rows;
        }

        private static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is IComparable && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
    }

    public class GridDataController : BaseGridController
    {
    }

    public class ServerModeDataController : BaseGridController
    {
    }
}

namespace DevExpress.Data.Helpers
{
    /// <summary>Reads rows, fields and values of the controller's list; CaseSensitive is how the filter compares text.</summary>
    public class BaseDataControllerHelper
    {
        private PropertyDescriptorCollection properties;

        public BaseDataControllerHelper(DataControllerBase controller) { Controller = controller; }

        public DataControllerBase Controller { get; private set; }
        public IList List { get { return Controller.ListSource; } }
        public virtual bool CaseSensitive { get { return true; } }
        public virtual int Count { get { return List == null ? 0 : List.Count; } }

        public virtual object GetRow(int listIndex)
        {
            return List != null && listIndex >= 0 && listIndex < List.Count ? List[listIndex] : null;
        }

        /// <summary>The fields of the list's rows; a list of plain objects takes the fields of its first row.</summary>
        public virtual PropertyDescriptorCollection GetProperties()
        {
            if (properties != null) return properties;
            if (List == null) return PropertyDescriptorCollection.Empty;
            Type itemType = ListBindingHelper.GetListItemType(List);
            if ((itemType == null || itemType == typeof(object)) && !(List is ITypedList) && List.Count > 0 && List[0] != null)
                return properties = TypeDescriptor.GetProperties(List[0]);
            return properties = ListBindingHelper.GetListItemProperties(List);
        }

        internal void ResetProperties() { properties = null; }

        public virtual object GetRowValue(int listIndex, PropertyDescriptor property)
        {
            object row = GetRow(listIndex);
            if (row == null || property == null) return null;
            try { return property.GetValue(row); }
            catch (Exception) { return null; }
        }

        public virtual void SetRowValue(int listIndex, PropertyDescriptor property, object value)
        {
            object row = GetRow(listIndex);
            if (row != null && property != null && !property.IsReadOnly) property.SetValue(row, value);
        }
    }

    public class ListDataControllerHelper : BaseDataControllerHelper
    {
        public ListDataControllerHelper(DataControllerBase controller) : base(controller) { }
    }

    /// <summary>Rows of a DataView; text compares as the table says (case-insensitive by default).</summary>
    public class DataViewDataControllerHelper : ListDataControllerHelper
    {
        public DataViewDataControllerHelper(DataControllerBase controller) : base(controller) { }

        public override bool CaseSensitive
        {
            get
            {
                DataView view = List as DataView;
                return view != null && view.Table != null && view.Table.CaseSensitive;
            }
        }
    }

    public class BindingSourceDataControllerHelper : ListDataControllerHelper
    {
        public BindingSourceDataControllerHelper(DataControllerBase controller) : base(controller) { }

        public override bool CaseSensitive
        {
            get
            {
                BindingSource source = List as BindingSource;
                DataView view = source == null ? null : source.List as DataView;
                return view == null || view.Table == null || view.Table.CaseSensitive;
            }
        }
    }
}
