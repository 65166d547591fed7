// Stands in for the missing localization keys of the seat count page.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class LocalizationKeys
    {
        public const string ChangeByMaximum = "ChangeByMaximum";

        public const string TransferSeats = "TransferSeats";

        public const string AllOrNothingChangeText = "AllOrNothingChangeText";

        public const string AddSeatsText = "AddSeatsText";

        public const string ReturnSeatsText = "ReturnSeatsText";
    }
}
