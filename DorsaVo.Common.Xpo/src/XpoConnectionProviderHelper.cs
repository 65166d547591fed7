using DevExpress.Xpo.DB;
using System;

namespace DorsaVo.Common.Xpo
{
    /// <summary>
    /// Thin wrappers over XPO provider methods that build connection strings for ASA, MSSql and
    /// SQLite.
    /// </summary>
    public static class XpoConnectionProviderHelper
    {
        /// <summary>
        /// Gets a ASA database connection string.
        /// </summary>
        /// <param name="databaseFile">The database file to be connected to.</param>
        /// <param name="userid">Authenticator for the database being accessed.</param>
        /// <param name="password">Password for the database being accessed.</param>
        /// <returns></returns>
        public static string GetAsaConnectionString(string databaseFile, string userid, string password)
        {
            string returnValue = AsaConnectionProvider.GetConnectionString(databaseFile, userid, password);
            return returnValue;
        }

        /// <summary>
        /// Gets a ASA database connection string.
        /// </summary>
        /// <param name="server">The name of the remote machine that is hosting the database.</param>
        /// <param name="database">The database to be accessed.</param>
        /// <param name="userid">Authenticator for the database being accessed.</param>
        /// <param name="password">Password for the database being accessed.</param>
        /// <returns></returns>
        public static string GetAsaConnectionString(string server, string database, string userid, string password)
        {
            // Overload taking a server and database, not a database file.
            string returnValue = AsaConnectionProvider.GetConnectionString(server, database, userid, password);
            return returnValue;
        }

        /// <summary>
        /// Gets the ms SQL connection string.
        /// </summary>
        /// <param name="server">The name of the remote machine that is hosting the database.</param>
        /// <param name="database">The database name.</param>
        /// <returns></returns>
        public static string GetMSSqlConnectionString(string server, string database)
        {
            // This overload takes no user or password.
            string returnValue = MSSqlConnectionProvider.GetConnectionString(server, database);
            return returnValue;
        }

        /// <summary>
        /// Gets the ms SQL connection string.
        /// </summary>
        /// <param name="server">The name of the remote machine that is hosting the database.</param>
        /// <param name="userid">Authenticator for the database being accessed.</param>
        /// <param name="password">Password for the database being accessed.</param>
        /// <param name="database">The database name.</param>
        /// <returns></returns>
        public static string GetMSSqlConnectionString(string server, string userid, string password, string database)
        {
            // The argument order is server, user, password, database, which differs from the ASA
            // overload where the database comes before the user.
            string returnValue = MSSqlConnectionProvider.GetConnectionString(server, userid, password, database);
            return returnValue;
        }

        /// <summary>
        /// Creates a connection string for the SQLite data connection provider.
        /// </summary>
        /// <param name="database">The database name.</param>
        /// <returns></returns>
        public static string SqliteConnectionString(string database)
        {
            return SqliteConnectionString(database, String.Empty);
        }

        /// <summary>
        /// Creates a connection string for the SQLite data connection provider.
        /// </summary>
        /// <param name="database">The database name.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public static string SqliteConnectionString(string database, string password)
        {
            // A null or empty password gives a connection string with no password part rather than
            // an empty one.
            if (String.IsNullOrEmpty(password))
                return SQLiteConnectionProvider.GetConnectionString(database);

            return SQLiteConnectionProvider.GetConnectionString(database, password);
        }
    }
}
