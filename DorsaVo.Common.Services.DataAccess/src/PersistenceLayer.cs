using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Xpo;
using UnitOfWork = DevExpress.Xpo.UnitOfWork;

namespace DorsaVo.Common.Services
{
    /// <summary>
    /// Represents access to the entire persistence layer.
    /// </summary>
    public class PersistenceLayer
    {
        private Dictionary<Type, List<DataClassRelationship>> classRelationshipTree;
        private List<Type> persistentClasses;
        private readonly IProductInformation productInformation;
        private int unitOfWorkIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="PersistenceLayer"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        internal PersistenceLayer(string name)
        {
            Name = name;
            ActiveSessions = new ActiveSessionList();
            DataLayerManagedDataAssemblies = new List<Assembly>();
            DataLayerManagedDataTypes = new List<Type>();
            DataLayerManagedDataTypesToIgnore = new List<Type>();
            productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            DataAlias = string.Empty;
        }

        /// <summary>
        /// Gets the active sessions.
        /// </summary>
        internal ActiveSessionList ActiveSessions { get; private set; }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Gets or sets the data alias. Is used for capability checking.
        /// </summary>
        /// <value>The data alias.</value>
        public string DataAlias { get; private set; }

        /// <summary>
        /// XPO Data Layer
        /// </summary>
        public IDataLayer DataLayer { get; set; }

        /// <summary>
        /// Assemblies with persistent classes for xpo.
        /// </summary>
        public List<Assembly> DataLayerManagedDataAssemblies { get; set; }

        /// <summary>
        /// Types with persistent classes for xpo.
        /// </summary>
        public List<Type> DataLayerManagedDataTypes { get; set; }

        /// <summary>
        /// Gets or sets the classes that should be ignored when creating the persistent class list.
        /// </summary>
        public List<Type> DataLayerManagedDataTypesToIgnore { get; set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Checks the and fix unique ids.
        /// </summary>
        /// <param name="nonUniqueIdItems">The non unique id items.</param>
        /// <param name="fixUniqueIDs">if set to <c>true</c> [fix unique I ds].</param>
        public void CheckAndFixUniqueIds(List<NonUniqueIdItem> nonUniqueIdItems,
                                         bool fixUniqueIDs)
        {
            CheckAndFixUniqueIds(DataLayer, nonUniqueIdItems, fixUniqueIDs);
        }

        /// <summary>
        /// Checks the and fix unique ids.
        /// </summary>
        /// <param name="dataLayer">The data layer.</param>
        /// <param name="nonUniqueIdItems">The non unique id items.</param>
        /// <param name="fixUniqueIDs">if set to <c>true</c> [fix unique I ds].</param>
        public void CheckAndFixUniqueIds(IDataLayer dataLayer,
                                         List<NonUniqueIdItem> nonUniqueIdItems,
                                         bool fixUniqueIDs)
        {
            GuardAgainst.ArgumentIsNull(nonUniqueIdItems, "NonUniqueIDsList cannot be null");
            // One dictionary is shared across all types and assemblies, so a UniqueID must be
            // unique in the whole database, not just within one class.
            var uniqueIds = new Dictionary<Guid, UniqueIdItem>();
            using (var session = new Session(dataLayer))
            {
                foreach (var assembly in DataLayerManagedDataAssemblies)
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (!IsPersistentClass(type))
                        {
                            continue;
                        }

                        CheckAndFixUniqueIdsInType(type,
                                                   session,
                                                   nonUniqueIdItems,
                                                   uniqueIds,
                                                   fixUniqueIDs);
                    }
                }

                // Types listed in DataLayerManagedDataTypes are scanned without the
                // IsPersistentClass filter; a type already scanned from an assembly is skipped.
                foreach (var type in DataLayerManagedDataTypes)
                {
                    if (DataLayerManagedDataAssemblies.Contains(type.Assembly) && IsPersistentClass(type))
                    {
                        continue;
                    }

                    CheckAndFixUniqueIdsInType(type,
                                               session,
                                               nonUniqueIdItems,
                                               uniqueIds,
                                               fixUniqueIDs);
                }
            }
        }

        /// <summary>
        /// Closes the connection to the database.
        /// </summary>
        public void Close()
        {
            DisposeDataLayer();
        }

