using System;
using System.Linq;
using System.Data;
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
  public abstract partial class BaseNonXpoDatabaseHelper : INonXpoDatabaseHelper
  {
    /// <summary>
    /// Database connection
    /// </summary>
    protected DbConnection connection;

    /// <summary>
    /// Localization
    /// </summary>
    protected ILocalization localization;

    /// <summary>
    /// Logger
    /// </summary>
    protected ILogger logger;

    #region Constructor

    /// <summary>
    /// Defautl constructor
    /// </summary>
    public BaseNonXpoDatabaseHelper()
    {
      // The logger and localization obtained here are handed back to the factory in Dispose, so
      // each helper instance owns one of each until it is disposed.
      logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();

      localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

      //default connection string
      ConnectionString = string.Empty;
    }  

    #endregion
    #region Properties

    /// <summary>
    /// Database connection string
    /// </summary>
    public string ConnectionString { get; set; }    

    #endregion
    #region Functions

    /// <summary>
    /// Does Column Exist
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <param name="columnName">Name of Column</param>
    /// <returns>True if column exists or false if it doesnt</returns>
    public bool ColumnExists(string tableName, string columnName)
    {
      // The initial true is always overwritten: the try block sets the result from the scalar and
      // any exception sets it to false.
      bool retValue = true;

      try
      {
        using (DbCommand cmd = GetDatabaseCommandObject(GetColumnExistsSql(tableName, columnName)))
        {
          // A query returning no row gives a null scalar, which is read as "column missing".
          retValue = (cmd.ExecuteScalar() != null);
        }        
      }
      catch
      {
        // Every failure, including no open connection, is reported as "column missing" without
        // logging, so callers cannot tell an error from absence.
        retValue = false;
      }

      return retValue;
    }

    /// <summary>
    /// Does Table Exists
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <returns>True if table exists or false if it doesnt</returns>
    public bool TableExists(string tableName)
    {
      bool retValue = true;

      try
      {        
        using (DbCommand cmd = GetDatabaseCommandObject(GetTableExistsSql(tableName)))
        {
          // A null scalar means no matching table row; a DBNull value would still count as
          // existing.
          retValue = cmd.ExecuteScalar() != null;                
        }            
      }
      catch
      {
        // Errors are swallowed and read as "table missing", so a dropped connection makes every
        // table look absent.
        retValue = false;
      }

      return retValue;
    }  

    /// <summary>
    /// Delete Column
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <param name="columnName">Name of Column</param>
    /// <returns>True if column could be deleted failse if it couldn't be</returns>
    public bool DeleteColumn(string tableName, string columnName)
    {
      bool retValue = false;

      try
      {
        // The statement text is built by string formatting, so table and column names go into the
        // SQL as given.
        using (DbCommand cmd = GetDatabaseCommandObject(GetDeleteColumnSql(tableName, columnName)))
        {
          cmd.ExecuteNonQuery();
        }

        retValue = true;
      }
      catch (Exception exc)
      {
        // Unlike the exists checks, a failed delete is logged before false is returned.
        logger.Log(string.Format(Resources.StaticStrings.ERROR_FORMAT, localization.Get<string>(StaticStrings.DELETE_COLUMN_ERROR, this.GetType()), exc.Message), LoggerLevel.ERROR);
        retValue = false;
      }

      return retValue;
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      if (connection != null)
      {
        // Setting the field to null lets a repeated Dispose skip the connection, but the logger
        // and localization are released again on every call.
        connection.Dispose();
        connection = null;
      }

      if (localization != null)
      {
        CreationFactory.Factory.Release(localization);
      }

      if (logger != null)
      {
        CreationFactory.Factory.Release(logger);
      }
    }

    /// <summary>
    /// Execute TSQL Querystring and stuff result in a dataadapter
    /// </summary>
    public DataSet ExecuteQuery(string queryString)
    {
      DataSet retValue = new DataSet();
      // The adapter runs on the already opened connection, so InitializeDatabaseConnection must
      // succeed first; query errors propagate to the caller.
      using (DataAdapter adapter = GetDataAdapterClass(queryString))
      {
        adapter.Fill(retValue);
      }

      return retValue;
    }

    /// <summary>
    /// Initialize Database Connection
    /// </summary>
    /// <param name="connectionString">Database connection string</param>
    /// <returns>True of database connection init succeeded, false if not</returns>
    public bool InitializeDatabaseConnection(string connectionString)
    {
      bool retValue = true;

      // The XPO provider parameter is stripped first because the plain ADO.NET providers do not
      // understand it.
      connectionString = DorsaVo.Common.Xpo.ConnectionStringHelper.RemoveXpoProviderTypeParameter(connectionString);

      // The comparison ignores case, so a string that differs only in case keeps the stored
      // ConnectionString while the connection still opens with the new one.
      if (!ConnectionString.Equals(connectionString, StringComparison.OrdinalIgnoreCase))
      {
        ConnectionString = connectionString;
      }

      try
      {
        // A previously opened connection is replaced here without being disposed.
        connection = GetDatabaseConnectionObject(connectionString);

        connection.Open();
      }
      catch (Exception exc)
      {                
        // On failure the connection field may hold an unopened connection, and later commands will
        // fail against it.
        logger.Log(string.Format(Resources.StaticStrings.ERROR_FORMAT, localization.Get<string>(StaticStrings.DB_INIT_ERROR, this.GetType()), exc.Message), LoggerLevel.ERROR);

        retValue = false;
      }

      return retValue;
    }

    /// <summary>
    /// Replace the databasename of the connection string and
    /// also set the connection string so it it also modified
    /// check filebased databaseobjects for a implementation
    /// </summary>
    /// <param name="newDatabaseName">New Database Name which should be used</param>
    public void ReplaceDataSource(string newDatabaseName)
    {
      // Only the stored string changes; an open connection keeps pointing at the old database
      // until reinitialized.
      ConnectionString = ReplaceDataSource(ConnectionString, newDatabaseName);
    }

    /// <summary>
    /// Does Database Exist
    /// </summary>
    /// <returns>True if Exists and False if doesnt exist</returns>
    public abstract bool DatabaseExists();

    /// <summary>
    /// Replace the databasename of the given connection string
    /// </summary>
    /// <param name="connectionString">Database Connection String</param>
    /// <param name="newDatabaseName">New Database Name which should be used</param>
    /// <returns>The new ConnectionString</returns>
    public abstract string ReplaceDataSource(string connectionString, string newDatabaseName);

    /// <summary>
    /// Column Exists
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <param name="columnName">Name of Column</param>
    /// <returns>SQL Command to call</returns>
    protected virtual string GetColumnExistsSql(string tableName, string columnName)
    {
      return string.Format(StaticSql.COLUMN_NAME_EXISTS_SQL, tableName, columnName);
    }

    /// <summary>
    /// Table Exists
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <returns>SQL Command to call</returns>
    protected virtual string GetTableExistsSql(string tableName)
    {
      return string.Format(StaticSql.TABLE_NAME_EXISTS_SQL, tableName);
    }

    /// <summary>
    /// Drop Table
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <returns>SQL Command to call</returns>
    protected virtual string GetDropTableSql(string tableName)
    {
      return string.Format(StaticSql.DROP_TABLE_SQL, tableName);
    }

    /// <summary>
    /// Generate Delete Column SQL String
    /// </summary>
    /// <param name="tableName">Name of Table</param>
    /// <param name="columnName">Name of Column</param>
    /// <returns>SQL Command to call</returns>
    protected virtual string GetDeleteColumnSql(string tableName, string columnName)
    {
      return string.Format(StaticSql.DELETE_COLUMN_SQL, tableName, columnName);
    }

    /// <summary>
    /// Generate Data adapter class
    /// </summary>
    /// <param name="sqlString">Sql String</param>
    /// <returns>DataAdapter to call</returns>
    protected abstract DataAdapter GetDataAdapterClass(string sqlString);    

    /// <summary>
    /// Generate Command class
    /// </summary>
    /// <param name="sqlString">SQL String</param>
    /// <returns>DbCommand object</returns>
    protected abstract DbCommand GetDatabaseCommandObject(string sqlString);

    /// <summary>
    /// Make connection object
    /// </summary>
    /// <param name="connectionString">Database connection string</param>
    /// <returns>DbConnection object</returns>
    protected abstract DbConnection GetDatabaseConnectionObject(string connectionString);

    /// <summary>
    /// A Generic not generic function to hit the database an retrieve a single value
    /// </summary>
    /// <param name="queryString">SQL Querystring</param>
    /// <returns>The wanted value from the database</returns>
    public object ExecuteScalarQueryAndReturnResult(string queryString)
    {
      // Unlike ColumnExists, exceptions here reach the caller; a query with no rows returns null.
      object retValue = null;

      using (DbCommand cmd = GetDatabaseCommandObject(queryString))
      {
        retValue = cmd.ExecuteScalar();
      }

      return retValue;
    }

    /// <summary>
    /// Execute NON Query
    /// </summary>
    /// <param name="nonQueryString"> NON Query String</param>
    protected void ExecuteNonQuery(string nonQueryString)
    {
      // Exceptions are not caught here, unlike the public ExecSql.
      using (DbCommand cmd = GetDatabaseCommandObject(nonQueryString))
      {
        cmd.ExecuteNonQuery();
      }
    }    
    #endregion
  }
}
