/*
 * Provides one-call static entry points for backing up and restoring a SQL Server database and for
 * reading backup history and server folders. Each method obtains a Backup or Restore from the
 * creation factory and copies the connection string onto it. Where a database is involved, it
 * takes the name from the string's Initial Catalog parameter before delegating. Backup and restore
 * report success as a bool, with the error text in an out parameter.
 */
namespace DorsaVo.Common.SqlServer
{
    using System.Data;
    using System.IO;
    using DorsaVo.Common.Xpo;
    using DorsaVo.Common.Services;

    /// <summary>
    /// Helper functions for SQL Server backups/restores
    /// </summary>
    public class BackupRestoreHelper
    {
        private const string initialCatalog = @"Initial Catalog";

        public BackupRestoreHelper()
        {            
        }

        public static bool BackupDatabase(string connectionString, string fileName, string name, string description, out string errorMessage)
        {
            bool result;

            Backup bk = CreationFactory.Factory.Get<Backup>();

            bk.ConnectionString = connectionString;
            bk.FileName = fileName;
            // The database name comes from the connection string itself. The base later switches
            // the connection's catalog to master, so the statement must name the database
            // explicitly.
            bk.DatabaseName = ConnectionStringHelper.GetParameterValue(connectionString, initialCatalog);
            bk.Description = description;
            bk.Name = name;

            result = bk.Execute();

            // errorMessage is assigned on both paths, as out parameters require. It is empty on
            // success.
            if (!result)
                errorMessage = bk.LastError;
            else
                errorMessage = string.Empty;

            return result;
        }

        public static bool RestoreDatabase(string connectionString, string fileName, string customFolder, bool overwrite, out string errorMessage)
        {
            bool result;

            Restore rest = CreationFactory.Factory.Get<Restore>();

            rest.Overwrite = overwrite;
            rest.ConnectionString = connectionString;
            // As in BackupDatabase, the target database is the connection string's Initial
            // Catalog. Overwrite and CustomFolder are passed to Restore unchanged.
            rest.DatabaseName = ConnectionStringHelper.GetParameterValue(connectionString, initialCatalog);
            rest.FileName = fileName;
            rest.CustomFolder = customFolder;

            result = rest.Execute();

            if (!result)
                errorMessage = rest.LastError;
            else
                errorMessage = string.Empty;

            return result;
        }

        /// <summary>
        /// Passes false for overwrite.
        /// </summary>
        public static bool RestoreDatabase(string connectionString, string fileName, string customFolder, out string errorMessage)
        {
            return RestoreDatabase(connectionString, fileName, customFolder, false, out errorMessage);
        }

        public static string GetLastBackupLocation(string connectionString)
        {
            // Only ConnectionString and DatabaseName are set here, which are the two values the
            // history query in Backup reads.
            Backup bk = CreationFactory.Factory.Get<Backup>();

            bk.ConnectionString = connectionString;
            bk.DatabaseName = ConnectionStringHelper.GetParameterValue(connectionString, initialCatalog);
        
            return bk.GetLastBackupLocation();

        }

        public static DataSet GetBackupDataSet(string connectionString)
        {
            Backup bk = CreationFactory.Factory.Get<Backup>();

            bk.ConnectionString = connectionString;
            bk.DatabaseName = ConnectionStringHelper.GetParameterValue(connectionString, initialCatalog);

            return bk.GetBackupDataSet();
        }

        public static DataSet GetRestoreHeader(string connectionString, FileInfo file)
        {
            // No DatabaseName is set for the header and file-list lookups; only the connection
            // string and the given file reach Restore.
            Restore rest = CreationFactory.Factory.Get<Restore>();

            rest.ConnectionString = connectionString;

            return rest.GetRestoreHeader(file);
        }

        public static DataSet GetRestoreFiles(string connectionString, FileInfo file)
        {
            Restore rest = CreationFactory.Factory.Get<Restore>();

            rest.ConnectionString = connectionString;

            return rest.GetRestoreFiles(file);
        }

        public static string GetDefaultDataFolder(string connectionString)
        {
            // The folder lookups read paths through the master database, so only the connection
            // string is set.
            Restore rest = CreationFactory.Factory.Get<Restore>();

            rest.ConnectionString = connectionString;

            return rest.GetDefaultDataFolder();
        }

        public static string GetDefaultBackupFolder(string connectionString)
        {
            Restore rest = CreationFactory.Factory.Get<Restore>();

            rest.ConnectionString = connectionString;

            return rest.GetDefaultBackupFolder();
        }
    }
}
