/*
 * Copies files matching a mask from SourcePath into DestinationPath, keeping each file's path
 * relative to the source. Execute creates both directories, lists files through DirectoryEngine
 * and copies each one whose target is missing. It copies all matches when
 * OnlyCopyFilesThatDontExist is false. Progress text goes to an optional ShowMessage delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DorsaVo.Common.Tools
{
    using Interface;

    using DorsaVo.Common.Tools;

    public class CopyFiles
    {
        /// <summary>
        /// The constructor leaves SourcePath and DestinationPath unset, so both must be assigned
        /// before Execute.
        /// </summary>
        public CopyFiles(ShowMessage showMessage)
        {
            ShowMessage = showMessage;
            FileMask = "*.*"; // Copy all files
            GiveUserRoleFullAccess = true;
            OnlyCopyFilesThatDontExist = true;
            CopySubDirectories = true;
        }

        /// <summary>
        /// A null delegate silently drops messages, so callers may pass null.
        /// </summary>
        public void DoShowMessage(string message)
        {
            if (ShowMessage != null)
                ShowMessage(message);
        }

        public ShowMessage ShowMessage { get; set; }

        public string DestinationPath { get; set; }

        public string SourcePath { get; set; }

        public string FileMask { get; set; }

        public Boolean OnlyCopyFilesThatDontExist { get; set; }

        public Boolean CopySubDirectories { get; set; }

        public Boolean GiveUserRoleFullAccess { get; set; }

        public Boolean Execute()
        {
            DoShowMessage(String.Format("Scanning '{0}' to copy to '{1}' ...", SourcePath, DestinationPath));

            SystemIOHelper.CreateDirectory(SourcePath, GiveUserRoleFullAccess);
            Boolean destCreated = SystemIOHelper.CreateDirectory(DestinationPath, GiveUserRoleFullAccess);

            List<FileInfo> files = DirectoryEngine.Execute(FileMask, SourcePath, CopySubDirectories);
            DoShowMessage(String.Format("Copy session will copy {0} files", files.Count));

            foreach (FileInfo file in files)
            {
                // The relative path comes from cutting off the source prefix. It relies on every
                // listed file's FullName starting with the full form of SourcePath.
                String subPath = file.FullName.Remove(0, Path.GetFullPath(SourcePath).Length);
                // Example: SourcePath "C:\src" and file "C:\src\a\b.txt" leave "\a\b.txt", and
                // stripping the separator gives "a\b.txt" for combining with the destination.
                if (subPath.StartsWith(Path.DirectorySeparatorChar.ToString()))
                    subPath = subPath.Remove(0, 1);

                String destinationFullFileName = PathHelper.CombinePaths(DestinationPath, subPath);
                if ((File.Exists(destinationFullFileName) == false) || (OnlyCopyFilesThatDontExist == false))
                {
                    // Creates the file's parent folders so nested relative paths can be copied.
                    SystemIOHelper.CreateDirectoryFromFileName(destinationFullFileName);

                    DoShowMessage(String.Format("Copying '{0}' ...", file.Name));
                    // Overwrite is true so that, when OnlyCopyFilesThatDontExist is false,
                    // existing targets are replaced instead of throwing.
                    File.Copy(file.FullName, destinationFullFileName, true);
                }
                else
                {
                    DoShowMessage(String.Format("NOT copying '{0}' as it already exists.", file.FullName));
                    DoShowMessage(String.Format("   Skipping '{0}' as it already exists.", destinationFullFileName));
                }
            }

            // The result is true whenever the loop finishes; failures from File.Copy propagate as
            // exceptions, not as false.
            return true;
        }
    }
}
