// Stand-in for DevExpress.Xpo XPBaseObject and XPLiteObject (bases of persistent classes).
namespace DevExpress.Xpo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.Xpo.Metadata;

    /// <summary>
    /// A persistent object, living in one session. A new object (made with its session) runs
    /// AfterConstruction; an object the session loads does not. Save and Delete go through the
    /// session (a UnitOfWork keeps them until CommitChanges); OnSaving runs just before the object
    /// is written.
    /// </summary>
    public abstract class XPBaseObject : INotifyPropertyChanged
    {
        private readonly Session session;
        private Dictionary<string, XPBaseCollection> associationLists;

        protected XPBaseObject(Session session)
        {
            this.session = session ?? XpoDefault.Session ?? new Session();
            if (!this.session.IsLoadingObject)
            {
                this.session.RegisterNewObject(this);
                this.AfterConstruction();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public Session Session
        {
            get { return this.session; }
        }

        internal XPClassInfo ClassInfo
        {
            get { return XPDictionary.Default.GetClassInfo(this.GetType()); }
        }

        /// <summary>The key the store holds the object under; null until it is first written.</summary>
        internal object Key { get; set; }

        internal bool IsStored { get; set; }

        internal bool IsDeleted { get; set; }

        /// <summary>Changed since it was loaded or written.</summary>
        internal bool IsModified { get; set; }

        /// <summary>Set while the session fills in stored values, which are not changes.</summary>
        internal bool IsLoading { get; set; }

        internal int LoadedVersion { get; set; }

        public virtual void AfterConstruction()
        {
        }

        public void Save()
        {
            this.session.Save(this);
        }

        public void Delete()
        {
            this.session.Delete(this);
        }

        internal void RaiseSaving()
        {
            this.OnSaving();
        }

        internal XPBaseCollection LoadedAssociationList(string propertyName)
        {
            XPBaseCollection list = null;
            if (this.associationLists != null)
            {
                this.associationLists.TryGetValue(propertyName, out list);
            }

            return list;
        }

        /// <summary>Makes each association collection read its objects again on next use.</summary>
        internal void ResetAssociationLists()
        {
            if (this.associationLists != null)
            {
                foreach (XPBaseCollection list in this.associationLists.Values)
                {
                    list.Reset();
                }
            }
        }

        protected virtual void OnSaving()
        {
        }

        /// <summary>Stores the new value; when it differs, the session counts the object as changed and PropertyChanged is raised.</summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
            {
                return false;
            }

            propertyValueHolder = newValue;
            if (!this.IsLoading)
            {
                this.session.OnObjectChanged(this, propertyName);
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            return true;
        }

        /// <summary>The objects of an association property ([Association] on an XPCollection property); the same collection each time.</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            if (this.associationLists == null)
            {
                this.associationLists = new Dictionary<string, XPBaseCollection>();
            }

            XPBaseCollection list;
            if (!this.associationLists.TryGetValue(propertyName, out list))
            {
                XPMemberInfo member = this.ClassInfo.FindMember(propertyName);
                if (member == null || !member.IsAssociationList || member.Counterpart == null || !member.Counterpart.IsAssociationList)
                {
                    throw new InvalidOperationException(string.Format("{0}.{1} is not one side of a many-to-many association.", this.GetType().Name, propertyName));
                }

                list = new XPCollection<T>(this, member);
                this.associationLists.Add(propertyName, list);
            }

            return (XPCollection<T>)list;
        }
    }

    /// <summary>A persistent object without Xpo's extra service fields; here it behaves as XPBaseObject.</summary>
    public abstract class XPLiteObject : XPBaseObject
    {
        protected XPLiteObject(Session session)
            : base(session)
        {
        }
    }
}
