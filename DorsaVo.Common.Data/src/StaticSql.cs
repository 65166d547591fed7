namespace DorsaVo.Common.Data
{
	/// <summary>
	/// SQL of the non-XPO database helpers: {0} is the table name, {1} the column name. The checks
	/// read the table itself, so they work on SQL Server and SQLite alike; a missing table or column
	/// makes them fail, which the helpers report as "does not exist".
	/// </summary>
	internal static class StaticSql
	{
		public const string COLUMN_NAME_EXISTS_SQL = "SELECT COUNT(*) FROM (SELECT {1} FROM {0} WHERE 1 = 0) AS ColumnCheck";
		public const string TABLE_NAME_EXISTS_SQL = "SELECT COUNT(*) FROM (SELECT * FROM {0} WHERE 1 = 0) AS TableCheck";
		public const string DROP_TABLE_SQL = "DROP TABLE {0}";
		public const string DELETE_COLUMN_SQL = "ALTER TABLE {0} DROP COLUMN {1}";
	}
}
