namespace DorsaVo.Common.Interface
{
    using System.Data;

    /// <summary>
    /// Direct ADO.NET access for database work done outside the main data layer.
    /// </summary>
    public interface INonXpoDatabaseHelper
    {
        string ConnectionString
        {
            set;
            get;
        }

        void Dispose();

        bool DeleteColumn(string tableName, string columnName);

        // Check for a specified Column inside a specified Table
        bool ColumnExists(string tableName, string columnName);

        //Check for a given table in the database
        bool TableExists(string tableName);

        //Drop Table
        bool DropTable(string tableName);

        // Execute a SQL string that you directly supply
        bool ExecSql(string sql);

        //Execute a SQL sring that you directly supply and return results to a Dataset
        DataSet ExecuteQuery(string queryString);

        //Execute a scalar SQL query and return the result value - result needs to be cast
        object ExecuteScalarQueryAndReturnResult(string queryString);

        bool DatabaseExists();

        // **
        // ** Create Database
        // **
        bool CreateDatabase(string serverName, string databaseName);

        bool InitializeDatabaseConnection(string connectionString);

        /// <summary>
        /// Returns a copy of connectionString pointing at newDatabaseName; the overload without it
        /// changes ConnectionString itself.
        /// </summary>
        string ReplaceDataSource(string connectionString, string newDatabaseName);

        void ReplaceDataSource(string newDatabaseName);
    }
}
