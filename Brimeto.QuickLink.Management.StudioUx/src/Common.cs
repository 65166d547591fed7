// Stands in for the missing state name and localization keys of the borrowed seat control.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class Common
    {
        public const string StateCancelled = "StateCancelled";

        public const string SeatToBorrowAvailableFormat = "SeatToBorrowAvailableFormat";

        public const string SeatUnavailable = "SeatUnavailable";
    }
}
