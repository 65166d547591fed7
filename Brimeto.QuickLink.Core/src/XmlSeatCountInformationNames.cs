// Stands in for the missing XmlSeatCountInformationNames: the column names of the SeatCounts table.
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Column names of the SeatCounts table (DataSetPayloadHelper builds it, DeviceInformation fills it).
    /// </summary>
    public static class XmlSeatCountInformationNames
    {
        public const string PRODUCTDISPLAYNAME = "PRODUCTDISPLAYNAME";

        public const string TYPEDISPLAYNAME = "TYPEDISPLAYNAME";

        public const string CURRENTCOUNT = "CURRENTCOUNT";

        public const string MAXCOUNT = "MAXCOUNT";
    }
}
