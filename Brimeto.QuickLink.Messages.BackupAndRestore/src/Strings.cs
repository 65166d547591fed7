// Stands in for the missing Strings of the backup and restore messages: the labels of the backup information lines.
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class Strings
    {
        public const string ProductStringLbl = "Product:";

        public const string SourceLbl = "Source:";

        public const string DestinationLbl = "Destination:";

        public const string DestinationFileNameLbl = "Destination File Name:";

        public const string OverwritePreviousBackupsLbl = "Overwrite Previous Backups:";

        public const string EmailResultsToLbl = "Email Results To:";

        public const string ErrorMessageLbl = "Error Message:";
    }
}
