// Stands in for the missing sources of a seat change the borrowed seats page reports.
namespace Brimeto.QuickLink.Management.StudioUx
{
    public enum LicenseSeatChangedSources
    {
        /// <summary>
        /// A borrowed seat was returned and others remain.
        /// </summary>
        ManageLicence,

        /// <summary>
        /// The last borrowed seat was returned.
        /// </summary>
        LastBorrowedSeatRemoved
    }
}
