/*
 * Reads and writes a schema version stored in one persistent XPO object, whose type, version
 * property and required version come from a subclass. Properties are read and set by name through
 * reflection. The data layer is either given or built lazily from ConnectionString. One Session is
 * created on first use and reused until Dispose. Reads return a default when no object exists, and
 * UpdateSchemaVersion creates the object if needed, then writes the required version and, when a
 * date property name is set, the current time.
 */
using System;
using DevExpress.Xpo;
using DorsaVo.Common.Tools;
using System.Reflection;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Xpo
{
    public abstract class SchemaVersionBase<T> : ISchemaVersion, IDisposable
    {
        #region Error Messages

        private const string ClassDoesNotHaveAPropertyNamed = "{0} does not have a property named {1}.";

        #endregion Error Messages

        #region Member Variables

        /// <summary>
        /// Created on first use by GetSession and shared by every read and update; Dispose releases
        /// it.
        /// </summary>
        private Session schemaSession;

        #endregion Member Variables


        #region Constructors

        /// <summary>
        /// When DataLayer is set, GetDataLayer never reads ConnectionString.
        /// </summary>
        public SchemaVersionBase(IDataLayer dataLayer)
            : this()
        {
            DataLayer = dataLayer;
        }

        public SchemaVersionBase(string connectionString)
            : this()
        {
            ConnectionString = connectionString;
        }

        public SchemaVersionBase()
        {}

        #endregion Constructors


        #region ISchemaVersion Members

        public string ConnectionString { get; set; }

        public object CurrentSchemaVersion
        {
            get { return GetCurrentSchemaVersion(); }
        }

        public IDataLayer DataLayer { get; set; }

        public virtual DateTimeKind DateVersionUpdatedKind
        {
            get { return DateTimeKind.Utc; }
        }

        public virtual string DateVersionUpdatedPropertyName
        {
            get { return string.Empty; }
        }

        public virtual bool HasSchemaVersionBeenUpdated
        {
            // CaseInsensitiveComparer ignores case when comparing strings, so "1.2A" and "1.2a"
            // count as equal, and it uses IComparable for other types. Each access queries the
            // database again through CurrentSchemaVersion.
            get { return new System.Collections.CaseInsensitiveComparer().Compare(RequiredSchemaVersion, CurrentSchemaVersion) == 0; }
        }

        public object RequiredSchemaVersion
        {
            get { return GetRequiredSchemaVersion(); }
        }

        #region Must Override to Provide Details

        public abstract string VersionPropertyName { get; }

        public abstract Type XpoObjectType { get; }

        public abstract T GetRequiredSchemaVersion();

        #endregion Must Override to Provide Details

        /// <summary>
        /// Releases all the resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            if (schemaSession != null)
                schemaSession.Dispose();
        }

        public T GetCurrentSchemaVersion()
        {
            // With no stored object this returns default(T), for example null for string or 0 for
            // int.
            return (T) GetPropertyValue(VersionPropertyName, typeof(T), default(T));
        }

        public DateTime GetDateVersionUpdated()
        {
            // An empty date property name returns MinValue without opening a session.
            if (string.IsNullOrEmpty(DateVersionUpdatedPropertyName))
                return DateTime.MinValue;

            return (DateTime) GetPropertyValue(DateVersionUpdatedPropertyName, typeof(DateTime), DateTime.MinValue);
        }

        public virtual bool UpdateSchemaVersion()
        {
            Session session = GetSession();

            using (XPCollection collection = new XPCollection(session, XpoObjectType))
            {
                // This really should never happen However, just incase we need to make xpo not complain.
                GuardAgainst.ValueIsGreaterThan(collection.Count, 1, "XPCollection<{0}>.Count()");

                XPBaseObject schemaDetails;

                if (collection.Count == 0)
                    schemaDetails = (XPBaseObject) Activator.CreateInstance(XpoObjectType, session);
                else
                    schemaDetails = (XPBaseObject) collection[0];

                return UpdateSchemaVersion(schemaDetails);
            }
        }

        #endregion ISchemaVersion Members


        #region Protecteds

        private IDataLayer GetDataLayer()
        {
            if (DataLayer == null)
            {
                GuardAgainst.ValueIsNullOrEmpty(ConnectionString, "ConnectionString");
                // AutoCreateOption.None means this data layer neither creates nor alters the
                // database schema.
                DataLayer = XpoDefault.GetDataLayer(ConnectionString, DevExpress.Xpo.DB.AutoCreateOption.None);
            }

            return DataLayer;
        }

        private object GetPropertyValue(string propertyName, Type expectedType, object defaultReturnValue)
        {
            Session session = GetSession();

            using (XPCollection collection = new XPCollection(session, XpoObjectType))
            {
                // This really should never happen However, just incase we need to make xpo not complain.
                GuardAgainst.ValueIsGreaterThan(collection.Count, 1, "XPCollection<{0}>.Count()");

                if (collection.Count == 0)
                    return defaultReturnValue;

                XPBaseObject schemaDetails = (XPBaseObject) collection[0];

                // GetProperty looks up a public property by its exact, case-sensitive name.
                PropertyInfo info = XpoObjectType.GetProperty(propertyName);
                if (info != null)
                {
                    // The declared property type is checked against the expected type before the
                    // value is read and cast by the caller.
                    GuardAgainst.ValueTypeIsNotTypeOf(info.PropertyType, expectedType, "{0}");
                    return info.GetValue(schemaDetails, null);
                }


                throw new InvalidOperationException(string.Format(ClassDoesNotHaveAPropertyNamed, XpoObjectType.ToString(), propertyName));
            }
        }

        private Session GetSession()
        {
            if (schemaSession == null)
                schemaSession = new Session(GetDataLayer());

            return schemaSession;
        }

        private bool SetPropertyValue(XPBaseObject item, string propertyName, Type expectedType, object value)
        {
            PropertyInfo info = XpoObjectType.GetProperty(propertyName);
            if (info != null)
            {
                GuardAgainst.ValueTypeIsNotTypeOf(info.PropertyType, expectedType, "{0}");
                info.SetValue(item, value, null);

                // Each property set saves the object, so an update that also writes a date saves
                // twice.
                item.Save();
                return true;
            }

            throw new InvalidOperationException(string.Format(ClassDoesNotHaveAPropertyNamed, XpoObjectType.ToString(), propertyName));
        }

        private bool UpdateSchemaVersion(XPBaseObject item)
        {
            // SetPropertyValue returns true or throws, so this flag is false only if an exception
            // stops the method first.
            bool UpdateArchiveSchemaVersion = SetPropertyValue (item, VersionPropertyName, typeof(T), RequiredSchemaVersion);

            if (UpdateArchiveSchemaVersion && !string.IsNullOrEmpty(DateVersionUpdatedPropertyName))
            {
                // SpecifyKind changes only the Kind label, not the local clock value taken from
                // DateTime.Now.
                UpdateArchiveSchemaVersion = SetPropertyValue(item, DateVersionUpdatedPropertyName, typeof(DateTime), DateTime.SpecifyKind(DateTime.Now, DateVersionUpdatedKind));
            }

            return UpdateArchiveSchemaVersion;
        }

        #endregion Protecteds
    }
}