        /// <summary>
        /// Closes the connection to the database.
        /// </summary>
        public void Dispose()
        {
            DisposeDataLayer();
        }

        /// <summary>
        /// Finds the type from the valid assemblies.
        /// </summary>
        /// <param name="typeToFind">The type to find.</param>
        /// <returns></returns>
        public Type FindType(Type typeToFind)
        {
            return FindType(typeToFind, true);
        }

        /// <summary>
        /// Finds the type from the valid assemblies.
        /// </summary>
        /// <param name="typeToFind">The type to find.</param>
        /// <param name="throwExceptionIfTypeNotFound">if set to <c>true</c> [throw exception if type not found].</param>
        /// <returns></returns>
        public Type FindType(Type typeToFind,
                             bool throwExceptionIfTypeNotFound)
        {
            // Explicit types are searched before assemblies, so a match there wins over any
            // assembly match.
            foreach (var type in DataLayerManagedDataTypes)
            {
                if (typeToFind.IsAssignableFrom(type))
                {
                    return type;
                }
            }

            foreach (var assembly in DataLayerManagedDataAssemblies)
            {
                Type type = FindType(assembly, typeToFind);

                if (type != null)
                {
                    return type;
                }
            }

            // The not-found text is built before the throw check so the same message is used both
            // for the error and for the information log.
            string errorText = string.Format(CultureInfo.CurrentCulture,
                                             "Unable to find type '{0}'.",
                                             typeToFind.Name);

            if (throwExceptionIfTypeNotFound)
            {
                EventBroker.Log(errorText, LoggerLevel.Error);
                throw new InvalidOperationException(errorText);
            }

            EventBroker.Log(errorText, LoggerLevel.Information);

            return null;
        }

        /// <summary>
        /// Finds the type from the valid assemblies.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="typeToFind">The type to find.</param>
        /// <returns></returns>
        public Type FindType(Assembly assembly,
                             Type typeToFind)
        {
            // Only concrete, closed, persistent implementations qualify; more than one match is
            // logged and the first one in GetTypes order is used.
            IEnumerable<Type> types = assembly.GetTypes().Where(t => typeToFind.IsAssignableFrom(t) && t.GetFirstAttribute<NonPersistentAttribute>(false) == null && !t.ContainsGenericParameters && !t.IsAbstract);
            int count = types.Count();

            if (count == 0)
            {
                return null;
            }

            if (count > 1)
            {
                EventBroker.Log(
                    string.Format(CultureInfo.CurrentCulture,
                                  "The type' {0}' was found {1} times in the assembly. Had to return the first assembly found.",
                                  typeToFind,
                                  count),
                    LoggerLevel.Warning);
            }

            Type type1 = types.FirstOrDefault();
            return type1;
        }

