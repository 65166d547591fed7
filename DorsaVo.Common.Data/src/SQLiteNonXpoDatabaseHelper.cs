using System;
using System.IO;
using System.Data.Common;
using System.Data.SQLite;
using DorsaVo.Common.Xpo;

namespace DorsaVo.Common.Data
{
  /// <summary>
  /// SQLiteNonXpoObjectHelper Database Helper
  /// </summary>
  public class SQLiteNonXpoDatabaseHelper : FileBasedNonXpoDatabaseHelper
  {    
    /// <summary>
    /// Default Constructor
    /// </summary>
    public SQLiteNonXpoDatabaseHelper()     
    { 
    }    

    /// <summary>
    /// Does Database Exist
    /// </summary>
    /// <returns>True if Exists and False if doesnt exist</returns>
    public override bool DatabaseExists()
    {
      // The data source is treated as a file path; a relative path is resolved against the process
      // working directory.
      return File.Exists(ConnectionStringHelper.GetParameterValue(ConnectionString, StaticStrings.DATASOURCE_PARAMETER_NAME));
    }

    /// <summary>
    /// Generate Data adapter class
    /// </summary>
    /// <param name="sqlString">Sql String</param>
    /// <returns>DataAdapter to call</returns>
    protected override DataAdapter GetDataAdapterClass(string sqlString)
    {
      // The cast throws if the connection field is null or not a SQLiteConnection.
      return new SQLiteDataAdapter(sqlString, (SQLiteConnection)connection);
    }

    /// <summary>
    /// Generate Command class
    /// </summary>
    /// <param name="sqlString">SQL String</param>
    /// <returns>DbCommand object</returns>
    protected override DbCommand GetDatabaseCommandObject(string sqlString)
    {
      // The command is bound to the shared connection and needs it to be open before it executes.
      return new SQLiteCommand(sqlString, (SQLiteConnection)connection);
    }

    /// <summary>
    /// Make connection object
    /// </summary>
    /// <param name="connectionString">Database connection string</param>
    /// <returns>DbConnection object</returns>
    protected override DbConnection GetDatabaseConnectionObject(string connectionString)
    {
      return new SQLiteConnection(connectionString);
    }
  }
}
