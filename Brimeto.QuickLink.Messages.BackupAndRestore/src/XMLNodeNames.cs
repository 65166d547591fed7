// Stands in for the missing XMLNodeNames: XML names of the backup log lists.
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class XMLNodeNames
    {
        /// <summary>
        /// The element holding the logs, and its attribute with their count.
        /// </summary>
        public const string Entries = "Entries";

        /// <summary>
        /// The element of one log.
        /// </summary>
        public const string BackupLog = "BackupLog";
    }
}
