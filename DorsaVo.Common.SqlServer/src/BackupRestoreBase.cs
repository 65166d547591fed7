/*
 * Runs a SQL Server backup or restore statement, and a few server lookups, over connections built
 * from ConnectionString. Execute is a template method: a subclass supplies ValidateProperties,
 * BuildSql and the error text, and may add work before and after the statement. Each step runs
 * only if the one before returned true. Every connection first has the Xpo provider parameter
 * stripped from the string and is pointed at the master catalog, which is optional in the two
 * query helpers. Most failures are caught and reported through LastError, which each operation
 * clears when it starts.
 */
namespace DorsaVo.Common.SqlServer
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Xpo;
    using DorsaVo.Common.Tools;
    using System.Text.RegularExpressions;
    using System.IO;

    public abstract class BackupRestoreBase
    {
        public const string DefaultBackupExtension = ".bak";
        #region Protected Fields
        protected ILocalization localization;
        #endregion

        protected abstract string CouldNotProcessMessage { get; }

        protected abstract string BuildSql();

        protected abstract bool ValidateProperties();

        public BackupRestoreBase(ILocalization localization)
        {
            this.localization = localization;

            // Starts empty so that reading LastError before any operation gives a non-null string.
            LastError = string.Empty;
        }

        #region Public Properties

        public string ConnectionString
        {
            get;
            set;
        }

        public string DatabaseName
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string LastError
    	{
    		get;
            protected set;
    	}
        #endregion

        #region Methods

        /// <summary>
        /// Returns false at the first failing step, leaving LastError as that step set it. BuildSql
        /// runs before the pre-processing hook, so the hook cannot change the statement that gets
        /// executed.
        /// </summary>
        public bool Execute()
        {
            LastError = string.Empty;

            bool success = ValidateProperties();

            if (success)
            {
                string sql = BuildSql();

                success = PerformAdditionalPreProcessingTasks();

                if(success)
                    success = ExecuteNonQuery(sql);
                
                if (success)
                    success = PerformAdditionalPostProcessingTasks();                    
            }

            return success;
        }

        /// <summary>
        /// The default hooks do nothing and report success. Subclasses override them to add steps
        /// around the statement.
        /// </summary>
        protected virtual bool PerformAdditionalPreProcessingTasks()
    	{
    		return true;
    	}

        protected virtual bool PerformAdditionalPostProcessingTasks()
        {
            return true;
        }

        protected bool ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, true);
        }

        /// <summary>
        /// Any exception from preparing the connection string, opening the connection or running
        /// the statement is caught. LastError then holds text built from CouldNotProcessMessage and
        /// the exception, and the method returns false.
        /// </summary>
        protected bool ExecuteNonQuery(string sql, bool useMasterCatalog)
        {
            LastError = string.Empty;

            bool success = true;
            
            try
            {
                string connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(ConnectionString);

                // We need to do it here because our original connectionString may not exist!
                if (useMasterCatalog)
                    connectionString = ConnectionStringHelper.SetParameterValue(connectionString, "Initial Catalog", "Master");

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(sql, connection))
	                {
		                command.ExecuteNonQuery();
	                }

                    connection.Close();
                }
            }
            catch (Exception e)
            {
                LastError = ExceptionHelper.GetText(CouldNotProcessMessage, e, true);
                success = false;
            }

            return success;
        }
        
        protected DataSet ExecuteQuery(string sql)
        {
            return ExecuteQuery(sql, true);
        }

        /// <summary>
        /// Only a SqlException raised while filling is caught. That case yields a null DataSet and
        /// an error text with no localized prefix. Failures while preparing or opening the
        /// connection propagate to the caller.
        /// </summary>
        protected DataSet ExecuteQuery(string sql, bool useMasterCatalog)
        {
            LastError = string.Empty;

            DataSet dataSet = null;
            
            string connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(ConnectionString);

            // We need to do it here because our original connectionString may not exist!
            if (useMasterCatalog)
                connectionString = ConnectionStringHelper.SetParameterValue(connectionString, "Initial Catalog", "Master");

            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlDataAdapter dataAdapter = new SqlDataAdapter())
            {
                // Maps the adapter's default source name to a DataSet table of the same name, so
                // the first result set lands in table Table.
                dataAdapter.TableMappings.Add("Table", "Table");

                connection.Open();

                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    command.CommandType = CommandType.Text;

                    dataAdapter.SelectCommand = command;

                    dataSet = new DataSet("BackupRestoreResult");

                    try
                    {
                        dataAdapter.Fill(dataSet);
                    }
                    catch (SqlException se)
                    {
                        LastError = ExceptionHelper.GetText(string.Empty, se, true);
                        dataSet = null;
                    }
                }

                connection.Close();
            }

            return dataSet;
        }
        
        /// <summary>
        /// Reads the physical path of the master database's first file (database_id 1, file_id 1);
        /// both folder methods below derive their result from it. On any failure it returns the
        /// empty string with LastError set.
        /// </summary>
        private string GetMasterDatabaseFileName()
        {
            string result;
                string sql = "select physical_name from master.sys.master_files WHERE database_id = 1 AND file_id = 1";

                LastError = string.Empty;

                try
                {
                    string connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(ConnectionString);

                    connectionString = ConnectionStringHelper.SetParameterValue(connectionString, "Initial Catalog", "Master");

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();

                        using (SqlCommand command = new SqlCommand(sql, connection))
                        {
                            result = Convert.ToString(command.ExecuteScalar());
                        }

                        connection.Close();
                    }
                }
                catch (Exception e)
                {
                    LastError = ExceptionHelper.GetText(CouldNotProcessMessage, e, true);
                    return string.Empty;
                }
                

            return result;
        }

        /// <summary>
        /// Keeps the directory part of the master data file, so C:\Data\master.mdf gives C:\Data. A
        /// failed lookup leaves its LastError in place.
        /// </summary>
        public string GetDefaultDataFolder()
        {
            string masterDBFile = GetMasterDatabaseFileName();
            string result = Path.GetDirectoryName(masterDBFile);

            return result;
        }

        public string GetDefaultBackupFolder()
        {
            string masterDBFile = GetMasterDatabaseFileName();

            // The match is case-insensitive. It requires a drive part before a colon, at least one
            // folder, then a Data, MSSQL or MSSQL\Data segment followed by a backslash. Paths with
            // no colon, such as network shares, do not match.
            string pattern = @"(.+?):\\(.+?)\\(Data|MSSQL|MSSQL\\Data)\\(.*?)";
            
            Match match = Regex.Match(masterDBFile, pattern, RegexOptions.IgnoreCase);

            if(!match.Success)
            {
                // This is a fixed English text, unlike the localized prefix used by the other
                // failures.
                LastError = "Could not obtain default backup folder!";

                return string.Empty;
            }

            // Only the drive is kept. For example, C:\Program Files\MSSQL\Data\master.mdf becomes
            // C:\Backup, built from the drive captured by the first group; the rest of the path
            // and the file name are dropped.
            string result = match.Groups[1].Value + @":\Backup";

            return result;
        }

        #endregion
    }
}
