namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Space on the disk that holds a folder, in bytes.
    /// </summary>
    public class DiskSpaceInfo
    {
        /// <summary>
        /// Free bytes available to the current user.
        /// </summary>
        public long FreeBytesAvailable { get; set; }

        public long TotalNumberOfBytes { get; set; }

        public long TotalNumberOfFreeBytes { get; set; }
    }

    public static class DiskSpaceInfoHelper
    {
        /// <summary>
        /// Copies every value of source into destination.
        /// </summary>
        public static void Clone(DiskSpaceInfo source, DiskSpaceInfo destination)
        {
            destination.FreeBytesAvailable = source.FreeBytesAvailable;
            destination.TotalNumberOfBytes = source.TotalNumberOfBytes;
            destination.TotalNumberOfFreeBytes = source.TotalNumberOfFreeBytes;
        }
    }
}
