namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    /// <summary>
    /// Chooses how the records to delete are picked: by one id, by age, or by whether their file is
    /// missing.
    /// </summary>
    public enum BackupDeleteWhat
    {
        SelectedId, OldLogs, NonExistingFileLogs,

        // Other names the studio's pages use for the same three picks (delete selected, delete
        // old, delete those whose files are gone).
        All = SelectedId,
        SelectedLogAndIfAllFilesDeleted = SelectedId,
        LogsAndDeletedFilesOnly = OldLogs,
        IfLogBeforeDate = OldLogs,
        LogsOnly = NonExistingFileLogs,
        IfLogNotOnDisk = NonExistingFileLogs
    }
}
