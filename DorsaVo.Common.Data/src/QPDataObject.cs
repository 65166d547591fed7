using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DevExpress.Xpo;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
    [NonPersistent]
    public abstract class QPDataObject : XPBaseObject, IQPDataObject
    {
        /// <summary>
        /// "G" is the .NET general date with long time format.
        /// </summary>
        private const string DateTimeDisplayFormat = "G";

        private DateTime? dateTimeCreatedUtc;
        private DateTime? dateTimeModifiedUtc;
        private int id;
        private Guid uniqueID;

        #region Constructors

        public QPDataObject(Session session)
            : base(session)
        {
        }

        #endregion Constructors


        #region Properties

        [XpoDataProperty(Infrastructure = true)]
        public DateTime? DateTimeCreatedUtc
        {
            get
            {
                return this.dateTimeCreatedUtc;
            }

            set
            {
                this.SetPropertyValue<DateTime?>("DateTimeCreatedUtc", ref this.dateTimeCreatedUtc, value);
            }
        }

        [XpoDataProperty(Infrastructure = true)]
        public DateTime? DateTimeModifiedUtc
        {
            get
            {
                return this.dateTimeModifiedUtc;
            }

            set
            {
                bool changed = this.SetPropertyValue<DateTime?>("DateTimeModifiedUtc", ref this.dateTimeModifiedUtc, value);
            }
        }

        [XpoDataProperty(Infrastructure = true)]
        [Key(AutoGenerate = true)]
        [MeasurementConversion(CanConvert = false)]
        [JsonProperty]
        public int ID
        {
            get
            {
                return this.id;
            }

            set
            {
                bool changed = this.SetPropertyValue(Localization.GetPropertyName(() => this.ID), ref this.id, value);
            }
        }

        [XpoDataProperty(Infrastructure = true)]
        public Guid UniqueID
        {
            get
            {
                return this.uniqueID;
            }

            set
            {
                bool changed = this.SetPropertyValue<Guid>("UniqueID", ref this.uniqueID, value);
            }
        }

        #endregion Properties


        #region Methods

        /// <summary>
        /// XPO calls AfterConstruction for newly created objects, not for loaded ones; the GUID is
        /// written to the field directly, without SetPropertyValue change tracking.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();

            this.uniqueID = Guid.NewGuid();
        }

        /// <summary>
        /// The property must exist on both runtime types, with a value the target property accepts.
        /// </summary>
        public void CopyPropertyValue(string propertyName, QPDataObject copyFromObject)
        {
            object propertyValue = copyFromObject.GetValue(propertyName);

            this.SetValue(propertyName, propertyValue);
        }

        /// <summary>
        /// The four infrastructure properties declared in this class.
        /// </summary>
        public static IList<string> DataSupportFieldNames()
        {
            return new List<string>() { "ID", "UniqueID", "DateTimeCreatedUtc", "DateTimeModifiedUtc" };
        }

        /// <summary>
        /// Returns the SizeAttribute length for a string property, 100 for a string property
        /// without one, and 1 for a property that is not a string or is missing; a missing property
        /// also logs a warning. Example: a string property marked Size(50) gives 50.
        /// </summary>
        public int GetMaxStringFieldLength(string fieldName)
        {
            PropertyInfo p =
                this.GetType().GetProperty(fieldName);

            if (p != null)
            {
                if (p.PropertyType == typeof(string))
                {
                    SizeAttribute size =
                        ReflectionHelper.GetFirstAttribute<SizeAttribute>(p);

                    if (size == null)
                    {
                        return 100;
                    }

                    return size.Size;
                }

                return 1;
            }

            EventBroker.Log(string.Format("No property {0} found", fieldName), LoggerLevel.Warning);

            return 1;
        }

        /// <summary>
        /// GetProperty returns null for an unknown name, so the call then throws
        /// NullReferenceException; SetValue behaves the same way.
        /// </summary>
        public object GetValue(string propertyName)
        {
            return this.GetType().GetProperty(propertyName).GetValue(this, null);
        }

        /// <summary>
        /// The cast throws InvalidCastException on a type mismatch, and throws when a null value is
        /// cast to a non-nullable value type.
        /// </summary>
        public T GetValue<T>(string propertyName)
        {
            return (T)this.GetValue(propertyName);
        }

        /// <summary>
        /// Passes a null list, so overrides of the two-argument form must accept null for
        /// invalidPropertyNames.
        /// </summary>
        public virtual bool IsValid(out string errorMessage)
        {
            return this.IsValid(out errorMessage, null);
        }

        public virtual bool IsValid(out string errorMessage, IList<string> invalidPropertyNames)
        {
            errorMessage = string.Empty;

            return true;
        }

        public void SetValue(string propertyName, object value)
        {
            this.GetType().GetProperty(propertyName).SetValue(this, value, null);
        }

        protected override void OnSaving()
        {
            if (this.uniqueID == Guid.Empty)
            {
                this.uniqueID = Guid.NewGuid();
            }

            if (!this.dateTimeCreatedUtc.HasValue)
            {
                // On the first save, both stamps get the same instant.
                this.dateTimeCreatedUtc =
                    this.dateTimeModifiedUtc = (DateTime?)DateTime.UtcNow;
            }
            else
            {
                this.dateTimeModifiedUtc = (DateTime?)DateTime.UtcNow;
            }

            // Validation runs after the stamps are set; if it throws, base.OnSaving is not
            // reached.
            this.Validate();

            base.OnSaving();
        }

        /// <summary>
        /// Collects invalid property names in a list, but only the error message goes into the
        /// thrown InvalidDataException.
        /// </summary>
        protected virtual void Validate()
        {
            string errorMsg;
            List<string> invalidProperties = new List<string>();

            if (!this.IsValid(out errorMsg, invalidProperties))
            {
                string msg = string.Format(
                    "Validation error(s) for {0} object: {1}.",
                    this.GetType(), errorMsg);

                throw new InvalidDataException(msg);
            }
        }

        #endregion Methods
    }
}
