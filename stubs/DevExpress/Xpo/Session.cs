// Stand-in for DevExpress.Xpo Session and UnitOfWork, with their event and option types.
namespace DevExpress.Xpo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using DevExpress.Data.Filtering;
    using DevExpress.Data.Filtering.Helpers;
    using DevExpress.Xpo.DB;
    using DevExpress.Xpo.Helpers;
    using DevExpress.Xpo.Metadata;

    public enum PersistentCriteriaEvaluationBehavior
    {
        /// <summary>Criteria see the stored objects only.</summary>
        BeforeTransaction,

        /// <summary>Criteria also see the session's objects not stored yet, and not those it deleted.</summary>
        InTransaction
    }

    /// <summary>
    /// Xpo's ObjectChangeReason has more values than these two.
    /// </summary>
    public enum ObjectChangeReason
    {
        PropertyChanged,

        /// <summary>The object's values were set back from the store.</summary>
        Reset
    }

    public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);

    public delegate void ObjectsManipulationEventHandler(object sender, ObjectsManipulationEventArgs e);

    public delegate void SessionManipulationEventHandler(object sender, SessionManipulationEventArgs e);

    public class ObjectChangeEventArgs : EventArgs
    {
        internal ObjectChangeEventArgs(object theObject, string propertyName, ObjectChangeReason reason)
        {
            this.Object = theObject;
            this.PropertyName = propertyName;
            this.Reason = reason;
        }

        public object Object { get; private set; }

        public string PropertyName { get; private set; }

        public ObjectChangeReason Reason { get; private set; }
    }

    public class ObjectsManipulationEventArgs : EventArgs
    {
        internal ObjectsManipulationEventArgs(Session session, ICollection objects)
        {
            this.Session = session;
            this.Objects = objects;
        }

        public Session Session { get; private set; }

        public ICollection Objects { get; private set; }
    }

    public class SessionManipulationEventArgs : EventArgs
    {
        internal SessionManipulationEventArgs(Session session)
        {
            this.Session = session;
        }

        public Session Session { get; private set; }
    }

    /// <summary>
    /// Loads, finds, saves and deletes persistent objects of one data layer's store. Each stored
    /// object is loaded once per session (later loads refresh it unless it was changed here).
    /// A plain Session writes at once on Save and Delete; a UnitOfWork keeps every new, changed,
    /// saved or deleted object, and the association links, until CommitChanges. Criteria compare
    /// text without regard to case.
    /// </summary>
    public class Session : IDisposable
    {
        private static readonly EvaluationContext CriteriaRules = new EvaluationContext(false);

        private readonly SimpleDataLayer layer;
        private readonly IDisposable[] disposeOnDisconnect;
        private readonly Dictionary<Tuple<Type, object>, XPBaseObject> loaded = new Dictionary<Tuple<Type, object>, XPBaseObject>();
        private readonly List<XPBaseObject> newObjects = new List<XPBaseObject>();
        private readonly List<XPBaseObject> objectsToSave = new List<XPBaseObject>();
        private readonly List<XPBaseObject> objectsToDelete = new List<XPBaseObject>();
        private readonly Dictionary<LinkKey, bool> pendingLinks = new Dictionary<LinkKey, bool>();
        private bool disposed;

        /// <summary>On XpoDefault.DataLayer, or the process's own in-memory store when that is unset.</summary>
        public Session()
            : this(null)
        {
        }

        public Session(IDataLayer layer, params IDisposable[] disposeOnDisconnect)
        {
            this.layer = (layer ?? XpoDefault.DefaultLayer) as SimpleDataLayer;
            // Any other IDataLayer is refused in this stub, unlike Xpo, where a session also
            // accepts other data layers such as ThreadSafeDataLayer.
            if (this.layer == null)
            {
                throw new NotSupportedException("Sessions work on the data layers of XpoDefault.GetDataLayer or SimpleDataLayer.");
            }

            this.disposeOnDisconnect = disposeOnDisconnect ?? new IDisposable[0];
        }

        public event ObjectChangeEventHandler ObjectChanged;

        public event ObjectsManipulationEventHandler ObjectsSaved;

        public event SessionManipulationEventHandler AfterRollbackTransaction;

        public IDbConnection Connection
        {
            get { return this.layer.Connection; }
        }

        public IDataLayer DataLayer
        {
            get { return this.layer; }
        }

        public XPDictionary Dictionary
        {
            // Every session here shares one dictionary whatever its data layer, unlike Xpo, where
            // a session takes the dictionary of its data layer.
            get { return XPDictionary.Default; }
        }

        /// <summary>A plain Session is never in a transaction; a UnitOfWork always is.</summary>
        public virtual bool InTransaction
        {
            // Fixed in this stub, unlike Xpo, where a plain Session reports true between
            // BeginTransaction and the commit or rollback.
            get { return false; }
        }

        /// <summary>True while the session makes an object it loads, so that the object skips AfterConstruction.</summary>
        internal bool IsLoadingObject { get; private set; }

        private InMemoryDataStore Store
        {
            get { return this.layer.Store; }
        }

        private bool IsUnitOfWork
        {
            get { return this is UnitOfWork; }
        }

        /// <summary>Makes the tables of the persistent classes given.</summary>
        public void UpdateSchema(params Type[] types)
        {
            lock (this.Store.SyncRoot)
            {
                foreach (XPClassInfo info in this.Dictionary.CollectClassInfos(types).Where(i => i.IsPersistent))
                {
                    this.Store.EnsureTable(info.TableType);
                }
            }
        }

        public void UpdateSchema(params Assembly[] assemblies)
        {
            this.UpdateSchema(assemblies.SelectMany(XPDictionary.LoadableTypes).ToArray());
        }

        /// <summary>Xpo records each persistent class's name in its own table; rows of this store name their class themselves, so there is nothing to write.</summary>
        public void CreateObjectTypeRecords(params Type[] types)
        {
        }

        public void CreateObjectTypeRecords(params Assembly[] assemblies)
        {
        }

        /// <summary>Only Count() is evaluated: the number of stored objects of the class that meet the criteria.</summary>
        public object Evaluate(Type objectType, CriteriaOperator expression, CriteriaOperator criteria)
        {
            AggregateOperand aggregate = expression as AggregateOperand;
            if (aggregate == null || aggregate.AggregateType != Aggregate.Count)
            {
                throw new NotSupportedException("This stand-in evaluates Count() only.");
            }

            return this.GetObjects(objectType, criteria, false).Count;
        }

        public object FindObject(Type classType, CriteriaOperator criteria)
        {
            return this.FindObject(PersistentCriteriaEvaluationBehavior.BeforeTransaction, classType, criteria);
        }

        public object FindObject(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Type classType, CriteriaOperator criteria)
        {
            return this.GetObjects(classType, criteria, criteriaEvaluationBehavior == PersistentCriteriaEvaluationBehavior.InTransaction).FirstOrDefault();
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            return (T)this.FindObject(typeof(T), criteria);
        }

        public T FindObject<T>(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, CriteriaOperator criteria)
        {
            return (T)this.FindObject(criteriaEvaluationBehavior, typeof(T), criteria);
        }

        public object GetObjectByKey(Type classType, object id)
        {
            XPClassInfo info = this.Dictionary.GetClassInfo(classType);
            if (info != null && info.KeyMember != null && id is IConvertible && id.GetType() != info.KeyMember.MemberType)
            {
                id = Convert.ChangeType(id, Nullable.GetUnderlyingType(info.KeyMember.MemberType) ?? info.KeyMember.MemberType);
            }

            lock (this.Store.SyncRoot)
            {
                foreach (StoreTable table in this.TablesFor(classType))
                {
                    StoreRow row;
                    if (table.Rows.TryGetValue(id, out row) && classType.IsAssignableFrom(row.ClassType))
                    {
                        return this.Load(table, id, row);
                    }
                }
            }

            return null;
        }

        public ICollection GetObjectsToSave()
        {
            return this.objectsToSave.ToArray();
        }

        public ICollection GetObjectsToDelete()
        {
            return this.objectsToDelete.ToArray();
        }

        /// <summary>Drops every change not committed yet and sets the changed objects back to their stored values.</summary>
        public void RollbackTransaction()
        {
            List<XPBaseObject> reverted = this.objectsToSave.Concat(this.objectsToDelete).Where(o => o.IsStored).Distinct().ToList();
            this.newObjects.Clear();
            this.objectsToSave.Clear();
            this.objectsToDelete.Clear();
            this.pendingLinks.Clear();
            lock (this.Store.SyncRoot)
            {
                foreach (XPBaseObject theObject in reverted)
                {
                    StoreRow row;
                    theObject.IsDeleted = false;
                    if (this.Store.GetTable(theObject.ClassInfo.TableType, this.layer.AutoCreateOption).Rows.TryGetValue(theObject.Key, out row))
                    {
                        this.ApplyRow(theObject, row);
                    }
                }
            }

            foreach (XPBaseObject theObject in this.loaded.Values)
            {
                theObject.ResetAssociationLists();
            }

            foreach (XPBaseObject theObject in reverted)
            {
                this.RaiseObjectChanged(theObject, null, ObjectChangeReason.Reset);
            }

            SessionManipulationEventHandler handler = this.AfterRollbackTransaction;
            if (handler != null)
            {
                handler(this, new SessionManipulationEventArgs(this));
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Changes not committed are dropped.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !this.disposed)
            {
                this.disposed = true;
                this.newObjects.Clear();
                this.objectsToSave.Clear();
                this.objectsToDelete.Clear();
                this.pendingLinks.Clear();
                foreach (IDisposable item in this.disposeOnDisconnect.Where(d => d != null))
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>The objects of the class (and its subclasses) that meet the criteria.</summary>
        internal List<XPBaseObject> GetObjects(Type classType, CriteriaOperator criteria, bool inTransaction)
        {
            List<XPBaseObject> found = new List<XPBaseObject>();
            lock (this.Store.SyncRoot)
            {
                foreach (StoreTable table in this.TablesFor(classType))
                {
                    foreach (KeyValuePair<object, StoreRow> row in table.Rows.ToList())
                    {
                        if (classType.IsAssignableFrom(row.Value.ClassType))
                        {
                            found.Add(this.Load(table, row.Key, row.Value));
                        }
                    }
                }
            }

            if (inTransaction)
            {
                found.RemoveAll(o => o.IsDeleted);
                found.AddRange(this.newObjects.Where(o => classType.IsInstanceOfType(o) && !o.IsDeleted));
            }

            return ReferenceEquals(criteria, null) ? found : found.Where(o => EvaluationContext.IsTrue(criteria.Evaluate(CriteriaRules, o))).ToList();
        }

        internal void RegisterNewObject(XPBaseObject theObject)
        {
            this.newObjects.Add(theObject);
            if (this.IsUnitOfWork)
            {
                Enlist(this.objectsToSave, theObject);
            }
        }

        internal void OnObjectChanged(XPBaseObject theObject, string propertyName)
        {
            theObject.IsModified = true;
            if (this.IsUnitOfWork && !theObject.IsDeleted)
            {
                Enlist(this.objectsToSave, theObject);
            }

            this.RaiseObjectChanged(theObject, propertyName, ObjectChangeReason.PropertyChanged);
        }

        /// <summary>A plain Session writes the object at once, with any never-saved objects linked to it.</summary>
        internal void Save(XPBaseObject theObject)
        {
            if (theObject.IsDeleted)
            {
                return;
            }

            if (this.IsUnitOfWork)
            {
                Enlist(this.objectsToSave, theObject);
                return;
            }

            List<XPBaseObject> saves = new List<XPBaseObject> { theObject };
            foreach (LinkKey link in this.pendingLinks.Keys.Where(l => l.Left == theObject || l.Right == theObject))
            {
                XPBaseObject other = link.Left == theObject ? link.Right : link.Left;
                if (!other.IsStored && !other.IsDeleted && !saves.Contains(other))
                {
                    saves.Add(other);
                }
            }

            this.Commit(saves, new List<XPBaseObject>(), l => saves.Contains(l.Left) || saves.Contains(l.Right));
        }

        /// <summary>Takes the object out of its association collections first.</summary>
        internal void Delete(XPBaseObject theObject)
        {
            foreach (XPMemberInfo member in theObject.ClassInfo.AssociationLists)
            {
                XPBaseCollection list = (XPBaseCollection)member.GetValue(theObject);
                foreach (object item in list.Cast<object>().ToList())
                {
                    list.RemoveItem(item);
                }
            }

            theObject.IsDeleted = true;
            this.newObjects.Remove(theObject);
            this.objectsToSave.Remove(theObject);
            if (!theObject.IsStored)
            {
                return;
            }

            if (this.IsUnitOfWork)
            {
                Enlist(this.objectsToDelete, theObject);
            }
            else
            {
                this.Commit(new List<XPBaseObject>(), new List<XPBaseObject> { theObject }, l => l.Left == theObject || l.Right == theObject);
            }
        }

        /// <summary>Writes everything a UnitOfWork keeps.</summary>
        internal void CommitAll()
        {
            this.Commit(this.objectsToSave, this.objectsToDelete, l => true);
            this.objectsToSave.Clear();
            this.objectsToDelete.Clear();
        }

        /// <summary>Links or unlinks two objects through an association collection of the owner, and mirrors that in the other object's loaded collection.</summary>
        internal void ChangeLink(XPBaseObject owner, XPMemberInfo member, XPBaseObject item, bool add)
        {
            if (item.Session != this)
            {
                // This stub throws InvalidOperationException when sessions are mixed, unlike Xpo,
                // which throws SessionMixingException.
                throw new InvalidOperationException("An object of another session cannot be linked to this session's objects.");
            }

            bool ownerIsLeft = member.OwnerIsLeft;
            this.pendingLinks[new LinkKey(member.Association.Name, ownerIsLeft ? owner : item, ownerIsLeft ? item : owner)] = add;
            XPBaseCollection mirror = item.LoadedAssociationList(member.Counterpart.Name);
            if (mirror != null)
            {
                mirror.Mirror(owner, add);
            }

            owner.IsModified = true;
            if (this.IsUnitOfWork)
            {
                Enlist(this.objectsToSave, owner);
            }
        }

        /// <summary>The stored links of the owner's association, with this session's link changes applied.</summary>
        internal List<object> LoadAssociation(XPBaseObject owner, XPMemberInfo member)
        {
            List<object> items = new List<object>();
            string name = member.Association.Name;
            bool ownerIsLeft = member.OwnerIsLeft;
            if (owner.IsStored)
            {
                lock (this.Store.SyncRoot)
                {
                    foreach (Tuple<string, object, object> link in this.Store.Links.Where(l => l.Item1 == name && Equals(ownerIsLeft ? l.Item2 : l.Item3, owner.Key)).ToList())
                    {
                        XPBaseObject item = (XPBaseObject)this.GetObjectByKey(member.CollectionElementType.ClassType, ownerIsLeft ? link.Item3 : link.Item2);
                        if (item != null && !item.IsDeleted)
                        {
                            items.Add(item);
                        }
                    }
                }
            }

            foreach (KeyValuePair<LinkKey, bool> link in this.pendingLinks.Where(l => l.Key.Name == name && (ownerIsLeft ? l.Key.Left : l.Key.Right) == owner))
            {
                XPBaseObject item = ownerIsLeft ? link.Key.Right : link.Key.Left;
                if (!link.Value)
                {
                    items.Remove(item);
                }
                else if (!items.Contains(item))
                {
                    items.Add(item);
                }
            }

            return items;
        }

        private static void Enlist(List<XPBaseObject> list, XPBaseObject theObject)
        {
            if (!list.Contains(theObject))
            {
                list.Add(theObject);
            }
        }

        private static object ToStorage(XPMemberInfo member, object value)
        {
            if (value == null)
            {
                return null;
            }

            if (member.ReferenceType != null)
            {
                return ((XPBaseObject)value).Key;
            }

            return member.Converter != null ? member.Converter.ConvertToStorageType(value) : value;
        }

        private object FromStorage(XPMemberInfo member, object value)
        {
            if (value == null)
            {
                return null;
            }

            if (member.ReferenceType != null)
            {
                return this.GetObjectByKey(member.MemberType, value);
            }

            return member.Converter != null ? member.Converter.ConvertFromStorageType(value) : value;
        }

        private IEnumerable<StoreTable> TablesFor(Type classType)
        {
            XPClassInfo info = this.Dictionary.GetClassInfo(classType);
            if (info != null && info.TableType != null)
            {
                return new[] { this.Store.GetTable(info.TableType, this.layer.AutoCreateOption) };
            }

            return this.Store.Tables.Where(t => classType.IsAssignableFrom(t.TableType)).ToList();
        }

        /// <summary>This session's object for a stored row: made on first load, refreshed when the row changed and the object did not.</summary>
        private XPBaseObject Load(StoreTable table, object key, StoreRow row)
        {
            XPBaseObject theObject;
            Tuple<Type, object> id = Tuple.Create(table.TableType, key);
            if (this.loaded.TryGetValue(id, out theObject))
            {
                if (theObject.LoadedVersion != row.Version && !theObject.IsModified && !theObject.IsDeleted)
                {
                    this.ApplyRow(theObject, row);
                }

                return theObject;
            }

            this.IsLoadingObject = true;
            try
            {
                theObject = (XPBaseObject)Activator.CreateInstance(row.ClassType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
            }
            finally
            {
                this.IsLoadingObject = false;
            }

            theObject.Key = key;
            theObject.IsStored = true;
            this.loaded.Add(id, theObject);
            this.ApplyRow(theObject, row);
            return theObject;
        }

        private void ApplyRow(XPBaseObject theObject, StoreRow row)
        {
            theObject.IsLoading = true;
            try
            {
                foreach (XPMemberInfo member in theObject.ClassInfo.PersistentMembers)
                {
                    object value;
                    if (row.Values.TryGetValue(member.Name, out value))
                    {
                        member.SetValue(theObject, this.FromStorage(member, value));
                    }
                }
            }
            finally
            {
                theObject.IsLoading = false;
            }

            theObject.LoadedVersion = row.Version;
            theObject.IsModified = false;
        }

        /// <summary>
        /// Runs OnSaving on the objects to save (objects it changes in a UnitOfWork join the list),
        /// then gives new objects their keys, writes them, writes the chosen link changes and
        /// removes the deleted objects with their links.
        /// </summary>
        private void Commit(List<XPBaseObject> saves, List<XPBaseObject> deletes, Func<LinkKey, bool> linksToWrite)
        {
            for (int i = 0; i < saves.Count; i++)
            {
                saves[i].RaiseSaving();
            }

            lock (this.Store.SyncRoot)
            {
                foreach (XPBaseObject theObject in saves)
                {
                    this.AssignKey(theObject);
                }

                foreach (XPBaseObject theObject in saves)
                {
                    this.WriteRow(theObject);
                }

                foreach (KeyValuePair<LinkKey, bool> link in this.pendingLinks.Where(l => linksToWrite(l.Key)).ToList())
                {
                    if (link.Key.Left.IsStored && link.Key.Right.IsStored)
                    {
                        Tuple<string, object, object> row = Tuple.Create(link.Key.Name, link.Key.Left.Key, link.Key.Right.Key);
                        if (link.Value)
                        {
                            this.Store.Links.Add(row);
                        }
                        else
                        {
                            this.Store.Links.Remove(row);
                        }

                        this.pendingLinks.Remove(link.Key);
                    }
                    else if (link.Key.Left.IsDeleted || link.Key.Right.IsDeleted)
                    {
                        this.pendingLinks.Remove(link.Key);
                    }
                }

                foreach (XPBaseObject theObject in deletes)
                {
                    this.RemoveRow(theObject);
                }
            }

            this.newObjects.RemoveAll(saves.Contains);
            ObjectsManipulationEventHandler handler = this.ObjectsSaved;
            if (handler != null && saves.Count > 0)
            {
                handler(this, new ObjectsManipulationEventArgs(this, saves.ToArray()));
            }
        }

        private void AssignKey(XPBaseObject theObject)
        {
            if (theObject.IsStored)
            {
                return;
            }

            XPClassInfo info = theObject.ClassInfo;
            if (info.TableType == null)
            {
                throw new InvalidOperationException(theObject.GetType().Name + " is not a persistent class.");
            }

            StoreTable table = this.Store.GetTable(info.TableType, this.layer.AutoCreateOption);
            XPMemberInfo keyMember = info.KeyMember;
            object key = keyMember == null ? null : keyMember.GetValue(theObject);
            object empty = keyMember != null && keyMember.MemberType.IsValueType ? Activator.CreateInstance(keyMember.MemberType) : null;
            if (keyMember == null || (info.AutoGenerateKey && Equals(key, empty)))
            {
                key = table.NextKey(keyMember == null ? typeof(int) : keyMember.MemberType);
                if (keyMember != null)
                {
                    theObject.IsLoading = true;
                    keyMember.SetValue(theObject, key);
                    theObject.IsLoading = false;
                }
            }
            else
            {
                table.NoteKey(key);
            }

            theObject.Key = key;
        }

        private void WriteRow(XPBaseObject theObject)
        {
            XPClassInfo info = theObject.ClassInfo;
            Dictionary<string, object> values = info.PersistentMembers.ToDictionary(m => m.Name, m => ToStorage(m, m.GetValue(theObject)));
            StoreRow row = new StoreRow(theObject.GetType(), values, this.Store.NextVersion());
            this.Store.GetTable(info.TableType, this.layer.AutoCreateOption).Rows[theObject.Key] = row;
            theObject.IsStored = true;
            theObject.LoadedVersion = row.Version;
            theObject.IsModified = false;
            this.loaded[Tuple.Create(info.TableType, theObject.Key)] = theObject;
        }

        private void RemoveRow(XPBaseObject theObject)
        {
            XPClassInfo info = theObject.ClassInfo;
            this.Store.GetTable(info.TableType, this.layer.AutoCreateOption).Rows.Remove(theObject.Key);
            foreach (XPMemberInfo member in info.AssociationLists)
            {
                bool ownerIsLeft = member.OwnerIsLeft;
                this.Store.Links.RemoveWhere(l => l.Item1 == member.Association.Name && Equals(ownerIsLeft ? l.Item2 : l.Item3, theObject.Key));
            }

            this.loaded.Remove(Tuple.Create(info.TableType, theObject.Key));
            theObject.IsStored = false;
        }

        private void RaiseObjectChanged(XPBaseObject theObject, string propertyName, ObjectChangeReason reason)
        {
            ObjectChangeEventHandler handler = this.ObjectChanged;
            if (handler != null)
            {
                handler(this, new ObjectChangeEventArgs(theObject, propertyName, reason));
            }
        }

        /// <summary>A link between two objects of an association, told apart by object identity.</summary>
        private sealed class LinkKey
        {
            internal LinkKey(string name, XPBaseObject left, XPBaseObject right)
            {
                this.Name = name;
                this.Left = left;
                this.Right = right;
            }

            internal string Name { get; private set; }

            internal XPBaseObject Left { get; private set; }

            internal XPBaseObject Right { get; private set; }

            public override bool Equals(object obj)
            {
                LinkKey other = obj as LinkKey;
                return other != null && other.Name == this.Name && other.Left == this.Left && other.Right == this.Right;
            }

            public override int GetHashCode()
            {
                return this.Name.GetHashCode() ^ RuntimeHelpers.GetHashCode(this.Left) ^ (RuntimeHelpers.GetHashCode(this.Right) * 31);
            }
        }
    }

    /// <summary>A session that keeps all changes until CommitChanges; disposing it uncommitted drops them.</summary>
    public class UnitOfWork : Session
    {
        public UnitOfWork()
            : this(null)
        {
        }

        public UnitOfWork(IDataLayer layer, params IDisposable[] disposeOnDisconnect)
            : base(layer, disposeOnDisconnect)
        {
        }

        public override bool InTransaction
        {
            get { return true; }
        }

        public void CommitChanges()
        {
            this.CommitAll();
        }
    }
}
