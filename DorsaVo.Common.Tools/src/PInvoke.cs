/*
 * Finds the free and total space of the drive that holds a folder and copies them into a
 * DiskSpaceInfo. It returns false when no ready drive matches or any step throws, and logs the
 * exception.
 */
using System;
using System.IO;
using System.Linq;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Operating system queries. The disk space comes from the drive (mount) that holds the
    /// folder, so it works on Windows and under Mono alike.
    /// </summary>
    internal static class PInvoke
    {
        public static bool TryGetDiskSpaceInfo(string folderName, DiskSpaceInfo diskSpaceInfo)
        {
            try
            {
                // Trimming trailing separators and then adding one gives "data" and "data/" the
                // same full path ending in a separator.
                string fullPath = Path.GetFullPath(folderName.TrimEnd('\\', '/') + Path.DirectorySeparatorChar);
                // Several roots can prefix a path, such as "/" and "/mnt/data/" for
                // "/mnt/data/logs/". Ordering by root length picks the longest, most specific
                // mount.
                DriveInfo drive = DriveInfo.GetDrives()
                    .Where(d => fullPath.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(d => d.RootDirectory.FullName.Length)
                    .FirstOrDefault();
                if (drive == null || !drive.IsReady)
                {
                    return false;
                }

                diskSpaceInfo.FreeBytesAvailable = drive.AvailableFreeSpace;
                diskSpaceInfo.TotalNumberOfBytes = drive.TotalSize;
                diskSpaceInfo.TotalNumberOfFreeBytes = drive.TotalFreeSpace;
                return true;
            }
            catch (Exception exception)
            {
                EventBroker.LogException(string.Format("Could not read the disk space of '{0}'.", folderName), exception);
                return false;
            }
        }
    }
}
