// Stands in for the missing texts of the backup setup page, shown as they are.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class Strings
    {
        /// <summary>{0} is the backup name.</summary>
        public const string AreYouSureYouWantToDeleteBackupNamed = "Are you sure you want to delete the backup {0}?";

        public const string BackupRemoved = "The backup was removed.";

        public const string CouldNotRemoveBackup = "The backup could not be removed.";
    }
}
