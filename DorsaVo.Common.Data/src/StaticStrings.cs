using DorsaVo.Common.SqlServer;

namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Connection string parameter names, localization keys and log formats of the non-XPO database helpers.
	/// </summary>
	internal static class StaticStrings
	{
		public const string DATASOURCE_PARAMETER_NAME = SqlParameterNames.DataSource;
		public const string INITIALCATALOG_PARAMETER_NAME = SqlParameterNames.InitialCatalog;

		/// <summary>Keys in Properties.Resources.</summary>
		public const string DELETE_COLUMN_ERROR = "DatabaseDeleteColumnError";
		public const string DB_INIT_ERROR = "DatabaseInitializationError";

		/// <summary>{0} is the failing SQL text.</summary>
		public const string FORMAT_ERROR_ON_SQL = "Error on SQL: {0}";
	}
}
