namespace DorsaVo.Common.SqlServer
{
    /// <summary>
    /// Keys of the texts that SQLServerTools shows, as named in Properties.Resources.
    /// </summary>
    internal static class DisplayTextKeys
    {
        public const string StandardAlias = "DefaultDatabaseConnectionName";
        public const string ErrorWhenRetrievingDatabases = "CouldNotConnectToSqlServer";
        public const string ConnectUserServerIsUnreachable = "ServerIsUnreachableError";
    }
}
