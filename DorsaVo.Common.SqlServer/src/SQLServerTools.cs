/*
 * Finds, creates, checks and drops SQL Server databases, and can set up a first database alias
 * when none is configured. The public entry point for that setup, CreateDefaultDatabaseConnection,
 * runs a chain of steps. It picks one local instance, then a known product database on that
 * instance, checks that Windows login can read that database, and saves the new alias. Most
 * methods take an XPO-style connection string, remove the provider parameter, and often point
 * Initial Catalog at master before they open a SqlConnection. Failures are mostly logged and
 * turned into a false or null result. GetAllServerDatabases is the one place that rethrows an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Globalization;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Xpo;

namespace DorsaVo.Common.SqlServer
{
    public static class SQLServerTools
    {
        #region public static bool CreateDefaultDatabaseConnection()
        /// <summary>
        /// Returns true only when no alias existed and a new Windows-integrated alias was saved. If
        /// aliases already exist, nothing is changed and the method returns false. It also returns
        /// false when any step of the chain finds no match.
        /// </summary>
        public static bool CreateDefaultDatabaseConnection()
        {
            bool success = false;

            EventBroker.Log("Begin", LoggerLevel.Debug);

            var list = new DatabaseAliasList();
            list.FillAliasList();
            EventBroker.Log(String.Format("Database alias count: {0}", list.Count), LoggerLevel.Debug);
            // The default alias is only created on a clean configuration, so an existing alias
            // list is never added to.
            if (list.Count == 0)
            {
                EventBroker.Log("It is going to create a default database alias.", LoggerLevel.Debug);
                SQLServerInstance localServer = DefaultDatabaseConnectionGetValidInstance();
                if (localServer != null)
                {
                    EventBroker.Log(String.Format("localServer: {0}", localServer.ToString()), LoggerLevel.Debug);
                    string defaultDatabase = DefaultDatabaseConnectionGetValidDatabase(localServer);

                    if (!String.IsNullOrEmpty(defaultDatabase))
                    {
                        EventBroker.Log(String.Format("defaultDatabase: {0}", defaultDatabase), LoggerLevel.Debug);
                        // The alias is saved only after a real connection succeeds and the
                        // information table is readable, so no alias points at an unusable
                        // database.
                        if (CanConnectViaWindowsLogin(localServer.ToString(), defaultDatabase))
                        {
                            EventBroker.Log("It is able to connect via Windows login", LoggerLevel.Debug);
                            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                            // The empty strings and the false flag fill the fields that a
                            // Windows-integrated login does not need, such as user name and
                            // password. The alias display name comes from the localization
                            // service.
                            DatabaseAliasInstance alias = new DatabaseAliasInstance(
                                localization.Get<string>(DisplayTextKeys.StandardAlias, typeof(SQLServerTools)),
                                DatabaseServerEnumeration.SQLServer,
                                localServer.ToString(),
                                defaultDatabase,
                                LoginAuthentication.WindowsIntegrated,
                                String.Empty,
                                String.Empty,
                                false,
                                String.Empty);
                            EventBroker.Log("Before adding the new alias", LoggerLevel.Debug);
                            list.AliasList.Add(alias);
                            EventBroker.Log("Before SaveToConfig", LoggerLevel.Debug);
                            // Writes the whole list, which now holds only the new alias, back to
                            // the configuration.
                            list.SaveToConfig();
                            success = true;
                        }
                    }
                }
            }
            EventBroker.Log(String.Format("success: {0}", success), LoggerLevel.Debug);
            return success;
        }
        #endregion

        #region private static bool CanConnectViaWindowsLogin(serverName, database)
        /// <summary>
        /// Returns true only if the information table exists in the database and holds at least one
        /// row. Any exception along the way gives false.
        /// </summary>
        private static bool CanConnectViaWindowsLogin(string serverName, string database)
        {
            EventBroker.Log("Begin", LoggerLevel.Debug);
            // Builds the connection string from the server and database alone, with no user name
            // or password, and removes the XPO provider parameter so SqlConnection accepts it.
            string connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(XpoConnectionProviderHelper.GetMSSqlConnectionString(serverName, database));
            EventBroker.Log(String.Format("connectionString: {0}", connectionString), LoggerLevel.Debug);
            bool success = false;
            try
            {
                //check if there is any error in the connection
                using (SqlConnection conn = new SqlConnection(connectionString)) 
                {
                    EventBroker.Log("After creating a new Connection", LoggerLevel.Debug);
                    // TableExists opens its own separate connection. This connection is opened
                    // only after the table is known to exist. When the table is missing, the
                    // method returns false without querying.
                    if (TableExists(connectionString, "aaStandard_DatabaseInformation"))
                    {
                        conn.Open();
                        EventBroker.Log("After Open", LoggerLevel.Debug);
                        using (SqlCommand cmd = new SqlCommand(String.Format(CultureInfo.InvariantCulture, "SELECT * FROM [aaStandard_DatabaseInformation];"), conn))
                        {
                            EventBroker.Log("Before creating a DataTable", LoggerLevel.Debug);
                            // The DataTable name is only a label here. The rows come from the
                            // information table, not from sys.databases.
                            using (DataTable dt = new DataTable("sys.databases"))
                            {
                                EventBroker.Log("Before adapter", LoggerLevel.Debug);
                                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                                {
                                    EventBroker.Log("Before Filling adapter", LoggerLevel.Debug);
                                    adapter.Fill(dt);
                                    EventBroker.Log(String.Format("Rows.Count: {0}", dt.Rows.Count), LoggerLevel.Debug);
                                    // An empty information table counts as unusable even when the
                                    // connection and the table are both fine.
                                    success = dt.Rows.Count > 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventBroker.LogException("Catching an exception", ex, LoggerLevel.Debug);
                return success;
            }
            EventBroker.Log(String.Format("success: {0}", success), LoggerLevel.Debug);
            return success;
        }
        #endregion

        #region private string DefaultDatabaseConnectionGetValidDatabase(SQLServerInstance localServer)
        /// <summary>
        /// Returns the first user database on the instance whose upper-case name is in the
        /// product's DefaultDatabaseNameList, or null if none matches. The names arrive sorted, so
        /// the match that comes first alphabetically wins. For example, with databases "Alpha" and
        /// "Beta" and a list holding "BETA", the result is "Beta".
        /// </summary>
        private static string DefaultDatabaseConnectionGetValidDatabase(SQLServerInstance localServer)
        {
            string defaultDatabase = null;
            List<string> databaseList = new List<string>();
            String errorMessage;
            string connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(XpoConnectionProviderHelper.GetMSSqlConnectionString(localServer.ToString(), "master"));
            // The short overload leaves out master, model, msdb and tempdb. The success flag and
            // the error message are not checked. On a SqlException the list stays empty, so the
            // method returns null.
            bool success = SQLServerTools.GetAllServerDatabases(connectionString, databaseList, out errorMessage);
            if (databaseList.Count > 0)
            {
                IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
                foreach (string database in databaseList)
                {
                    // The name is upper-cased before the lookup, so the entries in
                    // DefaultDatabaseNameList have to be in upper case to match.
                    if (productInformation.DefaultDatabaseNameList.Contains(database.ToUpper()))
                    {
                        defaultDatabase = database;
                        break;
                    }
                }
            }
            return defaultDatabase;
        }
        #endregion

        #region private SQLServerInstance DefaultDatabaseConnectionGetValidInstance()
        /// <summary>
        /// Returns an instance only when exactly one local instance is found and its instance name
        /// equals the company name or its abbreviation, ignoring case. With zero local instances,
        /// or two or more, the method returns null.
        /// </summary>
        private static SQLServerInstance DefaultDatabaseConnectionGetValidInstance()
        {
            SQLServerInstance validInstance = null;
            List<SQLServerInstance> sqlServerList = new List<SQLServerInstance>();
            SQLServerTools.GetLocalSQLServers(sqlServerList);
            if (sqlServerList.Count == 1)
            {
                IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
                if (String.Compare(sqlServerList[0].Instance, productInformation.DevelopmentCompanyName, true) == 0
                    || String.Compare(sqlServerList[0].Instance, productInformation.DevelopmentCompanyNameAbbreviation, true) == 0
                   )
                {
                    validInstance = sqlServerList[0];
                }
            }
            return validInstance;
        }
        #endregion

        #region public static bool DatabaseExists(string connectionString)
        /// <summary>
        /// Connects to master and counts the rows in sys.databases whose name matches the original
        /// Initial Catalog. A connection or query error is logged as a warning and returns false. A
        /// missing Initial Catalog is sent as DBNull, which matches no row, so the result is false.
        /// </summary>
        public static bool DatabaseExists(string connectionString)
        {
            connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(connectionString);
            string databaseNameNew = ConnectionStringHelper.GetParameterValue(connectionString, SqlParameterNames.InitialCatalog);
            // Switching to master lets the check run even when the target database does not exist,
            // because opening a connection to a missing catalog would fail.
            connectionString = ConnectionStringHelper.SetParameterValue(connectionString, SqlParameterNames.InitialCatalog, "master");
            bool exists = true;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM [sys].[databases] WHERE name=@name;", connection))
                    {
                        command.Parameters.AddWithValue("@name", (object)databaseNameNew ?? DBNull.Value);
                        exists = Convert.ToInt32(command.ExecuteScalar()) != 0;
                    }
                }
            }
            catch (Exception ex)
            {
                string serverName = ConnectionStringHelper.GetParameterValue(connectionString, SqlParameterNames.DataSource);
                // The server name is read from the changed string. Its Data Source is unchanged,
                // so the message still shows the right server.
                EventBroker.LogException(String.Format("Error checking for database {1} on server: {0}.", serverName, databaseNameNew), ex, LoggerLevel.Warning);
                exists = false;
            }
            return exists;
        }

        /// <summary>
        /// The user name and password are used only if at least one of them is non-empty. Otherwise
        /// the method builds a connection string from the server and database name only.
        /// </summary>
        public static bool DatabaseExists(string serverName, string databaseName, string userName, string password)
        {
            string connectionString;
            if (String.IsNullOrEmpty(userName) && String.IsNullOrEmpty(password))
            {
                connectionString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverName, databaseName);
            }
            else
            {
                connectionString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverName, userName, password, databaseName);
            }
            return SQLServerTools.DatabaseExists(connectionString);
        }

        public static bool DatabaseExists(string serverName, string databaseName)
        {
            string connectionString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverName, databaseName);
            return SQLServerTools.DatabaseExists(connectionString);
        }
        #endregion

        #region public static bool CreateDatabase(string connectionString)
        /// <summary>
        /// Returns false if connecting or creating the database throws, and logs a warning. The
        /// name "exists" holds the result of the create command.
        /// </summary>
        public static bool CreateDatabase(string connectionString)
        {
            connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(connectionString);
            string databaseNameNew = ConnectionStringHelper.GetParameterValue(connectionString, SqlParameterNames.InitialCatalog);
            bool exists = true;
            try
            {
                // Initial Catalog is cleared because the database to be created does not exist
                // yet. The connection then opens on the login's default database.
                connectionString = ConnectionStringHelper.SetParameterValue(connectionString, SqlParameterNames.InitialCatalog, "");
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // Any closing bracket is doubled so the name stays inside its bracketed
                    // identifier. For example, "a]b" becomes [a]]b]. A null name becomes an empty
                    // identifier, [].
                    using (SqlCommand command = new SqlCommand(string.Format(CultureInfo.InvariantCulture, "CREATE DATABASE [{0}];", (databaseNameNew ?? String.Empty).Replace("]", "]]")), connection))
                    {
                        exists = Convert.ToInt32(command.ExecuteNonQuery()) != 0;
                    }
                }
            }
            catch (Exception ex)
            {
                string serverName = ConnectionStringHelper.GetParameterValue(connectionString, SqlParameterNames.DataSource);
                EventBroker.LogException(String.Format("Error creating database {1} on server: {0}.", serverName, databaseNameNew), ex, LoggerLevel.Warning);
                exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Always passes the user name and password to the helper, even when they are empty, unlike
        /// the four-argument DatabaseExists.
        /// </summary>
        public static bool CreateDatabase(string serverName, string databaseName, string userName, string password)
        {
            string connectionString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverName, userName, password, databaseName);
            return SQLServerTools.CreateDatabase(connectionString);
        }

        public static bool CreateDatabase(string serverName, string databaseName)
        {
            string connectionString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverName, databaseName);
            return SQLServerTools.CreateDatabase(connectionString);
        }
        #endregion

        #region public static void GetAvailableSQLServers(IList<SQLServerInstance> sqlServerList)
        /// <summary>
        /// Convenience overload: clears the list first and includes remote instances too.
        /// </summary>
        public static void GetAvailableSQLServers(IList<SQLServerInstance> sqlServerList)
        {
            SQLServerTools.GetAvailableSQLServers(sqlServerList, true);
        }

        public static void GetAvailableSQLServers(IList<SQLServerInstance> sqlServerList, bool clearServerList)
        {
            SQLServerTools.GetAvailableSQLServers(sqlServerList, clearServerList, false);
        }
        
        /// <summary>
        /// Uses SqlDataSourceEnumerator to find SQL Server instances that are visible on the
        /// network. Matching instances are added to the caller's list, and the list is cleared
        /// first only if clearServerList is true.
        /// </summary>
        public static void GetAvailableSQLServers(IList<SQLServerInstance> sqlServerList, bool clearServerList, bool localOnly)
        {
            if (clearServerList)
            {
                sqlServerList.Clear();
            }

            SqlDataSourceEnumerator enumerator = SqlDataSourceEnumerator.Instance;

            // GetDataSources returns one row per discovered server, with ServerName, InstanceName
            // and IsClustered columns read below.
            DataTable table = enumerator.GetDataSources();

            foreach (DataRow row in table.Rows)
            {
                // Rows with an empty InstanceName are skipped entirely, so only named instances
                // ever reach the list.
                if (!String.IsNullOrEmpty(Convert.ToString(row["InstanceName"])))
                {
                    string instanceName = String.Format("{0}\\{1}", row["ServerName"], row["InstanceName"]);
                    // Builds "Server\Instance" and skips any entry already in the list. This
                    // avoids duplicates when the list is not cleared or when a server is reported
                    // twice.
                    if (SQLServerTools.IsServerInList(instanceName, sqlServerList))
                    {
                        continue;
                    }
                    SQLServerInstance serverInstance = new SQLServerInstance(Convert.ToString(row["ServerName"]), Convert.ToString(row["InstanceName"]), Convert.ToString(row["IsClustered"]));
                    // With localOnly set, only instances whose IsLocal is true are kept. Without
                    // it, every new named instance is added.
                    if (!localOnly || serverInstance.IsLocal)
                    {
                        sqlServerList.Add(serverInstance);
                    }
                }
            }
        }
        #endregion

        #region public static bool GetAllServerDatabases(string connectionString, IList<string> sqlDatabaseList, out String errorMessage)
        /// <summary>
        /// Convenience overload that leaves out the four system databases.
        /// </summary>
        public static bool GetAllServerDatabases(string connectionString, IList<string> sqlDatabaseList, out String errorMessage)
        {
            return SQLServerTools.GetAllServerDatabases(connectionString, sqlDatabaseList, false, out errorMessage);
        }

        /// <summary>
        /// Appends the database names, in name order, to the caller's list without clearing it
        /// first. Returns true only when every row was read. A SqlException returns false and sets
        /// errorMessage to localized text. Any other exception is logged and thrown again.
        /// </summary>
        public static bool GetAllServerDatabases(string connectionString, IList<string> sqlDatabaseList, bool includeSystemDatabases, out String errorMessage)
        {
            bool success = false;
            errorMessage = String.Empty;
            try
            {
                connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(connectionString);
                // Reads the list from master so it works whatever Initial Catalog the caller gave.
                connectionString = ConnectionStringHelper.SetParameterValue(connectionString, SqlParameterNames.InitialCatalog, "master");
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(string.Format(CultureInfo.InvariantCulture, "SELECT [name] FROM [sys].[databases] ORDER BY [name];"), conn))
                    {
                        using (DataTable dt = new DataTable("sys.databases"))
                        {
                            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                            {
                                int rows = adapter.Fill(dt);
                            }
                            // The test against this list is exact and case-sensitive, through
                            // List.Contains. A database named "Master" would therefore not be
                            // filtered out.
                            var systemDatabaseList = new List<string>(new[] { "master", "model", "msdb", "tempdb" });

                            foreach (DataRow dr in dt.Rows)
                            {
                                if (!includeSystemDatabases)
                                {
                                    if (systemDatabaseList.Contains(dr.Field<string>("name")))
                                    {
                                        continue;
                                    }
                                }
                                sqlDatabaseList.Add(dr.Field<string>("name"));
                            }
                        }
                    }
                    success = true;
                }
            }
            catch (SqlException ex)
            {
                ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                string errorPrefix = localization.Get<string>(DisplayTextKeys.ErrorWhenRetrievingDatabases, typeof(SQLServerTools));
                EventBroker.LogException("Error when retrieving the databases on the server", ex);
                errorMessage = ExceptionHelper.GetText(errorPrefix, ex);
            }
            catch (Exception ex)
            {
                EventBroker.LogException("Error when retrieving the databases on the server", ex);
                throw ex;
            }
            return success;
        }
        #endregion

        #region public static void GetLocalSQLServers(IList<SQLServerInstance> sqlServerList)
        /// <summary>
        /// Fills the list from scratch with named instances on this machine only.
        /// </summary>
        public static void GetLocalSQLServers(IList<SQLServerInstance> sqlServerList)
        {
            SQLServerTools.GetAvailableSQLServers(sqlServerList, true, true);
        }
        #endregion

        #region public static bool IsServerReachable(string connectionString)
        /// <summary>
        /// Returns true if a connection to master on the given server can be opened. Any failure,
        /// including a login error, is logged at Critical level and returns false.
        /// </summary>
        public static bool IsServerReachable(string connectionString)
        {
            bool success = true;

            try
            {
                connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(connectionString);
                // Pointing at master means an unknown or missing database in the string does not
                // make a live server look unreachable.
                connectionString = ConnectionStringHelper.SetParameterValue(connectionString, SqlParameterNames.InitialCatalog, "master");
                SqlConnection conn = new SqlConnection(connectionString);
                try
                {
                    conn.Open();
                    conn.Close();
                }
                finally
                {
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                EventBroker.LogException(String.Format("The server is not reachable.Exception: {0}", ExceptionHelper.GetText(String.Empty, ex, true)), ex, LoggerLevel.Critical);
                success = false;
            }

            return success;
        }
        
        /// <summary>
        /// Formats the localized "server unreachable" text with serverName as argument {0}.
        /// </summary>
        public static string ServerIsUnreachableText(string serverName)
        {
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            string errorPrefix = localization.Get<string>(DisplayTextKeys.ConnectUserServerIsUnreachable, typeof(SQLServerTools));
            return String.Format(errorPrefix, serverName);
        }
        #endregion

        #region private static bool IsServerInList(string serverInstanceName, IList<SQLServerInstance> sqlServerList)
        /// <summary>
        /// Linear scan that compares the name with each entry's ToString(), ignoring case under the
        /// current culture.
        /// </summary>
        private static bool IsServerInList(string serverInstanceName, IList<SQLServerInstance> sqlServerList)
        {
            foreach (SQLServerInstance instance in sqlServerList)
            {
                if (String.Compare(serverInstanceName, instance.ToString(), true, CultureInfo.CurrentCulture) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region public static bool TableExists(string connectionString, string tableName)
        /// <summary>
        /// Returns true if any schema in the connected database has a table with this name. Every
        /// exception, including one from a bad connection string, is swallowed and gives false.
        /// Callers in this class pass a string that already has the XPO provider parameter removed.
        /// </summary>
        public static bool TableExists(string connectionString, string tableName)
        {
            bool exists = true;
            try
            {
                SqlConnection connection = new SqlConnection(connectionString);
                try
                {
                    connection.Open();
                    using (SqlCommand command = new SqlCommand("select CONVERT(bit, COUNT(*)) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @tableName", connection))
                    {
                        command.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);
                        // CONVERT to bit turns any count above zero into 1. For example, two
                        // tables named Orders in different schemas still give 1, so the result is
                        // true.
                        exists = Convert.ToInt32(command.ExecuteScalar()) == 0 ? false : true;
                    }
                    connection.Close();
                }
                finally
                {
                    connection.Dispose();
                }
            }
            catch
            {
                exists = false;
            }
            return exists;
        }
        #endregion

        #region public static bool DropDatabase(string connectionString, string databaseName)
        /// <summary>
        /// Existence is checked for the Initial Catalog named in connectionString, while the two
        /// commands act on databaseName. If that check finds no database, nothing runs and the
        /// method returns true. A connection or command failure is not caught here, so it reaches
        /// the caller.
        /// </summary>
        public static bool DropDatabase(string connectionString, string databaseName)
        {
            bool success = true;
            connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(connectionString);
            if (DatabaseExists(connectionString))
            {
                // The commands run from master, since a database cannot be dropped while the
                // session is using it.
                connectionString = ConnectionStringHelper.SetParameterValue(connectionString, SqlParameterNames.InitialCatalog, "master");

                SqlConnection connection = new SqlConnection(connectionString);
                try
                {
                    connection.Open();

                    // It's important to put the database in single user mode for it to be dropped
                    string commandSql = String.Format("ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;", (databaseName ?? String.Empty).Replace("]", "]]"));
                    SqlCommand command = new SqlCommand(commandSql, connection);
                    try
                    {
                        success = Convert.ToInt32(command.ExecuteNonQuery()) != 0;
                    }
                    finally
                    {
                        command.Dispose();
                    }
                    // The drop runs only when the ALTER step reported a non-zero affected-row
                    // count. Otherwise the method returns false and leaves the database in place.
                    if (success)
                    {
                        commandSql = String.Format("DROP DATABASE [{0}];", (databaseName ?? String.Empty).Replace("]", "]]"));
                        SqlCommand command2 = new SqlCommand(commandSql, connection);
                        try
                        {
                            success = Convert.ToInt32(command2.ExecuteNonQuery()) != 0;
                        }
                        finally
                        {
                            command2.Dispose();
                        }
                    }
                }
                finally
                {
                    connection.Dispose();
                }
            }
            return success;
        }
        #endregion
    }
}
