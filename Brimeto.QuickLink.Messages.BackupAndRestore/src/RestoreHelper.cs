/*
 * Reads entries out of a zip archive with DotNetZip (Ionic.Zip). GetLogFromZipFile builds on
 * GetTextFileContentFromZipFile to turn the archive's log entry, named by
 * BackupLogHelper.LogFileName, into a BackupLogItem. FileExistsInZipFile checks for an entry by
 * name and gives a formatted message when it is absent. Entry names are matched
 * case-insensitively, and the first match wins.
 */
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Ionic.Zip;
using System.Linq;
using System.IO;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class RestoreHelper
    {
        public static BackupLogItem GetLogFromZipFile(string zipFileName)
        {
            string jsonString = GetTextFileContentFromZipFile(zipFileName, BackupLogHelper.LogFileName);
            if (string.IsNullOrWhiteSpace(jsonString))
            {
                // A missing entry, an unreadable file or blank content all come back as blank
                // text, so callers get null rather than an exception from the JSON parser.
                return null;
            }
            return JsonConvert.DeserializeObject<BackupLogItem>(jsonString);
        }

        public static string GetTextFileContentFromZipFile(string zipFileName, string fileName)
        {
            using (ZipFile zipFile = new ZipFile(zipFileName))
            {
                string contents = string.Empty;
                ZipEntry entry = zipFile.Entries.Where(e => string.Compare(e.FileName, fileName, true) == 0).FirstOrDefault();
                if (entry == null)
                {
                    return string.Empty;
                }
                // The entry is extracted to disk under a Backup folder in the temp path,
                // overwriting any earlier copy, and is then read back as text.
                string tempDir = PathHelper.CombinePaths(Path.GetTempPath(), "Backup");
                string tempFileName = PathHelper.CombinePaths(tempDir, fileName);
                try
                {
                    entry.Extract(tempDir, ExtractExistingFileAction.OverwriteSilently);
                    if (!StringHelper.TryLoadFromFile(tempFileName, out contents))
                    {
                        contents = string.Empty;
                    }
                }
                finally
                {
                    // Runs even when extraction or loading throws, so the temporary copy is not
                    // left behind.
                    File.Delete(tempFileName);
                }
                return contents;
            }
        }

        public static bool FileExistsInZipFile(string zipFileName, string fileName, out string initiationFailureMessage)
        {
            initiationFailureMessage = string.Empty;
            using (ZipFile zipFile = new ZipFile(zipFileName))
            {
                ZipEntry entry = zipFile.Entries.Where(e => string.Compare(e.FileName, fileName, true) == 0).FirstOrDefault();
                if (entry == null)
                {
                    // The message formats fileName, then zipFileName, into
                    // Constants.InvalidRestoreFileFormat; it stays empty when the entry is found.
                    initiationFailureMessage = string.Format(Constants.InvalidRestoreFileFormat, fileName, zipFileName);
                }
                return entry != null;
            }
        }
    }
}
