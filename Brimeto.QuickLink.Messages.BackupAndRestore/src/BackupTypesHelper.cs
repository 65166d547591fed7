/*
 * Converts BackupTypes values to display text and parses such text back.
 */
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class BackupTypesHelper
    {
        public static string DisplayString(BackupTypes value)
        {
            switch (value)
            {
                case (BackupTypes.FolderBased):
                    return "Folder Based";
                case (BackupTypes.SQLAnywhere):
                    return "SQL Anywhere";

                // Any other value shows its enum name with a trailing question mark, for example
                // None?.
                default:
                    return string.Format("{0}?", value);
            }
        }

        /// <summary>
        /// Spaces are stripped first so display forms such as Folder Based parse back. Text that
        /// does not parse falls back to FolderBased, and a null string throws on Replace.
        /// </summary>
        public static BackupTypes ParseBackupType(this string stringvalue)
        {
            BackupTypes backupTypes;
            if (EnumHelper.TryParse(stringvalue.Replace(" ", string.Empty), true, out backupTypes)) return backupTypes;

            return BackupTypes.FolderBased;
        }
    }
}
