namespace DorsaVo.Common.SqlServer
{
    /// <summary>
    /// Names of the SQL Server connection string parameters that are read and changed here.
    /// </summary>
    public static class SqlParameterNames
    {
        public const string DataSource = "Data Source";
        public const string InitialCatalog = "Initial Catalog";
    }
}
