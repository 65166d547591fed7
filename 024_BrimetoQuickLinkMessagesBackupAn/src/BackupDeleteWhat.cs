namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    /// <summary>
    /// Chooses how the records to delete are picked: by one id, by age, or by whether their file is
    /// missing.
    /// </summary>
    public enum BackupDeleteWhat
    {
        SelectedId, OldLogs, NonExistingFileLogs
    }
}
