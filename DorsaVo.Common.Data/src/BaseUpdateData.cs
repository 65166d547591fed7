/*
 * Drives a database schema upgrade from the version the persistence layer reports as current to
 * the expected version, and records each step as an item of a database event. A derived class
 * fills updateSchemaVersionMap during construction, mapping version strings to integer IDs and
 * optional updater types, and both version IDs are resolved through that map. Update opens an
 * Update event and runs, in order, the per-version before-XPO steps, the XPO schema update, the
 * per-version after-XPO steps and the product-specific tasks, then writes the new schema version
 * only if every stage succeeded. UpdatePreLogin runs only the per-version pre-login steps. Both
 * entry points return true at once when the status is UpToDate; otherwise they end the event and
 * release databaseManager in a finally block.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;

using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;


namespace DorsaVo.Common.Data
{
    public abstract class BaseUpdateData<T, I, D> :
        IUpdateData
        where T : DatabaseEventBase
        where I : DatabaseEventItemBase
        where D : DatabaseInfoBase
    {
        /// <summary>
        /// Fetched once from the factory in the constructor; each entry point that gets past the
        /// UpToDate check begins one Update event on it and releases it back to the factory in its
        /// finally block.
        /// </summary>
        protected DatabaseEventManager<T, I, D> databaseManager;
        private ILocalization localization;

        /// <summary>
        /// Keyed by version string; AddSchemaVersionMapItem uses Dictionary.Add, so adding the same
        /// version string twice throws ArgumentException.
        /// </summary>
        protected Dictionary<string, VersionMapItem> updateSchemaVersionMap;
        /// <summary>
        /// Called from the base constructor, which runs before any derived constructor body, so an
        /// override can rely only on derived fields set by their declarations.
        /// </summary>
        protected abstract void FillVersionToIdMap();

        /// <summary>
        /// Runs only after every versioned step and the XPO update succeeded; returning false stops
        /// the stored schema version from being written.
        /// </summary>
        protected abstract bool FinalProductSpecificUpdateTasks();


        public BaseUpdateData()
        {
            // The map must exist before FillVersionToIdMap adds entries to it.
            this.updateSchemaVersionMap = new Dictionary<string, VersionMapItem>();
            this.FillVersionToIdMap();
            this.databaseManager = CreationFactory.Factory.Get<DatabaseEventManager<T, I, D>>();
        }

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
        /// The per-version loops start at this ID plus one.
        /// </summary>
        public int GetCurrentSchemaId()
        {
            return VersionToIdMapHelper.ResolveSchemaVersionToId(
                DataAccess.Singleton.PersistenceLayer().GetDataSchemaVersion(), this.updateSchemaVersionMap);
        }

        /// <summary>
        /// The per-version loops run up to and including this ID.
        /// </summary>
        public int GetExpectedScheamId()
        {
            return VersionToIdMapHelper.ResolveSchemaVersionToId(
                DataAccess.Singleton.PersistenceLayer().GetExpectedDataSchemaVersion(), this.updateSchemaVersionMap);
        }

        /// <summary>
        /// Returns true without opening an event when the database is up to date; only other
        /// statuses run the pre-login steps.
        /// </summary>
        public bool UpdatePreLogin(string connectionString)
        {
            DataSchemaVersionStatus dataSchemaStatus =
                DataAccess.Singleton.PersistenceLayer().GetDataSchemaVersionStatus();

            if (dataSchemaStatus == DataSchemaVersionStatus.UpToDate)
            {
                return true;
            }

            try
            {
                // BeginEvent is inside the try, so EndEvent and Release run whether the steps
                // return normally or throw.
                this.databaseManager.BeginEvent(DatabaseEventType.Update);

                return this.DoPreLoginUpdate(connectionString);
            }
            finally
            {
                this.databaseManager.EndEvent();

                CreationFactory.Factory.Release(this.databaseManager);
            }
        }

        private bool DoPreLoginUpdate(string connectionString)
        {
            int fromVersionId = this.GetCurrentSchemaId();
            int toVersionId = this.GetExpectedScheamId();

            // Unlike DoUpdate, no XPO schema update runs and no final success or failure item is
            // added.
            bool updateResult =
                this.RunAllPreLoginUpdates(fromVersionId, toVersionId);

            return updateResult;
        }

        private bool RunAllPreLoginUpdates(int fromVersionId, int toVersionId)
        {
            return this.RunAllUpdates(
                fromVersionId, toVersionId,
                "SchemaUpdating_PreLoginUpdatedDataSchemaVersionFromTo",
                (IDataSchemaUpdate updater) => { return updater.PreLoginSchemaUpdate(); });
        }

        /// <summary>
        /// Returns false if any stage fails; an exception from a stage that is not caught inside it
        /// propagates after the finally block has ended the event.
        /// </summary>
        public bool Update(string connectionString)
        {
            DataSchemaVersionStatus dataSchemaStatus =
                DataAccess.Singleton.PersistenceLayer().GetDataSchemaVersionStatus();

            if (dataSchemaStatus == DataSchemaVersionStatus.UpToDate)
            {
                return true;
            }

            bool updateSuccess;

            try
            {
                this.databaseManager.BeginEvent(DatabaseEventType.Update);

                updateSuccess = this.DoUpdate(connectionString);

                if (updateSuccess)
                {
                    updateSuccess = this.FinalProductSpecificUpdateTasks();
                }

                if (updateSuccess)
                {
                    // SchemaVersioning is disposed by the using block; its boolean result is
                    // discarded, so it does not affect the value Update returns.
                    using (SchemaVersioning schemaVersioning = new SchemaVersioning(
                        DataAccess.Singleton.PersistenceLayer().DataLayer, typeof(D)))
                    {
                        bool ignore = schemaVersioning.UpdateSchemaVersion();
                    }
                }
            }
            finally
            {
                bool ignore = this.databaseManager.EndEvent();

                CreationFactory.Factory.Release(this.databaseManager);
            }

            return updateSuccess;
        }

        /// <summary>
        /// Meant for FillVersionToIdMap. schemaUpdateType may be null, and then that version has no
        /// step to run. Example: entries "1.0"→1 with no type and "1.1"→2 with type U; updating
        /// from ID 1 to 2 runs one instance of U.
        /// </summary>
        protected void AddSchemaVersionMapItem(string version, string description, int id, Type schemaUpdateType)
        {
            this.updateSchemaVersionMap.Add(version,
                new VersionMapItem(version, description, id, schemaUpdateType));
        }

        /// <summary>
        /// Passed to every updater as its AddEventItemDelegate, so messages from the updaters land
        /// in the same open event; the manager's return value is discarded.
        /// </summary>
        private void AddEventItem(string category, DatabaseEventItemLevel level, string message)
        {
            bool ignore = this.databaseManager.AddEventItem(category, level, message);
        }

        private bool DoUpdate(string connectionString)
        {
            int fromVersionId = this.GetCurrentSchemaId();
            int toVersionId = this.GetExpectedScheamId();

            // The && chain short-circuits: if a before-XPO step fails, neither the XPO schema
            // update nor the after-XPO steps run.
            bool updateResult =
                this.RunAllUpdatesBeforeXpoSchemaUpdate(fromVersionId, toVersionId)
                && this.UpdateXpoSchemaUpdate(connectionString)
                && this.RunAllUpdatesAfterXpoSchemaUpdate(fromVersionId, toVersionId);

            if (updateResult)
            {
                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_Database",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Information,
                    this.Localization.Get<string>("SchemaUpdating_SuccessfullyUpdatedDatabaseFromSchemaVersionToVersion",
                    typeof(DatabaseEventBase)));
            }
            else
            {
                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_FailureTitle",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Error,
                    this.Localization.Get<string>("SchemaUpdating_DatabaseUpdateFailed",
                    typeof(DatabaseEventBase)));
            }

            return updateResult;
        }

        /// <summary>
        /// Scans the map values for the entry whose ID equals toVersionId and creates its
        /// SchemaUpdateType through its public parameterless constructor. It returns null when that
        /// entry has no type, and logs a warning and returns null when no entry has the ID. If two
        /// entries share an ID, the first one met in enumeration wins.
        /// </summary>
        private IDataSchemaUpdate InstantiateUpdater(int toVersionId)
        {
            foreach (var version in this.updateSchemaVersionMap.Values)
            {
                if (version.ID == toVersionId)
                {
                    if (version.SchemaUpdateType != null)
                    {
                        // The cast throws InvalidCastException if the declared type does not
                        // implement IDataSchemaUpdate.
                        return (IDataSchemaUpdate)Activator.CreateInstance(version.SchemaUpdateType);
                    }

                    return null;
                }
            }

            EventBroker.Log(string.Format("No update class for data schema version {0} declared.", toVersionId), LoggerLevel.Warning);

            return null;
        }

        private IDataSchemaUpdate InstantiateUpdater(int fromVersionId, int toVersionId)
        {
            IDataSchemaUpdate updater = this.InstantiateUpdater(toVersionId);

            if (updater != null)
            {
                updater.FromVersionId = fromVersionId;
                updater.ToVersionId = toVersionId;
                // Binds the updater's event messages to this class's private AddEventItem.
                updater.AddEventItem = new AddEventItemDelegate(this.AddEventItem);
            }

            return updater;
        }

        private bool RunAllUpdatesAfterXpoSchemaUpdate(int fromVersionId, int toVersionId)
        {
            bool success = true;

            // Like RunAllUpdates, this loop stops after the first failing step.
            for (int version = fromVersionId + 1; success && version <= toVersionId; ++version)
            {
                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_Database",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Information,
                    string.Format(this.Localization.Get<string>("SchemaUpdating_UpdatingDatabaseFromSchemaVersionToVersion",
                    typeof(DatabaseEventBase)),
                    fromVersionId,
                    version));

                // A using statement over null is allowed and disposes nothing; a version with no
                // updater leaves success unchanged, so the loop moves on to the next version.
                using (IDataSchemaUpdate updater = this.InstantiateUpdater(fromVersionId, version))
                {
                    if (updater != null)
                    {
                        // The updater is registered with EventBroker only while its step runs, and
                        // the finally block unregisters it even when the step throws.
                        EventBroker.Register(updater);
                        try
                        {
                            success = updater.UpdateAfterXpoSchemaUpdate();
                        }
                        finally
                        {
                            EventBroker.Unregister(updater);
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Shared loop for the pre-login and before-XPO phases. key names a localized format that
        /// receives the start ID as {0} and the step's version as {1}. When fromVersionId already
        /// equals toVersionId, the body never runs and the result is true.
        /// </summary>
        private bool RunAllUpdates(int fromVersionId, int toVersionId,
            string key, Func<IDataSchemaUpdate, bool> func)
        {
            bool success = true;
            for (int version = fromVersionId + 1;
                success && version <= toVersionId; ++version)
            {
                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_Database",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Information,
                    string.Format(this.Localization.Get<string>(key,
                    typeof(DatabaseEventBase)),
                    fromVersionId,
                    version));

                using (IDataSchemaUpdate updater = this.InstantiateUpdater(fromVersionId, version))
                {
                    if (updater != null)
                    {
                        EventBroker.Register(updater);
                        try
                        {
                            // A false result ends the loop before the next version, and the step's
                            // updater is still disposed.
                            success = func(updater);
                        }
                        finally
                        {
                            EventBroker.Unregister(updater);
                        }
                    }
                }
            }

            return success;
        }

        private bool RunAllUpdatesBeforeXpoSchemaUpdate(int fromVersionId, int toVersionId)
        {
            return this.RunAllUpdates(
                fromVersionId, toVersionId,
                "SchemaUpdating_UpdatedDataSchemaVersionFromTo",
                (IDataSchemaUpdate updater) => { return updater.UpdateBeforeXpoSchemaUpdate(); });
        }

        /// <summary>
        /// Turns any exception from the XPO schema update into a false result. The exception is
        /// logged, and its message is also added to the event as an error item.
        /// </summary>
        private bool UpdateXpoSchemaUpdate(string connectionString)
        {
            bool success = true;
            try
            {
                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_Database",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Information,
                    this.Localization.Get<string>("SchemaUpdating_XpoDatabaseSchemaUpdate",
                    typeof(DatabaseEventBase)));

                DataAccess.Singleton.PersistenceLayer().UpdateXpoSchema(connectionString);

                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_Database",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Information,
                    this.Localization.Get<string>("SchemaUpdating_XpoDatabaseSchemaUpdated",
                    typeof(DatabaseEventBase)));
            }
            catch (Exception x)
            {
                string msg = string.Format("Exception updating XPO schema: {0}", x.Message);

                EventBroker.LogException(msg, x, LoggerLevel.Error);

                this.AddEventItem(this.Localization.Get<string>("SchemaUpdating_FailureTitle",
                    typeof(DatabaseEventBase)),
                    DatabaseEventItemLevel.Error,
                    msg);

                success = false;
            }

            return success;
        }
    }
}
