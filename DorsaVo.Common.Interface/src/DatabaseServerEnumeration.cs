/*
 * Lists database server kinds; the later spellings are aliases that share one canonical member's
 * value, so they compare equal.
 */
namespace DorsaVo.Common.Interface
{
    public enum DatabaseServerEnumeration
    {
        Unknown,
        MSSQL,
        SybaseASA,
        /// <summary>
        /// Occupies value 3, which keeps SQLite at 4.
        /// </summary>
        NoLongerUsed,
        SQLite,

        MsSql = MSSQL,
        MSSql = MSSQL,
        Sql = MSSQL,
        SqlServer = MSSQL,
        SQLServer = MSSQL,
        MSSqlServer2008 = MSSQL,
        Asa = SybaseASA,
        ASA = SybaseASA,
        AdvantageDatabaseServer = SybaseASA,
        SqLite = SQLite,
        NotEntered = Unknown,
        /// <summary>
        /// Explicitly continues the numbering after SQLite's 4.
        /// </summary>
        Access = 5,
        MSAccess = Access,
        Excel = 6,
    }
}
