/*
 * Backs up one SQL Server database to a disk file and reads its backup history. Callers set the
 * base's connection, database and file properties, plus the optional Name and Description, then
 * call Execute, which runs the statement BuildSql assembles. GetBackupDataSet lists the database's
 * backup rows newest first, and GetLastBackupLocation reads the first of them.
 */
namespace DorsaVo.Common.SqlServer
{
    using System.Data;
    using DorsaVo.Common.Interface;
    using System.Text;

    /// <summary>
    /// Utility class for performing Backups
    /// </summary>
    public class Backup : BackupRestoreBase
    {
        #region Constructors
        public Backup(ILocalization localization)
            : base(localization)
        {
        }
        #endregion

        #region Protected Properties

        protected override string CouldNotProcessMessage
        {
            // Error prefix the base writes into LastError when a statement or lookup fails, looked
            // up by key for this type.
            get { return localization.Get<string>("CouldNotBackupTheDatabase", GetType()); }
        }

        #endregion

        #region Public Properties
        public string Description
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
        #endregion

        #region Methods

        public DataSet GetBackupDataSet()
        {
            // Sorting by finish date descending lets callers treat row 0 as the latest backup. A
            // null result means the query failed, and LastError holds the reason.
            string sql = string.Format("select * from msdb.dbo.backupset where database_name = '{0}' order by backup_finish_date desc", EscapeLiteral(DatabaseName));

            return ExecuteQuery(sql);
        }

        public string GetLastBackupLocation()
        {
            using (DataSet ds = GetBackupDataSet())
            {
                // Returns the backupset name column of the newest row. With no result set or no
                // rows, it falls through to the empty string.
                if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0].Field<string>("name");
                                
            }

            return string.Empty;
        }
        
        protected override string BuildSql()
        {
            StringBuilder builder = new StringBuilder(string.Format(@"BACKUP DATABASE [{0}] TO DISK = N'{1}'", EscapeIdentifier(DatabaseName), EscapeLiteral(FileName)));

            // With Name Daily and Description Full, the statement ends WITH NAME = N'Daily' ,
            // DESCRIPTION = N'Full'. With neither set, no WITH clause is added.
            if (!string.IsNullOrEmpty(Name))
                builder.AppendFormat(@" WITH NAME = N'{0}'", EscapeLiteral(Name));                

            // Begins with a comma when it continues the WITH clause started by Name, otherwise
            // it begins the WITH clause itself.
            if (!string.IsNullOrEmpty(Description))
                builder.AppendFormat(@" {0} DESCRIPTION = N'{1}'", string.IsNullOrEmpty(Name) ? "WITH" : ",", EscapeLiteral(Description));

            return builder.ToString();
        }

        protected override bool ValidateProperties()
        {
            return true;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside an N'...' literal, so it's becomes
        /// it''s. Null passes through unchanged.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so the name stays inside [ ], so a]b becomes a]]b.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? null : value.Replace("]", "]]");
        }
        #endregion
    }


}
