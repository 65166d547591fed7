// Stand-in for DevExpress.Xpo XpoDefault, IDataLayer and SimpleDataLayer.
namespace DevExpress.Xpo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DevExpress.Xpo.DB;
    using DevExpress.Xpo.DB.Exceptions;

    public interface IDataLayer : IDisposable
    {
        IDbConnection Connection { get; }
    }

    /// <summary>Gives sessions their store. Several layers may share one store; disposing a layer leaves the store's objects in place.</summary>
    public class SimpleDataLayer : IDataLayer
    {
        private readonly InMemoryConnection connection;

        public SimpleDataLayer(InMemoryDataStore provider)
            : this(provider, provider.AutoCreateOption, null)
        {
        }

        internal SimpleDataLayer(InMemoryDataStore store, AutoCreateOption autoCreateOption, string connectionString)
        {
            this.Store = store;
            this.AutoCreateOption = autoCreateOption;
            this.connection = new InMemoryConnection(connectionString);
        }

        public IDbConnection Connection
        {
            get { return this.connection; }
        }

        internal InMemoryDataStore Store { get; private set; }

        /// <summary>Whether sessions on this layer may make missing tables.</summary>
        internal AutoCreateOption AutoCreateOption { get; private set; }

        public void Dispose()
        {
            this.connection.Close();
        }
    }

    /// <summary>
    /// Process-wide defaults. Every database of this stand-in is kept in memory: GetDataLayer
    /// keeps one store per database named by a connection string (whatever its XpoProvider), so
    /// all layers made for the same database share their objects for the life of the process.
    /// </summary>
    public static class XpoDefault
    {
        private static readonly Dictionary<string, InMemoryDataStore> Databases = new Dictionary<string, InMemoryDataStore>();
        private static readonly Dictionary<string, string> Logins = new Dictionary<string, string>();
        private static readonly Lazy<IDataLayer> FallbackLayer = new Lazy<IDataLayer>(() => new SimpleDataLayer(new InMemoryDataStore(AutoCreateOption.DatabaseAndSchema)));

        /// <summary>The layer of sessions made without one.</summary>
        public static IDataLayer DataLayer { get; set; }

        public static Session Session { get; set; }

        /// <summary>The layer of sessions made without one while DataLayer is unset: one in-memory store for the process.</summary>
        internal static IDataLayer DefaultLayer
        {
            get { return DataLayer ?? FallbackLayer.Value; }
        }

        /// <summary>
        /// With DatabaseAndSchema a database not seen before is made (empty); with the other options
        /// it must have been made earlier in this process. A database made with a user name and
        /// password opens only with the same ones. Else UnableToOpenDatabaseException.
        /// </summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            string name = Parts(connectionString, false);
            string login = Parts(connectionString, true);
            InMemoryDataStore store;
            lock (Databases)
            {
                if (!Databases.TryGetValue(name, out store))
                {
                    if (autoCreateOption != AutoCreateOption.DatabaseAndSchema || name.Length == 0)
                    {
                        throw new UnableToOpenDatabaseException("Unable to open the database: it does not exist (this stand-in keeps databases in memory, made by a data layer with AutoCreateOption.DatabaseAndSchema).", null);
                    }

                    store = new InMemoryDataStore(autoCreateOption);
                    Databases.Add(name, store);
                    Logins.Add(name, login);
                }
                else if (Logins[name] != login)
                {
                    throw new UnableToOpenDatabaseException("Unable to open the database: login failed for the user name and password given.", null);
                }
            }

            return new SimpleDataLayer(store, autoCreateOption, connectionString);
        }

        /// <summary>
        /// The login parts (user and password) of a connection string, or the parts naming the
        /// database (all others but the connection options), names in lower case, in name order.
        /// </summary>
        private static string Parts(string connectionString, bool login)
        {
            string[] loginNames = { "user id", "uid", "password", "pwd" };
            string[] optionNames = { "integrated security", "persist security info", "pooling" };
            return string.Join(";", (connectionString ?? string.Empty).Split(';')
                .Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => p[0].Trim().Length > 0 && !optionNames.Contains(p[0].Trim().ToLowerInvariant()) && loginNames.Contains(p[0].Trim().ToLowerInvariant()) == login)
                .Select(p => p[0].Trim().ToLowerInvariant() + "=" + (p.Length > 1 ? p[1].Trim() : string.Empty))
                .OrderBy(p => p, StringComparer.Ordinal));
        }
    }
}
