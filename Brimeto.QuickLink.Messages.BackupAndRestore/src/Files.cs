// Stands in for the missing Files: file name parts of backup archives.
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class Files
    {
        /// <summary>
        /// The ending of every backup archive (a zip file).
        /// </summary>
        public const string QPXZip = ".qpx.zip";
    }
}
