namespace DorsaVo.Common.SqlServer
{
    /// <summary>
    /// Keys of the backup and restore texts, as named in Properties.Resources. Inside this namespace
    /// the name stands before the DorsaVo.Common.Interface.MessageType enum.
    /// </summary>
    internal static class MessageType
    {
        public const string CouldNotRestoreDatabase = "CouldNotRestoreTheDatabase";
        public const string Database = "BackupTypeDatabase";
        public const string Transactions = "BackupTypeTransactionLog";
        public const string File = "BackupTypeFile";
        public const string DifferentialDatabase = "BackupTypeDifferentialDatabase";
        public const string DifferentialFile = "BackupTypeDifferentialFile";
        public const string PartialBackup = "BackupTypePartial";
        public const string DifferentialPartialBackup = "BackupTypeDifferentialPartial";
        public const string Unknown = "BackupTypeUnknown";
    }
}
