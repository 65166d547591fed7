namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    /// <summary>
    /// Chooses which kind of record a delete request targets.
    /// </summary>
    public enum BackupDeleteMode
    {
        SetupItem, BackupLog, RestoreLog,

        // Other names the studio's pages use: the backup setup page deletes by ID, the restore
        // database page (backup logs) leaves one, the restore log page deletes a specific item.
        ByID = SetupItem,
        LeaveOne = BackupLog,
        SpecificItem = RestoreLog
    }
}
