namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    /// <summary>
    /// Chooses which kind of record a delete request targets.
    /// </summary>
    public enum BackupDeleteMode
    {
        SetupItem, BackupLog, RestoreLog
    }
}
