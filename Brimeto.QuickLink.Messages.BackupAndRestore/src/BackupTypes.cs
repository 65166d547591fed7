namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public enum BackupTypes
    {
        FolderBased = 1,
        SQLAnywhere = 2,
        /// <summary>
        /// Zero is the default value of the enum, so an unset field reads as None.
        /// </summary>
        None = 0, // For proper initialization and seleces to choose.
        /// <summary>
        /// A full backup of the product's folder (same as FolderBased).
        /// </summary>
        FullBackup = FolderBased
    }
}
