// Stand-in for the DevExpress.Xpo.DB connection providers the code names: ConnectionProviderSql, MSSql, Asa, Access and SQLite.
namespace DevExpress.Xpo.DB
{
    using System.Data;
    using System.Diagnostics;

    /// <summary>Base of the SQL providers; its trace switch sets how much SQL Xpo traces.</summary>
    public abstract class ConnectionProviderSql : DataStoreBase
    {
        protected static TraceSwitch xpoSwitch = new TraceSwitch("XPO", "Xpo SQL tracing");

        /// <summary>
        /// The connection argument is dropped in this stub, unlike Xpo, whose provider keeps it as
        /// its Connection.
        /// </summary>
        protected ConnectionProviderSql(IDbConnection connection, AutoCreateOption autoCreateOption)
            : base(autoCreateOption)
        {
        }
    }

    /// <summary>
    /// A static class holding only the provider name and connection strings in this stub, while
    /// Xpo's provider (like the Asa, Access and SQLite ones below) is a data store class derived
    /// from ConnectionProviderSql.
    /// </summary>
    public static class MSSqlConnectionProvider
    {
        public const string XpoProviderTypeString = "MSSqlServer";

        public static string GetConnectionString(string server, string database)
        {
            return string.Format("{0}={1};data source={2};integrated security=SSPI;pooling=false;initial catalog={3}", DataStoreBase.XpoProviderTypeParameterName, XpoProviderTypeString, server, database);
        }

        public static string GetConnectionString(string server, string userId, string password, string database)
        {
            return string.Format("{0}={1};data source={2};user id={3};password={4};initial catalog={5};Persist Security Info=true", DataStoreBase.XpoProviderTypeParameterName, XpoProviderTypeString, server, userId, password, database);
        }
    }

    public static class AsaConnectionProvider
    {
        public const string XpoProviderTypeString = "Asa";

        public static string GetConnectionString(string database, string userId, string password)
        {
            return string.Format("{0}={1};uid={2};pwd={3};dbf={4};persist security info=true", DataStoreBase.XpoProviderTypeParameterName, XpoProviderTypeString, userId, password, database);
        }

        public static string GetConnectionString(string server, string database, string userId, string password)
        {
            return string.Format("{0}={1};eng={2};uid={3};pwd={4};dbn={5};persist security info=true", DataStoreBase.XpoProviderTypeParameterName, XpoProviderTypeString, server, userId, password, database);
        }
    }

    public static class AccessConnectionProvider
    {
        public const string XpoProviderTypeString = "MSAccess";
    }

    public static class SQLiteConnectionProvider
    {
        public const string XpoProviderTypeString = "SQLite";

        public static string GetConnectionString(string database)
        {
            return string.Format("{0}={1};Data Source={2}", DataStoreBase.XpoProviderTypeParameterName, XpoProviderTypeString, database);
        }

        public static string GetConnectionString(string database, string password)
        {
            return GetConnectionString(database) + ";Password=" + password;
        }

        /// <summary>Every database of this stand-in lives in memory (see XpoDefault.GetDataLayer), so there is no provider to register.</summary>
        public static void Register()
        {
        }
    }
}
