/*
 * Measures a DotNetZip archive by summing per-entry sizes. The string overloads open the archive,
 * hand it to the ZipFile overloads and dispose it when the using block ends. The percent is 100
 * minus the compressed size as a rounded percentage of the uncompressed size.
 */
namespace DorsaVo.Common.Tools
{
    using System;
    using System.Linq;
    using Ionic.Zip;

    /// <summary>
    /// Handles problem with size of zipfile vs actual size of folder
    /// </summary>
    /// <remarks>
    ///http://stackoverflow.com/questions/754234/accurately-getting-the-size-of-a-file-after-its-compressed-using-the-ionic-zip-l
    /// </remarks>
    public static class ZipFileHelper
    {
        public static long GetCompressedSize(string zipFileName)
        {
            using (ZipFile zipFile = new ZipFile(zipFileName))
            {
                return GetCompressedSize(zipFile);
            }
        }

        public static long GetCompressedSize(ZipFile zipFile)
        {
            // Adds CompressedSize over every entry. An empty archive gives 0, and archive headers
            // count nowhere because only entry sizes are summed.
            return zipFile.Entries.Select(e => e.CompressedSize).Sum();
        }

        public static Decimal GetCompressionPercent(ZipFile zipFile)
        {
            // The integer result widens to Decimal, so it never has a fractional part.
            return GetCompressionPercent(GetCompressedSize(zipFile), GetUnCompressedSize(zipFile));
        }

        public static Decimal GetCompressionPercent(string zipFileName)
        {
            using (ZipFile zipFile = new ZipFile(zipFileName))
            {
                return GetCompressionPercent(zipFile);
            }
        }

        public static int GetCompressionPercent(long compressedFileSize, long unCompressedSize)
        {
            // Guards the division, since a zero uncompressed size would make decimal division
            // throw. A zero compressed size also gives 0 rather than 100.
            if (unCompressedSize == 0 || compressedFileSize == 0)
            {
                return 0;
            }


            // Example: 250 compressed of 1000 gives 25, so the result is 75. Convert.ToInt32
            // rounds halves to even, so 12.5 becomes 12. A compressed size of 1200 gives -20.
            return 100 - Convert.ToInt32((Convert.ToDecimal(compressedFileSize)/Convert.ToDecimal(unCompressedSize))*
                                         100M
                );
        }

        public static long GetUnCompressedSize(string zipFileName)
        {
            using (ZipFile zipFile = new ZipFile(zipFileName))
            {
                return GetUnCompressedSize(zipFile);
            }
        }

        public static long GetUnCompressedSize(ZipFile zipFile)
        {

            // Adds UncompressedSize over every entry, so an empty archive gives 0.
            return zipFile.Entries.Select(e => e.UncompressedSize).Sum();
        }


    }

}
