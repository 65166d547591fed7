/*
 * Holds one process-wide registry of named PersistenceLayer objects, created lazily under a lock
 * by the Singleton property. Building the instance resolves a logger and product information from
 * CreationFactory. It then creates the default layer, whose data layer becomes XPO's global
 * default. Callers add layers by name, optionally with a connection string and alias, look them up
 * by name, and remove or dispose them; both removal and Dispose dispose the layers they drop.
 * BootStrap is static and registers the SQLite provider without touching the singleton.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public class DataAccess
    {
        public const string DefaultDataLayerName = "DefaultDataLayer";

        // Thread safe singleton.
        private static readonly object padlock = new object();
        /// <summary>
        /// Created on first access to Singleton and never reset, even after Dispose clears the
        /// layers.
        /// </summary>
        private static DataAccess singleton;
        /// <summary>
        /// Keyed by layer name using the dictionary's default case-sensitive string comparison.
        /// </summary>
        private Dictionary<string, PersistenceLayer> persistenceLayers = new Dictionary<string, PersistenceLayer>();
        private ILogger logger;
        private IProductInformation productInformation;

        /// <summary>
        /// Private, so instances come only from Singleton. Log calls below guard against a null
        /// logger.
        /// </summary>
        private DataAccess()
        {
            logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
            productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            // Runs inside the Singleton lock, so the default layer is registered before any caller
            // receives the instance.
            InitializeDefaultDatabase();
        }

        public static DataAccess Singleton
        {
            get
            {
                // Taking the lock on every access, not only the first, keeps two threads from both
                // seeing null and building two instances.
                lock (padlock)
                {
                    if (singleton == null)
                    {
                        singleton = new DataAccess();
                    }

                    return singleton;
                }
            }
        }

        public PersistenceLayer AddPersistenceLayer(string persistenceLayerName)
        {
            // Passes an empty connection string, so the layer is registered but
            // InitializeConnectionInformation is skipped.
            return AddPersistenceLayer(persistenceLayerName, string.Empty);
        }

        public PersistenceLayer AddPersistenceLayer(string persistenceLayerName, string connectionString)
        {
            return AddPersistenceLayer(persistenceLayerName, string.Empty, connectionString);
        }

        /// <summary>
        /// If the name is already taken, returns the existing layer and ignores the new connection
        /// string and alias. For example, adding the default layer's name again returns the layer
        /// made at start-up and only logs.
        /// </summary>
        public PersistenceLayer AddPersistenceLayer(string persistenceLayerName, string aliasName, string connectionString)
        {
            PersistenceLayer persistenceLayer;
            if (!this.ContainsPersistenceLayer(persistenceLayerName))
            {
                persistenceLayer = new PersistenceLayer(persistenceLayerName);
                if (persistenceLayer != null)
                {
                    this.persistenceLayers.Add(persistenceLayerName, persistenceLayer);

                    // Connection information is set only for a non-empty connection string. The
                    // layer is already in the dictionary either way.
                    if (!String.IsNullOrEmpty(connectionString))
                    {
                        persistenceLayer.InitializeConnectionInformation(connectionString, aliasName);
                    }
                }
                else
                {
                    if (this.logger != null)
                    {
                        this.logger.Log(string.Format("Unable to return", persistenceLayerName), LoggerLevel.ProductionError);
                    }
                }
            }
            else
            {
                persistenceLayer = this.persistenceLayers[persistenceLayerName];

                if (this.logger != null)
                {
                    this.logger.Log(string.Format("Already intialized", persistenceLayerName), LoggerLevel.ProductionError);
                }
            }

            return persistenceLayer;
        }

        /// <summary>
        /// A failure to register the SQLite provider is logged through EventBroker rather than
        /// thrown, so start-up continues.
        /// </summary>
        public static void BootStrap()
        {
            try
            {
                SQLiteConnectionProvider.Register();
            }
            catch (Exception ex)
            {
                EventBroker.LogException(Resources.SQLExceptionRegisterProvider, ex, LoggerLevel.ProductionError);
            }
        }

        public bool ContainsPersistenceLayer(string persistenceLayerName)
        {
            return this.persistenceLayers.ContainsKey(persistenceLayerName);
        }

        public void Dispose()
        {
            // Disposes every layer and then empties the registry; the singleton stays, and later
            // lookups return null.
            foreach (string layerName in this.persistenceLayers.Keys)
            {
                this.persistenceLayers[layerName].Dispose();
            }

            this.persistenceLayers.Clear();
        }

        /// <summary>
        /// Looks up the layer named by Resources.DefaultDataLayerName, the same name
        /// InitializeDefaultDatabase registers.
        /// </summary>
        public PersistenceLayer PersistenceLayer()
        {
            return this.PersistenceLayer(Resources.DefaultDataLayerName);
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown name, so callers must check the result.
        /// </summary>
        public PersistenceLayer PersistenceLayer(string dataLayerName)
        {
            if (this.ContainsPersistenceLayer(dataLayerName))
            {
                return this.persistenceLayers[dataLayerName];
            }

            return null;
        }

        public void RemovePersistenceLayer(string persistenceLayerName)
        {
            if (this.ContainsPersistenceLayer(persistenceLayerName))
            {
                PersistenceLayer persistenceLayer = this.persistenceLayers[persistenceLayerName];
                // Taken out of the registry before disposal, so it can no longer be found by name
                // while it is being disposed.
                this.persistenceLayers.Remove(persistenceLayerName);

                persistenceLayer.Dispose();
                persistenceLayer = null;
            }
        }

        protected void InitializeDefaultDatabase()
        {
            string defaultDatabaseName = Resources.DefaultDataLayerName;
            PersistenceLayer database = AddPersistenceLayer(defaultDatabaseName);

            // Makes the default layer XPO's global data layer. Clearing XpoDefault.Session leaves
            // XPO with no shared default session.
            XpoDefault.DataLayer = database.DataLayer;
            XpoDefault.Session = null;
        }
    }
}
