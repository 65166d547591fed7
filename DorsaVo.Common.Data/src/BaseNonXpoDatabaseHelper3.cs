using System;
using System.Data.Common;
using DevExpress.Xpo.DB.Exceptions;
using DorsaVo.Common.Xpo;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Data
{
  /// <summary>
  /// DatabaseHelper class - needed to be able to connect to database directly, because of DB upgrades!
  /// </summary>
  public abstract partial class BaseNonXpoDatabaseHelper
  {
    /// <summary>
    /// Create Database
    /// </summary>
    /// <param name="serverName">Name of Server</param>
    /// <param name="databaseName">Name of Database</param>
    /// <returns>True</returns>
    public virtual bool CreateDatabase(string serverName, string databaseName)
    {
      // The base version creates nothing and reports success, which suits file databases that come
      // into being when opened.
      return true;
    }

    /// <summary>
    /// Drop Table
    /// </summary>
    /// <param name="tableName">Name of Table to Drop</param>
    /// <returns>True if succedded and false if failed</returns>
    public bool DropTable(string tableName)
    {      
      // Failures are logged inside ExecSql and come back as false rather than as an exception.
      return ExecSql(GetDropTableSql(tableName));
    }

    /// <summary>
    /// Provides ability to execute raw sql
    /// </summary>
    /// <param name="sql">Sql Command to Execute</param>
    /// <returns>True if Succeded or False if failed</returns>
    public bool ExecSql(string sql)
    {
      bool retValue = false;

      try
      {
        using (DbCommand cmd = GetDatabaseCommandObject(sql))
        {
          cmd.ExecuteNonQuery();
        }
        retValue = true;
      }
      catch (Exception exc)
      {
        // The full failing SQL text is written to the log along with the exception.
        logger.LogException(string.Format(StaticStrings.FORMAT_ERROR_ON_SQL, sql), exc, LoggerLevel.ERROR);
        retValue = false;
      }

      return retValue;
    }
  }
}
