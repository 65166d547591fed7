// Stands in for the missing Constants of the backup and restore messages: line formats, headers and texts.
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class Constants
    {
        /// <summary>
        /// One line of backup or restore information: {0} the label, {1} the value; with an HTML line break.
        /// </summary>
        public const string HTMLStringFormat = "{0} {1}<br />";

        /// <summary>
        /// One line of backup or restore information: {0} the label, {1} the value.
        /// </summary>
        public const string NormalStringFormat = "{0} {1}";

        public const string SrcDirHeader = "Source:";

        public const string DstDirHeader = "Destination:";

        public const string EMailDirHeader = "Email To:";

        public const string ErrorHeader = "Error:";

        /// <summary>
        /// {0} the file looked for, {1} the archive.
        /// </summary>
        public const string InvalidRestoreFileFormat = "The file '{0}' was not found in the restore file '{1}'.";
    }
}
