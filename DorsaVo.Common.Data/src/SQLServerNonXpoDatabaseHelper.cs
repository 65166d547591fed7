using System;
using System.Data.Common;
using System.Data.SqlClient;
using DorsaVo.Common.Xpo;
using DorsaVo.Common.SqlServer;

namespace DorsaVo.Common.Data
{
  /// <summary>
  /// SQLServerNonXpoObjectHelper Database Helper
  /// </summary>
  public class SQLServerNonXpoDatabaseHelper : BaseNonXpoDatabaseHelper
  {    
    /// <summary>
    /// Default Constructor
    /// </summary>
    public SQLServerNonXpoDatabaseHelper() 
    { 
    }

    /// <summary>
    /// Does Database Exist
    /// </summary>
    /// <returns>True if Exists and False if doesnt exist</returns>
    public override bool DatabaseExists()
    {
      // The existence check works from the stored ConnectionString, so ReplaceDataSource must be
      // called before it to test another catalog.
      return SQLServerTools.DatabaseExists(ConnectionStringHelper.GetParameterValue(ConnectionString, StaticStrings.DATASOURCE_PARAMETER_NAME), ConnectionStringHelper.GetParameterValue(ConnectionString, StaticStrings.INITIALCATALOG_PARAMETER_NAME));      
    }

    /// <summary>
    /// Generate Data adapter class
    /// </summary>
    /// <param name="sqlString">Sql String</param>
    /// <returns>DataAdapter to call</returns>
    protected override DataAdapter GetDataAdapterClass(string sqlString)
    {
      return new SqlDataAdapter(sqlString, (SqlConnection)connection);
    }

    /// <summary>
    /// Generate Command class
    /// </summary>
    /// <param name="sqlString">SQL String</param>
    /// <returns>DbCommand object</returns>
    protected override DbCommand GetDatabaseCommandObject(string sqlString)
    {
      // The cast requires that this helper opened its own SqlConnection first.
      return new SqlCommand(sqlString, (SqlConnection)connection);
    }

    /// <summary>
    /// Make connection object
    /// </summary>
    /// <param name="connectionString">Database connection string</param>
    /// <returns>DbConnection object</returns>
    protected override DbConnection GetDatabaseConnectionObject(string connectionString)
    {
      return new SqlConnection(connectionString);
    }

    /// <summary>
    /// Replaces the initial catalog of the given connection string
    /// </summary>
    /// <param name="connectionString">Database Connection String</param>
    /// <param name="newDatabaseName">The (new) Database Name you wish to use</param>
    /// <returns>The new ConnectionString</returns>    
    public override string ReplaceDataSource(string connectionString, string newDatabaseName)
    {
      //set the connection string (various replace functionalities ring any bells?)
      return ConnectionStringHelper.SetParameterValue(connectionString, StaticStrings.INITIALCATALOG_PARAMETER_NAME, newDatabaseName);
    }

    /// <summary>
    /// Create Database
    /// </summary>
    /// <param name="serverName">Server name object</param>
    /// <param name="databaseName">Database name object</param>
    /// <returns>True if succeded or false if not</returns>
    public override bool CreateDatabase(string serverName, string databaseName)
    {
      // The server and database names are passed on as given, independent of the current
      // connection string.
      return SQLServerTools.CreateDatabase(serverName, databaseName);      
    }    
  }
}
