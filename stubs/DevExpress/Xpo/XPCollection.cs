// Stand-in for DevExpress.Xpo XPCollection, XPCollection<T>, XPView and their sorting and binding types.
namespace DevExpress.Xpo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.Data.Filtering;
    using DevExpress.Data.Filtering.Helpers;
    using DevExpress.Xpo.DB;
    using DevExpress.Xpo.Metadata;

    [Flags]
    public enum CollectionBindingBehavior
    {
        AllowNone = 0,
        AllowNew = 1,
        AllowRemove = 2
    }

    public class SortProperty
    {
        public SortProperty(string propertyName, SortingDirection direction)
        {
            this.PropertyName = propertyName;
            this.Direction = direction;
        }

        internal string PropertyName { get; private set; }

        internal SortingDirection Direction { get; private set; }
    }

    public class SortingCollection : IEnumerable<SortProperty>
    {
        private readonly List<SortProperty> properties;

        public SortingCollection(params SortProperty[] sortProperties)
        {
            this.properties = sortProperties.ToList();
        }

        public IEnumerator<SortProperty> GetEnumerator()
        {
            return this.properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The persistent objects of a class that meet a criteria, read from the session on first use
    /// (Count, an index, foreach or Load), or the objects of one side of an association. Add and
    /// Remove change the collection only; in an association they link and unlink the two objects.
    /// Bound to a grid it lists the objects, shows the properties named in DisplayableProperties
    /// (all when empty), and can add new objects and remove objects as BindingBehavior allows.
    /// </summary>
    public abstract class XPBaseCollection : IList, IBindingList, ITypedList, ISupportInitialize, IDisposable
    {
        private readonly XPBaseObject owner;
        private readonly XPMemberInfo ownerMember;
        private readonly bool inTransaction;
        private List<object> items;
        private SortingCollection sorting;

        internal XPBaseCollection(Session session, Type objectType, CriteriaOperator criteria, bool inTransaction)
        {
            this.Session = session;
            this.ObjectType = objectType;
            this.Criteria = criteria;
            this.inTransaction = inTransaction;
            this.BindingBehavior = CollectionBindingBehavior.AllowNew | CollectionBindingBehavior.AllowRemove;
        }

        internal XPBaseCollection(XPBaseObject owner, XPMemberInfo member)
            : this(owner.Session, member.CollectionElementType.ClassType, null, true)
        {
            this.owner = owner;
            this.ownerMember = member;
        }

        public event ListChangedEventHandler ListChanged;

        internal Session Session { get; private set; }

        internal Type ObjectType { get; private set; }

        internal CriteriaOperator Criteria { get; private set; }

        public CollectionBindingBehavior BindingBehavior { get; set; }

        /// <summary>Property names, separated by ';' or ','; names the objects do not have are left out.</summary>
        public string DisplayableProperties { get; set; }

        public SortingCollection Sorting
        {
            get
            {
                return this.sorting;
            }

            set
            {
                this.sorting = value;
                if (this.items != null)
                {
                    this.items = this.Sort(this.items);
                    this.OnListChanged(ListChangedType.Reset, -1);
                }
            }
        }

        public int Count
        {
            get { return this.Items.Count; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        bool IBindingList.AllowEdit
        {
            get { return true; }
        }

        bool IBindingList.AllowNew
        {
            get { return (this.BindingBehavior & CollectionBindingBehavior.AllowNew) != 0 && this.Session != null && this.ObjectType != null && !this.ObjectType.IsAbstract; }
        }

        bool IBindingList.AllowRemove
        {
            get { return (this.BindingBehavior & CollectionBindingBehavior.AllowRemove) != 0; }
        }

        bool IBindingList.IsSorted
        {
            get { return false; }
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { return ListSortDirection.Ascending; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return null; }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get { return true; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return false; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return false; }
        }

        internal List<object> Items
        {
            get
            {
                this.Load();
                return this.items;
            }
        }

        object IList.this[int index]
        {
            get { return this.Items[index]; }
            set { throw new NotSupportedException("Objects are added to an XPCollection with Add."); }
        }

        public void Load()
        {
            if (this.items == null)
            {
                this.items = this.Sort(this.Fetch());
            }
        }

        /// <summary>Runs over a copy, so the collection may change meanwhile.</summary>
        public IEnumerator GetEnumerator()
        {
            return this.Items.ToList().GetEnumerator();
        }

        public void Dispose()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        int IList.Add(object value)
        {
            return this.AddItem(value);
        }

        void IList.Clear()
        {
            foreach (object item in this.Items.ToList())
            {
                this.RemoveItem(item);
            }
        }

        bool IList.Contains(object value)
        {
            return this.Items.Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return this.Items.IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException("Objects are added to an XPCollection with Add.");
        }

        void IList.Remove(object value)
        {
            this.RemoveItem(value);
        }

        void IList.RemoveAt(int index)
        {
            this.RemoveItem(this.Items[index]);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)this.Items).CopyTo(array, index);
        }

        object IBindingList.AddNew()
        {
            object created = Activator.CreateInstance(this.ObjectType, this.Session);
            this.AddItem(created);
            return created;
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException("Set Sorting to sort an XPCollection.");
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException("An XPCollection is not searched by property.");
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.RemoveSort()
        {
        }

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (this.ObjectType == null)
            {
                return PropertyDescriptorCollection.Empty;
            }

            PropertyDescriptorCollection all = TypeDescriptor.GetProperties(this.ObjectType);
            IEnumerable<PropertyDescriptor> shown = string.IsNullOrEmpty(this.DisplayableProperties)
                ? all.Cast<PropertyDescriptor>().Where(p => typeof(XPBaseObject).GetProperty(p.Name) == null)
                : this.DisplayableProperties.Split(';', ',').Select(name => all.Find(name.Trim(), false)).Where(p => p != null);
            return new PropertyDescriptorCollection(shown.ToArray());
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return this.ObjectType == null ? string.Empty : this.ObjectType.Name;
        }

        internal object ItemAt(int index)
        {
            return this.Items[index];
        }

        internal int IndexOfItem(object item)
        {
            return this.Items.IndexOf(item);
        }

        internal object FindByKey(object key)
        {
            return this.Items.FirstOrDefault(o => Equals(((XPBaseObject)o).Key, key));
        }

        /// <summary>Adds an object not in the collection yet (linking it in an association); gives its index.</summary>
        internal int AddItem(object item)
        {
            int index = this.Items.IndexOf(item);
            if (index >= 0)
            {
                return index;
            }

            this.Items.Add(item);
            if (this.owner != null)
            {
                this.Session.ChangeLink(this.owner, this.ownerMember, (XPBaseObject)item, true);
            }

            this.OnListChanged(ListChangedType.ItemAdded, this.Items.Count - 1);
            return this.Items.Count - 1;
        }

        internal bool RemoveItem(object item)
        {
            int index = this.Items.IndexOf(item);
            if (index < 0)
            {
                return false;
            }

            this.Items.RemoveAt(index);
            if (this.owner != null)
            {
                this.Session.ChangeLink(this.owner, this.ownerMember, (XPBaseObject)item, false);
            }

            this.OnListChanged(ListChangedType.ItemDeleted, index);
            return true;
        }

        /// <summary>Follows a link change made from the other side of the association.</summary>
        internal void Mirror(object item, bool add)
        {
            if (this.items == null)
            {
                return;
            }

            int index = this.items.IndexOf(item);
            if (add && index < 0)
            {
                this.items.Add(item);
                this.OnListChanged(ListChangedType.ItemAdded, this.items.Count - 1);
            }
            else if (!add && index >= 0)
            {
                this.items.RemoveAt(index);
                this.OnListChanged(ListChangedType.ItemDeleted, index);
            }
        }

        internal void Reset()
        {
            this.items = null;
            this.OnListChanged(ListChangedType.Reset, -1);
        }

        private List<object> Fetch()
        {
            if (this.owner != null)
            {
                return this.Session.LoadAssociation(this.owner, this.ownerMember);
            }

            if (this.Session == null || this.ObjectType == null)
            {
                return new List<object>();
            }

            return this.Session.GetObjects(this.ObjectType, this.Criteria, this.inTransaction).Cast<object>().ToList();
        }

        private List<object> Sort(List<object> list)
        {
            if (this.sorting == null || !this.sorting.Any())
            {
                return list;
            }

            EvaluationContext rules = new EvaluationContext(false);
            IComparer<object> comparer = Comparer<object>.Create((a, b) => rules.Compare(a, b) ?? (a == null ? -1 : 1));
            IOrderedEnumerable<object> ordered = null;
            foreach (SortProperty property in this.sorting)
            {
                Func<object, object> value = o => EvaluationContext.GetMemberValue(o, property.PropertyName);
                bool ascending = property.Direction == SortingDirection.Ascending;
                ordered = ordered == null
                    ? (ascending ? list.OrderBy(value, comparer) : list.OrderByDescending(value, comparer))
                    : (ascending ? ordered.ThenBy(value, comparer) : ordered.ThenByDescending(value, comparer));
            }

            return ordered.ToList();
        }

        private void OnListChanged(ListChangedType type, int index)
        {
            ListChangedEventHandler handler = this.ListChanged;
            if (handler != null)
            {
                handler(this, new ListChangedEventArgs(type, index));
            }
        }
    }

    public class XPCollection : XPBaseCollection
    {
        /// <summary>An empty collection (as the designer makes it).</summary>
        public XPCollection()
            : base(null, null, null, false)
        {
        }

        public XPCollection(Session session, Type objType)
            : this(session, objType, null)
        {
        }

        public XPCollection(Session session, Type objType, CriteriaOperator theCriteria)
            : base(session, objType, theCriteria, false)
        {
        }

        public XPCollection(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Session session, Type objType, CriteriaOperator condition)
            : base(session, objType, condition, criteriaEvaluationBehavior == PersistentCriteriaEvaluationBehavior.InTransaction)
        {
        }

        public object this[int index]
        {
            get { return this.ItemAt(index); }
        }

        public int Add(object newObject)
        {
            return this.AddItem(newObject);
        }

        public bool Remove(object theObject)
        {
            return this.RemoveItem(theObject);
        }
    }

    public class XPCollection<T> : XPBaseCollection, IList<T>
    {
        public XPCollection(Session session)
            : this(session, null)
        {
        }

        public XPCollection(Session session, CriteriaOperator theCriteria)
            : base(session, typeof(T), theCriteria, false)
        {
        }

        public XPCollection(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Session session, CriteriaOperator condition)
            : base(session, typeof(T), condition, criteriaEvaluationBehavior == PersistentCriteriaEvaluationBehavior.InTransaction)
        {
        }

        internal XPCollection(XPBaseObject owner, XPMemberInfo member)
            : base(owner, member)
        {
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        public T this[int index]
        {
            get { return (T)this.ItemAt(index); }
        }

        T IList<T>.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException("Objects are added to an XPCollection with Add."); }
        }

        public int Add(T newObject)
        {
            return this.AddItem(newObject);
        }

        public bool Remove(T theObject)
        {
            return this.RemoveItem(theObject);
        }

        public bool Contains(T theObject)
        {
            return this.IndexOf(theObject) >= 0;
        }

        public int IndexOf(T theObject)
        {
            return this.IndexOfItem(theObject);
        }

        /// <summary>The object of the collection with the given key, or null.</summary>
        public T Lookup(object key)
        {
            return (T)this.FindByKey(key);
        }

        public new IEnumerator<T> GetEnumerator()
        {
            return this.Items.Cast<T>().ToList().GetEnumerator();
        }

        void ICollection<T>.Add(T item)
        {
            this.Add(item);
        }

        void ICollection<T>.Clear()
        {
            ((IList)this).Clear();
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            ((ICollection)this).CopyTo(array, arrayIndex);
        }

        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException("Objects are added to an XPCollection with Add.");
        }

        void IList<T>.RemoveAt(int index)
        {
            ((IList)this).RemoveAt(index);
        }
    }

    /// <summary>A read-only view of the objects of a class meeting a criteria; each record gives its object.</summary>
    public class XPView : IDisposable
    {
        private readonly Session session;
        private readonly Type objectType;
        private readonly CriteriaOperator criteria;
        private List<ViewRecord> records;

        /// <param name="properties">The columns of the view; this stand-in's records give only their object, so they are not read.</param>
        public XPView(Session session, Type objType, string properties, CriteriaOperator criteria)
        {
            this.session = session;
            this.objectType = objType;
            this.criteria = criteria;
        }

        public int Count
        {
            get { return this.Records.Count; }
        }

        private List<ViewRecord> Records
        {
            get { return this.records ?? (this.records = this.session.GetObjects(this.objectType, this.criteria, false).Select(o => new ViewRecord(o)).ToList()); }
        }

        public ViewRecord this[int index]
        {
            get { return this.Records[index]; }
        }

        public void Dispose()
        {
        }
    }

    public class ViewRecord
    {
        private readonly object theObject;

        internal ViewRecord(object theObject)
        {
            this.theObject = theObject;
        }

        public object GetObject()
        {
            return this.theObject;
        }
    }
}
