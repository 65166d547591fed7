// Stands in for the missing EncryptionTools: the marker of encrypted backups.
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class EncryptionTools
    {
        /// <summary>
        /// Put into the file name of an encrypted backup.
        /// </summary>
        public const string EncryptionDesigniator = "Encrypted";
    }
}
