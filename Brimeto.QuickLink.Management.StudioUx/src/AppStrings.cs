// Stands in for the missing texts of the backup and restore log pages: button captions and alert messages, shown as they are.
namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Texts of the backup and restore pages. The alert texts that end in a space have the
    /// number of deleted logs appended.
    /// </summary>
    internal static class AppStrings
    {
        public const string RefreshButtonCaption = "Refresh";

        public const string DisplayModeButtonCaption = "Display mode";
        public const string DisplayModeButtonDescription = "Switches between the simple and the detailed log view";
        public const string SimpleDisplayModeButtonCaption = "Simple view";
        public const string DetailedDisplayModeButtonCaption = "Detailed view";

        public const string DeleteLogButtonCaption = "Delete";
        public const string DeleteLogButtonDescriptionMenu = "Deletes logs of the selected backup";
        public const string DeleteSelectedLogButtonCaption = "Delete selected log";
        public const string DeleteOldLogsButtonCaption = "Delete old logs";
        public const string DeleteOldLogButtonHint = "Deletes the logs of the selected entry";
        public const string DeleteOldLogsDateButtonCaption = "Delete logs before a date...";

        public const string DeleteBackupAlertMessageSuccess = "Logs deleted: ";
        public const string DeleteBackupAlertMessageFail = "The logs could not be deleted.";

        /// <summary>{0} is the backup name.</summary>
        public const string BackupStartedFormat = "The backup {0} has started.";
        /// <summary>{0} is the backup name.</summary>
        public const string BackupNotStartedFormat = "The backup {0} could not be started.";
        /// <summary>{0} is the backup name.</summary>
        public const string RestoreStartedFormat = "The restore of {0} has started.";
        /// <summary>{0} is the backup name.</summary>
        public const string RestoreNotStartedFormat = "The restore of {0} could not be started.";
    }
}
