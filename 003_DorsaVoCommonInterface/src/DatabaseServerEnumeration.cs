namespace DorsaVo.Common.Interface
{
    public enum DatabaseServerEnumeration
    {
        Unknown,
        MSSQL,
        SybaseASA,
        NoLongerUsed,
        SQLite,
    }
}
