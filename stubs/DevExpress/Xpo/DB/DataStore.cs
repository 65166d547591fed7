// Stand-in for DevExpress.Xpo.DB AutoCreateOption, SortingDirection, DataStoreBase and InMemoryDataStore.
namespace DevExpress.Xpo.DB
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DevExpress.Xpo.DB.Exceptions;
    using DevExpress.Xpo.Helpers;

    public enum AutoCreateOption
    {
        DatabaseAndSchema,
        None,
        SchemaAlreadyExists
    }

    public enum SortingDirection
    {
        Ascending,
        Descending
    }

    public abstract class DataStoreBase
    {
        /// <summary>The connection string part that names the Xpo provider.</summary>
        public const string XpoProviderTypeParameterName = "XpoProvider";

        protected DataStoreBase(AutoCreateOption autoCreateOption)
        {
            this.AutoCreateOption = autoCreateOption;
        }

        public AutoCreateOption AutoCreateOption { get; private set; }
    }

    /// <summary>
    /// Keeps the rows of persistent objects, one table per persistent root class, and the link
    /// rows of many-to-many associations, in memory. A table is made on first use when the data
    /// layer may create the schema (DatabaseAndSchema) or by Session.UpdateSchema; otherwise using
    /// a missing table throws SchemaCorrectionNeededException.
    /// </summary>
    public class InMemoryDataStore : DataStoreBase
    {
        private readonly Dictionary<Type, StoreTable> tables = new Dictionary<Type, StoreTable>();
        private int version;

        public InMemoryDataStore(AutoCreateOption autoCreateOption)
            : base(autoCreateOption)
        {
            this.Links = new HashSet<Tuple<string, object, object>>();
        }

        /// <summary>Held while sessions read or write the store.</summary>
        internal object SyncRoot
        {
            get { return this.tables; }
        }

        /// <summary>Association name, left key, right key (see XPMemberInfo.OwnerIsLeft).</summary>
        internal HashSet<Tuple<string, object, object>> Links { get; private set; }

        internal IEnumerable<StoreTable> Tables
        {
            get { return this.tables.Values; }
        }

        internal StoreTable GetTable(Type tableType, AutoCreateOption layerOption)
        {
            StoreTable table;
            if (!this.tables.TryGetValue(tableType, out table))
            {
                if (layerOption != AutoCreateOption.DatabaseAndSchema)
                {
                    throw new SchemaCorrectionNeededException(string.Format("The table for {0} does not exist; update the schema first.", tableType.Name));
                }

                table = this.EnsureTable(tableType);
            }

            return table;
        }

        internal StoreTable EnsureTable(Type tableType)
        {
            StoreTable table;
            if (!this.tables.TryGetValue(tableType, out table))
            {
                table = new StoreTable(tableType);
                this.tables.Add(tableType, table);
            }

            return table;
        }

        internal int NextVersion()
        {
            return ++this.version;
        }
    }

    /// <summary>The connection a data layer reports; the in-memory store has nothing to open, so it only keeps its state.</summary>
    internal sealed class InMemoryConnection : IDbConnection
    {
        private ConnectionState state = ConnectionState.Open;

        internal InMemoryConnection(string connectionString)
        {
            this.ConnectionString = connectionString ?? string.Empty;
        }

        public string ConnectionString { get; set; }

        public int ConnectionTimeout
        {
            get { return 0; }
        }

        public string Database
        {
            get { return string.Empty; }
        }

        public ConnectionState State
        {
            get { return this.state; }
        }

        public IDbTransaction BeginTransaction()
        {
            throw new NotSupportedException("The in-memory store takes no commands.");
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            throw new NotSupportedException("The in-memory store takes no commands.");
        }

        public void ChangeDatabase(string databaseName)
        {
        }

        public IDbCommand CreateCommand()
        {
            throw new NotSupportedException("The in-memory store takes no commands.");
        }

        public void Open()
        {
            this.state = ConnectionState.Open;
        }

        public void Close()
        {
            this.state = ConnectionState.Closed;
        }

        public void Dispose()
        {
            this.Close();
        }
    }
}
