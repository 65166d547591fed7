/*
 * Finds the files of one folder that match a wildcard mask, reading its subfolders only when
 * asked. Every Execute overload passes its missing arguments on as defaults, SortBy.None and
 * int.MaxValue, so the five-argument one holds all the logic. Files are enumerated lazily, then
 * sorted if asked, then cut to the requested count. A sorted call therefore reads every matching
 * file before the count applies, while an unsorted call stops once enough files are found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Lists the files of a folder that match a mask, optionally with its subfolders.
    /// </summary>
    public static class DirectoryEngine
    {
        /// <summary>
        /// The file extension of .NET assemblies.
        /// </summary>
        public const string DotNetAssemblyFile = ".dll";

        public enum SortBy
        {
            /// <summary>
            /// Keeps the order in which the file system enumerates the files.
            /// </summary>
            None,

            /// <summary>
            /// Oldest first.
            /// </summary>
            CreationDate,
            /// <summary>
            /// Compares the full path, ignoring case, so with subfolders the folder path decides
            /// the order before the file name does.
            /// </summary>
            Name,
        }

        public static List<FileInfo> Execute(string mask, string path)
        {
            return Execute(mask, path, false);
        }

        public static List<FileInfo> Execute(string mask, string path, bool includeSubDirectories)
        {
            return Execute(mask, path, includeSubDirectories, SortBy.None, int.MaxValue);
        }

        /// <summary>
        /// Stops after maximumCount files.
        /// </summary>
        public static List<FileInfo> Execute(string mask, string path, bool includeSubDirectories, int maximumCount)
        {
            return Execute(mask, path, includeSubDirectories, SortBy.None, maximumCount);
        }

        public static List<FileInfo> Execute(string mask, string path, bool includeSubDirectories, SortBy sortBy)
        {
            return Execute(mask, path, includeSubDirectories, sortBy, int.MaxValue);
        }

        /// <summary>
        /// A folder that does not exist gives an empty list.
        /// </summary>
        public static List<FileInfo> Execute(string mask, string path, bool includeSubDirectories, SortBy sortBy, int maximumCount)
        {
            var result = new List<FileInfo>();
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return result;
            }

            var option = includeSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // A null or empty mask becomes "*", which matches every file.
            IEnumerable<FileInfo> files = new DirectoryInfo(path).EnumerateFiles(string.IsNullOrEmpty(mask) ? "*" : mask, option);
            switch (sortBy)
            {
                case SortBy.CreationDate:
                    files = files.OrderBy(file => file.CreationTimeUtc);
                    break;

                case SortBy.Name:
                    files = files.OrderBy(file => file.FullName, StringComparer.OrdinalIgnoreCase);
                    break;
            }

            // A maximumCount of zero or less gives an empty list.
            result.AddRange(files.Take(maximumCount));
            return result;
        }
    }
}
