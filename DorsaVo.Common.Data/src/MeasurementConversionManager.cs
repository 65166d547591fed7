using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using DevExpress.Xpo;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
    /// <summary>
    /// Two assumptions this class makes.
    /// 1) The property [MeasurementConversion(true, MeasurementUnit.Inch)] is always defined on an Int32 property
    /// that stores "Inch" data. Since the type is Int32 the value will be stored as 305.
    /// The code assumes the property typemapping has been defined to have a size of 30 _before_ inches are converted to
    /// millimeters.  So there is the expectation that a schema upgrade has already happened, that forces this database schema
    /// change from size Int16 to size Int32, and a resulting rebuild of the already installed databases, if they are
    /// to be merged with the new way of thinking 305 mm and not 12.0118 inches.
    /// 2) Common.Data assembly collates all persistent data objects that have been marked with the MeasurementConversion
    /// attribute, and sorts them to maintain a cascading conversion order.  Example: Project, Vehicle, Part, Measurement
    /// This sorting assumes there is a foreign key dependency on Parts.VehicleKey=>Vehicle.Key and Part.MeasurementKey=>Measurement.Key,
    /// with Part also having a Part.VehicleKey=>Vehicle.Key dependency. These dependencies are top down, so Project precedes Vehicle
    /// cascades the conversion to Part and precedes all stored in measurement.
    /// </summary>
    public class MeasurementConversionManager
    {
        // Instance of the IMeasurementConversion instance being used, depends on the parameter supplied in the constructor
        private readonly IMeasurementConversion measurementConversionInstance;

        // Shared totalValuesConverted state between methods, this instance of the class usually handles many Types and their properties
        // it is useful to collect to converted values state at the top level of the class to be used at this layer in progress reporting.
        private int totalValuesConverted;
        private int totalParts;

        // Database progress argument
        private readonly IDatabaseEventManager databaseEventManager;
        private readonly IPersistsSystemOfMeasurement persistsSystemOfMeasurement;
        private readonly ILogger logger;
        private readonly ILocalization localization;
        public MeasurementConversionManager(MeasurementConversionMethod conversionMethod, IDatabaseEventManager databaseEventManager, IPersistsSystemOfMeasurement persistsSystemOfMeasurement)
        {
              GuardAgainst.ArgumentIsNull(databaseEventManager, "databaseEventManager");
              GuardAgainst.ArgumentIsNull(persistsSystemOfMeasurement, "persistsSystemOfMeasurement");

              measurementConversionInstance = MeasurementConversionMethodHelper.GetMeasurementConversionInstance(conversionMethod);
              this.persistsSystemOfMeasurement = persistsSystemOfMeasurement;
              this.databaseEventManager = databaseEventManager;

              logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
              localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        }

        public bool JustTesting { get; set; }

        /// <summary>
        /// This overload collects and sorts all Types from the supplied parameter list of Assemblys. 
        /// Types are then filtered to acceptable Types, and sorted by type name, and then passed
        /// to the next overload to be enumerated and executed
        /// </summary>
        /// <param name="assemblies"></param>
        /// <returns></returns>
        public bool Execute(params Assembly[] assemblies)
        {
            // Reset so a repeated call on the same instance does not add to the previous run's
            // count.
            totalValuesConverted = 0;

            // Collect and sort Types, specifically sort by Type name, and then pass the result to the next Execute overload
            List<Type> sortedTypes = new List<Type>();
            try
            {
                foreach (Assembly assembly in assemblies)
                {
                    IEnumerable<Type> convertibleTypes = from Type type in assembly.GetTypes()
                                                         where IsConvertableType(type)
                                                         select type;

                    sortedTypes.AddRange(convertibleTypes);
                }

                // Sort the collected types into a defined order
                sortedTypes.Sort(new TypeComparer());

                return Execute(sortedTypes.ToArray());
            }
            finally
            {
                sortedTypes = null;
            }
        }


        /// <summary>
        /// This overload sorts the Properties by type, opens a PersistentLayer UnitOfWork session, and enumerates through
        /// each XPCollection of a given Type.  The XPCollection is collected using the UnitOfWork scope
        /// to insure all objects are properly materialized.  For example.  QPDataObject instances are
        /// tightly coupled to the UnitOfWork in which they were materialized, which methods like
        /// SwitchTo, or Duplicate are designed to handle.
        /// XPObjectCollection<T> is designed to do the opposite, automatically finding and handling 
        /// updates to objects in a UnitOfWork in any scope. So the user is encouraged
        /// to use XPObjectCollection<T> for queries, which is also much more efficent than XPCollection<T>.
        /// XPCollection<T> is used to force the tight coupling, since the intended use of the XPCollection
        /// <T> is to allow updates.
        /// Given the condition that the destination of the database may be set through the DataAccess.Singleton
        /// so this method (as all code accessing objects) is designed to use only the CreationFactory
        /// for object resolution.
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public bool Execute(params Type[] types)
        {
            // BeginEvent is paired with EndEvent in the finally block, so the event is closed even
            // when conversion fails.
            bool systemOfMeasurementCopySucceeded = databaseEventManager.BeginEvent(DatabaseEventType.UnitsConversion, measurementConversionInstance.ConversionMethod.ToString().SentenceFromCamelCapped());

            bool returnValue = true;
            int index = 0;
            string typeName = string.Empty;

            try
            {
                totalValuesConverted = 0;
                totalParts = types.Length;

                try
                {
                    foreach (Type type in types)
                    {
                        typeName = type.Name;

                        ++index;

                        // Checked again because this overload can be called directly with types
                        // that were never filtered.
                        if (IsConvertableType(type))
                        {
                            // Each type commits or rolls back in its own UnitOfWork, so a failure
                            // on a later type leaves earlier types already converted.
                            ConvertTypeMeasurements(type, index);
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.LogException("DataAccessError.UnitsConversionSchemaUpdate", e, LoggerLevel.CriticalError);
                    returnValue = false;
                }

                // Report and log progress
                DatabaseEventItemLevel level = DatabaseEventItemLevel.Information;
                string message = Strings.DatabaseEventTypeExecutionSuccess;
                // returnValue is false only when a type threw, and typeName names the failing one.
                if (!returnValue)
                {
                    returnValue = false;
                    message = string.Format(Strings.SystemOfMeasurement_Failed_Message_Pattern, index, typeName);
                    level = DatabaseEventItemLevel.Error;

                    FireProgressMessage(message);
                }
                else
                {

                    // Send the progress bar to maximum position
                    FireProgressEvent(null, null, totalParts, 0, 0);

                    // The system of measurement changes only after every type converted and not when
                    // just testing; a partial run leaves the stored system untouched.
                    returnValue = JustTesting || ChangeSystemOfMeasurement();
                }

                bool flag = databaseEventManager.AddEventItem(message, level, string.Format(Strings.SystemOfMeasurement_Converted_Message_Pattern, totalValuesConverted));
            }
            finally
            {
                bool flag = databaseEventManager.EndEvent();
            }

            return returnValue;
        }

        #region Private

        /// <summary>
        /// Stores the ending system of measurement and logs it; returns true or throws, never
        /// false.
        /// </summary>
        private bool ChangeSystemOfMeasurement()
        {
            try
            {
                persistsSystemOfMeasurement.SystemOfMeasurement = measurementConversionInstance.EndingSystemOfMeasurement;
                persistsSystemOfMeasurement.Save();

                bool flag = databaseEventManager.AddEventItem(Strings.Change_System_Of_Measurement_Event_Message,
                                                              DatabaseEventItemLevel.Information,
                                                              string.Format(Strings.SystemOfMeasurement_Changed_Message_Pattern, measurementConversionInstance.EndingSystemOfMeasurement.DisplayString(logger, localization)));
                return true;
            }
            catch (Exception exception)
            {
                logger.LogException("DataAccessError.SystemOfMeasurementExportFailed", exception);
                // Rethrown after logging, so a save failure escapes Execute after EndEvent runs in
                // its finally block.
                throw;
            }
        }

        private void ConvertTypeMeasurements(Type type, int index)
        {
            List<PropertyInfo> convertibleProperties = new List<PropertyInfo>();
            IEnumerable<PropertyInfo> properties = from PropertyInfo property in type.GetProperties()
                                                   where IsConvertableProperty(property)
                                                   orderby property.Name
                                                   select property;

            convertibleProperties.AddRange(properties);

            // Continue only if there are properties to convert
            if (convertibleProperties.Count > 0)
            {
                // Uses the PersistentLayerOne scope
                using (UnitOfWork unitOfWork = DataAccess.Singleton.PersistenceLayer().UnitOfWork())
                {
                    using (XPCollection collection = new XPCollection(unitOfWork, type))
                    {
                        // Get the collection count before the collection is enumerated, you cannot use the
                        // Count property once the collection is iterating.
                        int count = collection.Count;

                        // Start the loop
                        int subIndex = 0;
                        foreach (QPDataObject xpo in collection)
                        {
                            ++subIndex;

                            // A null PropertyInfo skips the per-record event item in
                            // FireProgressEvent, so only the progress broker message is fired.
                            FireProgressEvent(type, null, index, count, subIndex);

                            // Loop over-each property
                            foreach (PropertyInfo propertyInfo in convertibleProperties)
                            {
                                MeasurementConversionAttribute attribute = GetMeasurementConversionAttribute(propertyInfo);

                                // Only inch properties are supported; any other unit aborts the
                                // whole type before its UnitOfWork commits.
                                if (attribute.MeasurementUnit != MeasurementUnit.Inch)
                                {
                                    throw new InvalidOperationException(string.Format(Strings.MeasurementConversion_NotImplemented, attribute.MeasurementUnit));
                                }

                                object value = propertyInfo.GetValue(xpo, null);

                                // Null values are left as they are and do not count toward
                                // totalValuesConverted.
                                if (value != null)
                                {
                                    object convertedValue = measurementConversionInstance.ConvertMeasurement(value.GetType(), attribute.MeasurementUnit, value);
                                    propertyInfo.SetValue(xpo, convertedValue, null);

                                    ++totalValuesConverted;
                                }
                            }

                            // Save the data object
                            xpo.Save();
                        }

                        // Check if the UnitOfWork is in a transaction scope
                        if (unitOfWork.InTransaction)
                        {
                            FireProgressMessage(string.Format(Strings.Measurement_Conversion_Type_Pattern, type.Name));

                            // This assembly might be called for testing, as well as real conversion. In the case of testing the
                            // operation is cancelled, since the point of the operation is to test the success or failure of what is needed
                            // to perform a conversion. In the case of a conversion, user data is modified, and the operation is committed
                            // since this is the operation that was requested.
                            if (JustTesting)
                            {
                                // Do not make any database changes, just support testing that the entire process works.
                                unitOfWork.RollbackTransaction();
                            }
                            else
                            {
                                unitOfWork.CommitChanges();
                            }
                        }
                    }
                }
            }
        }

        private void FireProgressMessage(string message)
        {
            EventBroker.Fire(this, MeasurementConversionEventTopics.Progress, new EventBrokerArgs(new MeasurementConversionProgressArgs(message)));
        }

        /// <summary>
        /// Adds a database event item only when both type and property are given; the broker event
        /// always fires.
        /// </summary>
        private void FireProgressEvent(Type type, PropertyInfo propertyInfo, int index, int totalSubParts, int subIndex)
        {
            if (type != null && propertyInfo != null)
            {
                bool flag = databaseEventManager.AddEventItem(type.Name, DatabaseEventItemLevel.Information, propertyInfo.Name);
            }

            EventBroker.Fire(this, MeasurementConversionEventTopics.Progress, new EventBrokerArgs(new MeasurementConversionProgressArgs(type, propertyInfo, totalParts, totalSubParts, index, subIndex, totalValuesConverted)));
        }

        private MeasurementConversionAttribute GetMeasurementConversionAttribute(PropertyInfo property)
        {
            MeasurementConversionAttribute attribute = property.GetFirstOrDefaultAttribute<MeasurementConversionAttribute>();
            return attribute;
        }

        /// <summary>
        /// A property qualifies only if numeric, persistent, marked convertible and writable.
        /// </summary>
        private bool IsConvertableProperty(PropertyInfo property)
        {
            if (property.PropertyType.IsNumeric() && PropertyIsPersistent(property) && IsMeasurementConvertable(property))
            {
                return property.CanWrite;
            }

            return false;
        }

        /// <summary>
        /// Only concrete QPDataObject types that the persistence layer treats as persistent
        /// classes.
        /// </summary>
        private bool IsConvertableType(Type type)
        {
            if (!type.IsAbstract && typeof(QPDataObject).IsAssignableFrom(type))
            {
                return DataAccess.Singleton.PersistenceLayer().IsPersistentClass(type);
            }

            return false;
        }

        private bool IsMeasurementConvertable(PropertyInfo property)
        {
            // A property without MeasurementConversionAttribute is not convertible.
            MeasurementConversionAttribute attribute = GetMeasurementConversionAttribute(property);
            return attribute != null && attribute.CanConvert;
        }

        private bool PropertyIsPersistent(PropertyInfo property)
        {
            return property.GetFirstAttribute<NonPersistentAttribute>() == null;
        }
        #endregion
    }

    // Write as a separate class to allow the use of a class invariant on the IComparer interface
    internal class TypeComparer : IComparer<Type>
    {
        #region Implementation of IComparer<Type>

        /// <summary>
        /// Plain culture-sensitive name compare; same-named types from different namespaces are
        /// equal, so their relative order is undefined.
        /// </summary>
        public int Compare(Type x, Type y)
        {
            return string.Compare(x.Name, y.Name);
        }

        #endregion
    }
}