        /// <summary>
        /// Gets the count of an object type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public int GetCount<T>()
        {
            return GetCount<T>(null);
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public int GetCount(Type type)
        {
            return GetCount(type, null);
        }

        /// <summary>
        /// Gets the count of an object type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="criteria">The criteria.</param>
        /// <returns></returns>
        public int GetCount<T>(CriteriaOperator criteria)
        {
            return GetCount(typeof (T), criteria);
        }

        /// <summary>
        /// Gets the count of an object type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="criteria">The criteria.</param>
        /// <returns></returns>
        public int GetCount(Type type,
                            CriteriaOperator criteria)
        {
            int returnValue;

            using (var session = new Session(DataLayer))
            {
                returnValue = GetCount(type, criteria, session);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="session">The session.</param>
        /// <returns></returns>
        public int GetCount(Type type,
                            CriteriaOperator criteria,
                            Session session)
        {
            int returnValue;

            // InTransaction makes the count include objects in this session that have not been
            // saved yet.
            using (var collection = new XPCollection(PersistentCriteriaEvaluationBehavior.InTransaction,
                                                     session,
                                                     type,
                                                     criteria))
            {
                collection.Load();
                returnValue = collection.Count;
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the value from the database information object with the given property stored within the database info.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName">The PropertyName of the desired information</param>
        /// <returns></returns>
        public T GetDataInfoValue<T>(string propertyName)
        {
            var returnValue = default(T);
            Type type = FindType(typeof (IDatabaseInfo));

            using (var session = new Session(DataLayer))
            {
                using (var collection = new XPCollection(session, type))
                {
                    if (!ValidateDatabaseInfo(collection))
                    {
                    }
                    else
                    {
                        PropertyInfo property = type.GetProperty(propertyName);

                        if (property != null)
                        {
                            // The cast throws if the property's runtime type does not match T.
                            returnValue = (T) property.GetValue(collection[0], null);
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the data schema version.
        /// </summary>
        /// <returns></returns>
        public string GetDataSchemaVersion()
        {
            return GetDataInfoValue<string>("DataSchemaVersion");
        }

        /// <summary>
        /// Gets the data schema version as a version.
        /// </summary>
        /// <returns></returns>
        public Version GetDataSchemaVersionAsVersion()
        {
            try
            {
                // A missing or malformed version string falls back to 0.0 instead of throwing; a
                // database with no info row still throws from ValidateDatabaseInfo, since that
                // exception is inside the try.
                return new Version(GetDataSchemaVersion());
            }
            catch
            {
                return new Version();
            }
        }

        /// <summary>
        /// Gets the state of the data schema.
        /// </summary>
        /// <returns></returns>
        public DataSchemaVersionStatus GetDataSchemaVersionStatus()
        {
            Type type = FindType(typeof(IDatabaseInfo));

            using (var session = new Session(DataLayer))
            {
                using (var collection = new XPCollection(session, type))
                {
                    if (!ValidateDatabaseInfo(collection))
                    {
                    }
                    else
                    {
                        var info = (IDatabaseInfo) collection[0];
                        return info.GetDataSchemaVersionStatus();
                    }

                    return DataSchemaVersionStatus.NotFound;
                }
            }
        }

        /// <summary>
        /// Gets the expected data schema version.
        /// </summary>
        /// <returns></returns>
        public string GetExpectedDataSchemaVersion()
        {
            Type type = FindType(typeof (IDatabaseInfo));
            IDatabaseInfo value;
            string returnValue;

            using (var info = new Session(DataLayer))
            {
                // The info type must have a constructor that takes a Session; the instance is only
                // used to read the expected version and is never saved.
                value = (IDatabaseInfo) Activator.CreateInstance(type, info);
                returnValue = value.GetExpectedVersion();
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the expected data schema version as version.
        /// </summary>
        /// <returns></returns>
        public Version GetExpectedDataSchemaVersionAsVersion()
        {
            try
            {
                return new Version(GetExpectedDataSchemaVersion());
            }
            catch
            {
                return new Version();
            }
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="V"></typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public V GetPropertyValue<T, V>(string propertyName,
                                        int id)
        {
            return GetPropertyValue<T, V>(propertyName,
                                          "ID",
                                          id);
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="V"></typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="uniqueID">The unique ID.</param>
        /// <returns></returns>
        public V GetPropertyValue<T, V>(string propertyName,
                                        Guid uniqueID)
        {
            return GetPropertyValue<T, V>(propertyName,
                                          "UniqueID",
                                          uniqueID);
        }

        /// <summary>
        /// Gets the unique string property value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="baseValue">The base value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="uniqueIdToIgnore">The unique id to ignore.</param>
        /// <returns></returns>
        public string GetUniqueStringPropertyValue(Type type,
                                                   string baseValue,
                                                   string propertyName,
                                                   Guid uniqueIdToIgnore)
        {
            return GetUniqueStringPropertyValue(type,
                                                baseValue,
                                                propertyName,
                                                uniqueIdToIgnore,
                                                "{0} [{1}]");
        }

        /// <summary>
        /// Gets the unique string property value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="baseValue">The base value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="uniqueIdToIgnore">The unique id to ignore.</param>
        /// <param name="valueFormat">The value format.</param>
        /// <returns></returns>
        public string GetUniqueStringPropertyValue(Type type,
                                                   string baseValue,
                                                   string propertyName,
                                                   Guid uniqueIdToIgnore,
                                                   string valueFormat)
        {
            string returnValue = string.Empty;

            using (var session = new Session(DataLayer))
            {
                returnValue = GetUniqueStringPropertyValue(type,
                                                           baseValue,
                                                           propertyName,
                                                           uniqueIdToIgnore,
                                                           valueFormat,
                                                           session);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the unique string property value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="baseValue">The base value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="uniqueIdToIgnore">The unique id to ignore.</param>
        /// <param name="session">The session.</param>
        /// <returns></returns>
        public string GetUniqueStringPropertyValue(Type type,
                                                   string baseValue,
                                                   string propertyName,
                                                   Guid uniqueIdToIgnore,
                                                   Session session)
        {
            return GetUniqueStringPropertyValue(type,
                                                baseValue,
                                                propertyName,
                                                uniqueIdToIgnore,
                                                "{0} [{1}]",
                                                session);
        }

        /// <summary>
        /// Gets the unique string property value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="baseValue">The base value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="uniqueIdToIgnore">The unique id to ignore.</param>
        /// <param name="valueFormat">The value format.</param>
        /// <param name="session">The session.</param>
        /// <returns></returns>
        public string GetUniqueStringPropertyValue(Type type,
                                                   string baseValue,
                                                   string propertyName,
                                                   Guid uniqueIdToIgnore,
                                                   string valueFormat,
                                                   Session session)
        {
            // Only IQPDataObject types carry the UniqueID member that the uniqueness criteria
            // compare against.
            if (!typeof (IQPDataObject).IsAssignableFrom(type))
            {
                throw new InvalidOperationException(
                    "Type is not a IQPDataObject. It is not a persistent object and cannot be validated. This method should only be called on persistent objects.");
            }

            var suffixNumber = 0;
            string returnValue = baseValue;

            // Tries the base value first, then "{0} [{1}]" with 1, 2, 3 and so on; with "Name" and
            // "Name [1]" already taken the result is "Name [2]". Each try is one database lookup.
            while (!IsStringPropertyValueUnique(type, returnValue, propertyName, uniqueIdToIgnore, session))
            {
                suffixNumber++;
                // The suffix is always formatted onto the original baseValue, never onto the
                // previous attempt, so names do not grow as "Name [1] [2]".
                returnValue = string.Format(valueFormat, baseValue, suffixNumber);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the Xpo property Size Attribute Max Size
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        public int GetXpoColumnStringMaxSize(Type dataType,
                                             string propertyName)
        {
            int returnValue = 0;
            PropertyInfo property = dataType.GetProperty(propertyName);

            if (property != null &&
                property.PropertyType == typeof (string))
            {
                var sizeAttribute = property.GetFirstAttribute<SizeAttribute>();

                if (sizeAttribute != null)
                {
                    returnValue = sizeAttribute.Size;
                }
                else
                {
                    // A string property without SizeAttribute is given 100, which is the default
                    // XPO string column size; properties that are not strings, or are missing,
                    // give 0.
                    returnValue = 100;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Checks if there is any data that has not been saved out.
        /// </summary>
        /// <returns></returns>
        public bool HasModifiedData()
        {
            return ActiveSessions.HasModifiedData();
        }

        public void InitializeConnectionInformation(string connectionString)
        {
            InitializeConnectionInformation(connectionString, string.Empty);
        }

        public void InitializeConnectionInformation(string connectionString,
                                                    string dataAlias)
        {
            InitializeConnectionInformation(connectionString, dataAlias, AutoCreateOption.SchemaAlreadyExists);
        }

        /// <summary>
        /// Initializes the connection information.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataAlias">The data alias. Is used for capability checking. Specifying different aliases for identical connection strings will result in the loss of access to entities outside the matching alias. However, if you want to access the same entities based on different aliases, specify the same connection string and different aliases.</param>
        /// <param name="autoCreateOption">The auto create option.</param>
        public void InitializeConnectionInformation(string connectionString,
                                                    string dataAlias,
                                                    AutoCreateOption autoCreateOption)
        {
            // Changing only the alias keeps the current data layer open.
            if (dataAlias != DataAlias)
            {
                DataAlias = dataAlias;
            }

            // A changed connection string drops the old data layer first; an empty string leaves
            // DataLayer null, because InitializeDatabase skips it.
            if (connectionString != ConnectionString)
            {
                DisposeDataLayer();
                ConnectionString = connectionString;

                InitializeDatabase(autoCreateOption);
            }
        }

        /// <summary>
        /// Is the connection string for a legacy database
        /// </summary>
        /// <returns></returns>
        public bool IsLegacyDatabase()
        {
            // Legacy status depends only on the product, not on the connection string.
            if (productInformation.Product == Product.RTN_DCPower ||
                productInformation.Product == Product.Studio2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified class type is persistent.
        /// </summary>
        /// <param name="classType">Type of the class.</param>
        /// <returns></returns>
        public bool IsPersistentClass(Type classType)
        {
            // The persistent class list is built on first use and then cached; later changes to
            // the assemblies, types or ignore list are not picked up.
            if (persistentClasses == null)
            {
                CreatePersistentClasses();
            }

            return persistentClasses.Contains(classType);
        }

        /// <summary>
        /// Determines whether [is persistent property] [the specified property info].
        /// </summary>
        /// <param name="property">The property info.</param>
        /// <returns></returns>
        public bool IsPersistentProperty(PropertyInfo property)
        {
            using (var session = new Session(DataLayer))
            {
                bool returnValue = XpoMetaDataHelper.IsPropertyPersistant(property.ReflectedType, property.Name, session);

                return returnValue;
            }
        }

        /// <summary>
        /// Determines whether the given property is a reference property.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public bool IsReferenceProperty(PropertyInfo property)
        {
            using (var session = new Session(DataLayer))
            {
                return XpoMetaDataHelper.IsReferenceProperty(property.ReflectedType, property.Name, session);
            }
        }

        /// <summary>
        /// Determines whether the specified type is referenced.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="uniqueID">The unique ID.</param>
        /// <returns></returns>
        public bool IsReferenced(Type type,
                                 Guid uniqueID)
        {
            return IsReferenced(type, uniqueID, new List<Type>());
        }

        /// <summary>
        /// Determines whether the specified type is referenced.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public bool IsReferenced(Type type,
                                 int id)
        {
            return IsReferenced(type, id, new List<Type>());
        }

        /// <summary>
        /// Determines whether the specified type is referenced.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="uniqueID">The unique ID.</param>
        /// <param name="ignoreTypes">The ignore types.</param>
        /// <returns></returns>
        public bool IsReferenced(Type type,
                                 Guid uniqueID,
                                 IList<Type> ignoreTypes)
        {
            // The Guid is first turned into the integer ID, because reference columns are compared
            // by ID below; an object that is not found gives false without checking any
            // references.
            int referenceId = -1;

            using (var session = new Session(DataLayer))
            {
                var referenceObject = (IQPDataObject) session.FindObject(PersistentCriteriaEvaluationBehavior.InTransaction, type, new BinaryOperator("UniqueID", uniqueID));
                if (referenceObject != null)
                {
                    referenceId = referenceObject.ID;
                }
            }

            // Only positive IDs are checked, so an object that is found but has ID zero or less is
            // reported as not referenced.
            if (referenceId > 0)
            {
                return IsReferenced(type, referenceId, ignoreTypes);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified type is referenced.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="id">The id.</param>
        /// <param name="ignoreTypes">The ignore types.</param>
        /// <returns>
        /// <c>true</c> if the specified type is referenced; otherwise, <c>false</c>.
        /// </returns>
        public bool IsReferenced(Type type,
                                 int id,
                                 IList<Type> ignoreTypes)
        {
            GuardAgainst.ArgumentIsNull(ignoreTypes, "IgnoreTypes");
            bool isReferenced = false;
            ClassRelationshipTreeBuild();

            // Every relationship is queried even after a match is found, so the cost grows with
            // the number of reference properties of this type, and each one opens its own session.
            foreach (List<DataClassRelationship> propertyList in classRelationshipTree.Values)
            {
                foreach (DataClassRelationship relationship in propertyList)
                {
                    // Matching uses the exact property type, so a property declared as a base
                    // class or an interface of the type is not counted as a reference.
                    if (relationship.Property.PropertyType != type)
                    {
                        continue;
                    }

                    if (ignoreTypes.Contains(relationship.ContainingType))
                    {
                        continue;
                    }

                    using (var session = new Session(DataLayer))
                    {
                        // Compares the reference property with the integer key, which relies on
                        // the referenced class being keyed by ID.
                        var criteria = new BinaryOperator(relationship.Property.Name, id, BinaryOperatorType.Equal);
                        using (var collection = new XPCollection(session, relationship.ContainingType, criteria))
                        {
                            if (collection.Count > 0)
                            {
                                isReferenced = true;
                            }
                        }
                    }
                }
            }

            return isReferenced;
        }

        /// <summary>
        /// Determines whether the specified value is unique.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="uniqueIdToIgnore">The unique id to ignore.</param>
        /// <param name="session">The session.</param>
        /// <returns>
        /// 	<c>true</c> if [is string property value unique] [the specified type]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsStringPropertyValueUnique(Type type,
                                                string value,
                                                string propertyName,
                                                Guid uniqueIdToIgnore,
                                                Session session)
        {
            // The record being edited is excluded by UniqueID so that keeping its own current
            // value still counts as unique; Guid.Empty excludes nothing that has a real UniqueID.
            object item =
                session.FindObject(
                    PersistentCriteriaEvaluationBehavior.InTransaction,
                    type,
                    CriteriaOperator.Parse(string.Format(CultureInfo.CurrentCulture, "{0} = ? and UniqueID <> ?", propertyName), value, uniqueIdToIgnore));

            return item == null;
        }

        /// <summary>
        /// Creates a new unit of work.
        /// </summary>
        /// <returns></returns>
        public UnitOfWork UnitOfWork()
        {
            return UnitOfWork("New Unit Of Work");
        }

        /// <summary>
        /// Creates a new unit of work.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public UnitOfWork UnitOfWork(string name)
        {
            var unitOfWork = new DataAccessUnitOfWork(this,
                                                      name,
                                                      DataLayer);

            // The index counts up for the lifetime of this layer and is never reused.
            unitOfWork.Index = unitOfWorkIndex++;

            // Registered so that HasModifiedData can see changes that are not yet saved in this
            // unit of work.
            ActiveSessions.Add(unitOfWork);

            return unitOfWork;
        }

        /// <summary>
        /// Updates the schema.
        /// </summary>
        /// <returns></returns>
        public bool UpdateSchema()
        {
            var type = FindType(typeof (IUpdateData));
            var update = (IUpdateData) Activator.CreateInstance(type);

            return update.Update(ConnectionString);
        }

        /// <summary>
        /// Updates the schema pre login.
        /// </summary>
        /// <returns></returns>
        public bool UpdateSchemaPreLogin()
        {
            var type = FindType(typeof (IUpdateData));
            var update = (IUpdateData) Activator.CreateInstance(type);

            return update.UpdatePreLogin(ConnectionString);
        }

        /// <summary>
        /// Updates the XPO schema.
        /// </summary>
        public void UpdateXpoSchema()
        {
            UpdateXpoSchema(ConnectionString);
        }

        /// <summary>
        ///  Updates the data schema.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public void UpdateXpoSchema(string connectionString)
        {
            // This data layer is never disposed here, and because it uses DatabaseAndSchema it may
            // create the database itself.
            IDataLayer dataLayer = XpoDefault.GetDataLayer(connectionString, AutoCreateOption.DatabaseAndSchema);

            using (var session = new Session(dataLayer))
            {
                if (DataLayerManagedDataAssemblies.Count > 0)
                {
                    session.UpdateSchema(DataLayerManagedDataAssemblies.ToArray());
                    // Object type records are written after the schema update, so the XPObjectType
                    // table already exists when they are added.
                    session.CreateObjectTypeRecords(DataLayerManagedDataAssemblies.ToArray());
                }

                if (DataLayerManagedDataTypes.Count > 0)
                {
                    session.UpdateSchema(DataLayerManagedDataTypes.ToArray());
                    session.CreateObjectTypeRecords(DataLayerManagedDataTypes.ToArray());
                }
            }
        }

        /// <summary>
        /// Updates the data schema for login.
        /// </summary>
        /// <param name="types">The types.</param>
        public void UpdateXpoSchemaForLogin(List<Type> types)
        {
            IDataLayer dataLayer = XpoDefault.GetDataLayer(ConnectionString, AutoCreateOption.DatabaseAndSchema);

            using (var session = new Session(dataLayer))
            {
                if (types.Count > 0)
                {
                    session.UpdateSchema(types.ToArray());
                }
            }
        }

        protected void InitializeDatabase(AutoCreateOption autoCreateOption)
        {
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                // The command-line switch forces the database and schema to be created, whatever
                // option the caller passed.
                if (CommandLineArguments.Parameter<bool>("DataAccessCommandLine", typeof(DataAccessCommandLine)))
                {
                    DataLayer = XpoDefault.GetDataLayer(ConnectionString, AutoCreateOption.DatabaseAndSchema);
                }
                else
                {
                    DataLayer = XpoDefault.GetDataLayer(ConnectionString, autoCreateOption);
                }
            }
        }

        private void AddPersistentClasses(Session session)
        {
            // CreatePersistentClasses must assign the list before calling this method.
            GuardAgainst.ValueIsNull(persistentClasses, "Must initialize the persistent class collection before using it");

            foreach (XPClassInfo info in session.Dictionary.Classes)
            {
                if (info.IsPersistent)
                {
                    if (persistentClasses.Contains(info.ClassType))
                    {
                        continue;
                    }

                    if (DataLayerManagedDataTypesToIgnore.Contains(info.ClassType))
                    {
                        continue;
                    }

                    persistentClasses.Add(info.ClassType);
                }
            }
        }

        /// <summary>
        /// The first object seen with a given UniqueID is kept as the owner in uniqueIds; every
        /// later object with the same UniqueID is reported against that first owner, so the order
        /// of scanning decides which record keeps its UniqueID.
        /// </summary>
        private void CheckAndFixUniqueIdsInType(Type type,
                                                Session session,
                                                List<NonUniqueIdItem> nonUniqueIdItems,
                                                Dictionary<Guid, UniqueIdItem> uniqueIds,
                                                bool fixUniqueIDs)
        {
            using (var dataCollection = new XPCollection(session, type))
            {
                foreach (IQPDataObject item in dataCollection)
                {
                    if (uniqueIds.ContainsKey(item.UniqueID))
                    {
                        // grab who we conflicted with
                        uniqueIds.TryGetValue(item.UniqueID, out UniqueIdItem item2);
                        // The entry pairs the first owner (UniqueID, ID, TypeName) with the
                        // conflicting record (DuplciateID, DuplicateTypeName), so three records
                        // sharing one UniqueID give two entries that both name the same first
                        // owner.
                        nonUniqueIdItems.Add(new NonUniqueIdItem
                        {
                            UniqueID = item2.UniqueID,
                            ID = item2.ID,
                            TypeName = item2.TypeName,
                            DuplciateID = item.ID,
                            DuplicateTypeName = type.ToString()
                        });

                        if (!fixUniqueIDs)
                        {
                            continue;
                        }

                        // The repaired record is not added to uniqueIds, so its new Guid is not
                        // checked against records scanned later.
                        FixUniqueID(item.ID, type, session.DataLayer);
                    }
                    else
                    {
                        uniqueIds.Add(item.UniqueID, new UniqueIdItem
                        {
                            TypeName = type.ToString(),
                            ID = item.ID,
                            UniqueID = item.UniqueID.ToString()
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Built once and cached for the lifetime of this object, so assemblies or types added
        /// later, or a new connection, do not change it.
        /// </summary>
        private void ClassRelationshipTreeBuild()
        {
            if (classRelationshipTree != null)
            {
                return;
            }

            classRelationshipTree = new Dictionary<Type, List<DataClassRelationship>>();
            ClassRelationshipTreeInitializeClasses();

            // The loop only changes the lists stored in the dictionary, never the keys, so
            // enumerating Keys while this happens is allowed.
            foreach (Type type in classRelationshipTree.Keys)
            {
                List<DataClassRelationship> propertyList;

                if (classRelationshipTree.TryGetValue(type,
                                                      out propertyList))
                {
                    ClassRelationshipTreeProcessType(type,
                                                     propertyList);
                }
            }
        }

        private void ClassRelationshipTreeInitializeClasses()
        {
            foreach (Assembly assembly in DataLayerManagedDataAssemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (!IsPersistentClass(type))
                    {
                        continue;
                    }

                    // A type that appears both in a scanned assembly and in
                    // DataLayerManagedDataTypes is added only once.
                    classRelationshipTree.Add(type,
                                              new List<DataClassRelationship>());
                }
            }

            foreach (var type in DataLayerManagedDataTypes)
            {
                if (!IsPersistentClass(type) || classRelationshipTree.ContainsKey(type))
                {
                    continue;
                }

                classRelationshipTree.Add(type,
                                          new List<DataClassRelationship>());
            }
        }

        private void ClassRelationshipTreeProcessType(Type type,
                                                      List<DataClassRelationship> propertyList)
        {
            if (!IsPersistentClass(type))
            {
                return;
            }

            PropertyInfo[] properties = type.GetProperties();

            foreach (PropertyInfo property in properties)
            {
                // A property counts as a relationship only when its declared type is itself a key
                // in the tree, so collections of persistent objects are left out.
                if (classRelationshipTree.ContainsKey(property.PropertyType))
                {
                    propertyList.Add(new DataClassRelationship(type, property));
                }
            }
        }

        private void CreatePersistentClasses()
        {
            persistentClasses = new List<Type>();

            // first we get all the persistent classes from the assemblies
            foreach (Assembly assembly in DataLayerManagedDataAssemblies)
            {
                // A fresh session for each assembly; AddPersistentClasses skips types already
                // listed, so classes shared between dictionaries are added only once.
                using (var session = new Session(DataLayer))
                {
                    session.Dictionary.CollectClassInfos(assembly);
                    AddPersistentClasses(session);
                }
            }

            //then get them from the data types
            if (DataLayerManagedDataTypes.Count > 0)
            {
                using (var session = new Session(DataLayer))
                {
                    session.Dictionary.CollectClassInfos(DataLayerManagedDataTypes.ToArray());
                    AddPersistentClasses(session);
                }
            }
        }

        private void DisposeDataLayer()
        {
            if (DataLayer != null)
            {
                DataLayer.Dispose();
                DataLayer = null;
                // Clearing the string makes the next InitializeConnectionInformation with the same
                // string reconnect; if DataLayer was already null, the string is left as it is.
                ConnectionString = string.Empty;
            }
        }

        private void FixUniqueID(int itemToFixID,
                                 Type type,
                                 IDataLayer dataLayer)
        {
            // This unit of work is built on the given data layer, so it writes to the same store
            // that the scan in CheckAndFixUniqueIds is reading from.
            using (var unitOfWork = new DevExpress.Xpo.UnitOfWork(dataLayer))
            {
                var objectToChange = (IQPDataObject) unitOfWork.GetObjectByKey(type, itemToFixID);
                objectToChange.UniqueID = Guid.NewGuid();

                // Each duplicate is committed on its own, so a failure part way through leaves the
                // earlier repairs saved.
                unitOfWork.CommitChanges();
            }
        }

        private V GetPropertyValue<T, V>(string propertyName,
                                         string keyName,
                                         object key)
        {
            V returnValue = default(V);

            using (var session = new Session(DataLayer))
            {
                // FindObject with InTransaction also sees objects that were changed in this
                // session but not yet saved.
                T item = session.FindObject<T>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse(string.Format("{0} = ?", keyName), key));

                if (item != null)
                {
                    PropertyInfo pi = typeof (T).GetProperty(propertyName);
                    if (pi != null)
                    {
                        returnValue = (V) pi.GetValue(item, null);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Never returns false: an empty collection throws and more than one row only logs a
        /// warning, so callers' "not valid" branches are unreachable and row 0 is used whenever the
        /// call returns.
        /// </summary>
        private bool ValidateDatabaseInfo(XPCollection collection)
        {
            if (collection.Count == 0)
            {
                // Zero database info rows is treated as fatal, so every schema version read throws
                // on a database whose info table is empty.
                throw new InvalidOperationException("Provously valid database, but not qp license cannot be found.");
            }
            else if (collection.Count > 1)
            {
                EventBroker.Log(
                    "More than one object of type DataSchemaInformation was found in the database.Results are inconsistent.",
                    LoggerLevel.Warning);
            }

            return true;
        }
    }
}
