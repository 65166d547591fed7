/*
 * Persistent base class for a logged database event. It holds begin and end times, begin and end
 * versions, a description, who ran the event and the event type, and builds display strings from
 * them. OnSaving stamps ComputerUser and UserName before the QPDataObject base adds its own
 * timestamps and validation. EventItems finds a property named EventItems on the runtime type by
 * reflection and sorts it by Created, then ID. Localized formats come from an ILocalization that
 * is resolved lazily on first use.
 */
using System;
using System.Reflection;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data
{
    /// <summary>
    /// In XPO, NonPersistent on a class gives it no table of its own; its persistent properties are
    /// stored with each derived class.
    /// </summary>
    [NonPersistent]
    public abstract class DatabaseEventBase : QPDataObject, IDatabaseEvent
    {
        /// <summary>
        /// A semicolon-separated list of property names of this class. Description, ComputerUser
        /// and UserName are stored, while DisplayEventType, DisplayTimes and DisplayVersions are
        /// computed on each read.
        /// </summary>
        public const string DetailDisplayableProperties =
            "DisplayEventType;" +
            "Description;" +
            "ComputerUser;" +
            "UserName;" +
            "DisplayTimes;" +
            "DisplayVersions";

        private DateTime? beginTime;
        private string beginVersion;
        private string description;
        private DateTime? endTime;
        private string endVersion;
        private DatabaseEventType eventType;
        private ILocalization localization;
        private string userName;
        private string computerUser;

        #region Constructors

        public DatabaseEventBase(Session session)
            : base(session)
        {
        }

        #endregion Constructors


        #region Properties

        public DateTime? BeginTime
        {
            get
            {
                return this.beginTime;
            }

            set
            {
                // SetPropertyValue lets XPO track the change; the returned flag is discarded, here
                // and in the other setters.
                bool changed = this.SetPropertyValue<DateTime?>("BeginTime", ref this.beginTime, value);
            }
        }

        [Size(50)]
        [ValueConverter(typeof(StringTrimValueConverter))]
        public string BeginVersion
        {
            get
            {
                return this.beginVersion;
            }

            set
            {
                bool changed = this.SetPropertyValue<string>("BeginVersion", ref this.beginVersion, value);
            }
        }

        [XpoDataProperty("DescriptionKey", ReadOnly = true)]
        [Size(128)]
        [ValueConverter(typeof(StringTrimValueConverter))]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                bool changed = this.SetPropertyValue<string>("Description", ref this.description, value);
            }
        }

        /// <summary>
        /// Zero when either time is missing. Example: begin 10:00 and end 10:05 gives five minutes.
        /// </summary>
        [NonPersistent]
        public TimeSpan ElapsedTime
        {
            get
            {
                if (this.BeginTime == null || this.EndTime == null)
                {
                    return TimeSpan.Zero;
                }

                return this.EndTime.Value - this.BeginTime.Value;
            }
        }

        public DateTime? EndTime
        {
            get
            {
                return this.endTime;
            }

            set
            {
                bool changed = this.SetPropertyValue<DateTime?>("EndTime", ref this.endTime, value);
            }
        }

        [Size(50)]
        [ValueConverter(typeof(StringTrimValueConverter))]
        public string EndVersion
        {
            get
            {
                return this.endVersion;
            }

            set
            {
                bool changed = this.SetPropertyValue<string>("EndVersion", ref this.endVersion, value);
            }
        }

        [Size(50)]
        [XpoDataProperty("UserNameKey", ReadOnly = true)]
        [ValueConverter(typeof(StringTrimValueConverter))]
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                bool changed = this.SetPropertyValue<string>("UserName", ref this.userName, value);
            }
        }

        [Size(128)]
        [XpoDataProperty("ComputerUserKey", ReadOnly = true)]
        [ValueConverter(typeof(StringTrimValueConverter))]
        public string ComputerUser
        {
            get
            {
                return this.computerUser;
            }

            set
            {
                bool changed = this.SetPropertyValue<string>("ComputerUser", ref this.computerUser, value);
            }
        }

        /// <summary>
        /// Stored through DatabaseEventTypeValueConverter in a column sized 20.
        /// </summary>
        [Size(20)]
        [ValueConverter(typeof(DatabaseEventTypeValueConverter))]
        public DatabaseEventType EventType
        {
            get
            {
                return this.eventType;
            }

            set
            {
                bool changed = this.SetPropertyValue<DatabaseEventType>("EventType", ref this.eventType, value);
            }
        }

        /// <summary>
        /// Returns the runtime type's XPCollection property named EventItems after setting its sort
        /// to Created ascending, then ID ascending. If no such property exists or its type is not
        /// exactly XPCollection, it logs a warning and returns null.
        /// </summary>
        [NonPersistent]
        public XPCollection EventItems
        {
            get
            {
                PropertyInfo p = this.GetType().GetProperty("EventItems");

                if (p != null)
                {
                    if (p.PropertyType == typeof(XPCollection))
                    {
                        XPCollection eventItems =
                            (XPCollection)p.GetValue(this, null);

                        eventItems.Sorting =
                            new SortingCollection(
                                new SortProperty("Created", DevExpress.Xpo.DB.SortingDirection.Ascending),
                                new SortProperty("ID", DevExpress.Xpo.DB.SortingDirection.Ascending));

                        return eventItems;
                    }
                }

                EventBroker.Log("Cannot lookup child items", LoggerLevel.Warning);

                return null;
            }
        }

        #endregion Properties


        /// <summary>
        /// Runs on every save, so ComputerUser and UserName reflect whoever saved last; UserName
        /// keeps its previous value when no ICurrentUser is resolved.
        /// </summary>
        protected override void OnSaving()
        {
            this.ComputerUser = string.Format("{0}\\{1}",
                EnvironmentHelper.MachineName,
                EnvironmentHelper.UserName);

            ICurrentUser currentUser =
                CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();

            if (currentUser != null)
            {
                this.UserName = currentUser.FullName;
            }

            base.OnSaving();
        }

        /// <summary>
        /// Update events use a localized format that receives the type as {0}, the begin and end
        /// versions as {1} and {2}, and the local begin time as {3}. Other types use the fixed
        /// English text "{0} on {1}".
        /// </summary>
        public override string ToString()
        {
            string localBeginTime = DateTimeHelper.DisplayStringLocal(this.BeginTime);

            if (this.EventType == DatabaseEventType.Update)
            {
                return string.Format(Localization.Get<string>("EventTypeUpdateKey", typeof(DatabaseEventBase)),
                    this.DisplayEventType, this.BeginVersion, this.EndVersion, localBeginTime);
            }
            else
            {
                return string.Format("{0} on {1}",
                    this.DisplayEventType, localBeginTime);
            }
        }

        [NonPersistent]
        [XpoDataProperty("EventTypeKey", ReadOnly = true)]
        public string DisplayEventType
        {
            get
            {
                return DatabaseEventTypeHelper.DisplayString(this.EventType);
            }
        }

        [NonPersistent]
        [XpoDataProperty("DisplayTimesKey", ReadOnly = true)]
        public string DisplayTimes
        {
            get
            {
                string displayBeginTime = DateTimeHelper.DisplayStringLocal(this.BeginTime);
                string displayEndTime = DateTimeHelper.DisplayStringLocal(this.EndTime);
                // ElapsedTime is zero unless both times are set, so an event that has not ended
                // shows a zero duration.
                string displayElapsedTime = TimeSpanHelper.TimeSpanDisplay(this.ElapsedTime, this.Localization);

                return string.Format(Localization.Get<string>("StartEndDurationKey", typeof(DatabaseEventBase)),
                    displayBeginTime, displayEndTime, displayElapsedTime);
            }
        }

        /// <summary>
        /// For Update events this returns the same text as ToString. For other types it returns
        /// EndVersion, or an empty string when EndVersion is null or empty.
        /// </summary>
        [NonPersistent]
        [XpoDataProperty("DisplayVersionsKey", ReadOnly = true)]
        public string DisplayVersions
        {
            get
            {
                if (this.EventType == DatabaseEventType.Update)
                {
                    return string.Format(Localization.Get<string>("EventTypeUpdateKey", typeof(DatabaseEventBase)),
                        this.DisplayEventType, this.BeginVersion, this.EndVersion,
                        DateTimeHelper.DisplayStringLocal(this.BeginTime));
                }

                if (string.IsNullOrEmpty(this.EndVersion))
                {
                    return string.Empty;
                }

                return this.EndVersion.ToString();
            }
        }

        [NonPersistent]
        public ILocalization Localization
        {
            get
            {
                if (this.localization == null)
                {
                    this.localization =
                        CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                }

                return this.localization;
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to XPO's own Save.
        /// </summary>
        void IDatabaseEvent.Save()
        {
            this.Save();
        }
    }
}
