// Stands in for the missing localization keys of the borrowed seats page (SR.UX), which otherwise bind to the framework's internal SR.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class SR
    {
        /// <summary>
        /// Named as in this part's resources where a resource holds the text.
        /// </summary>
        internal static class UX
        {
            public const string ReturnBorrowedSeat = "ReturnBorrowedSeat";

            public const string ReturnBorrowedSeatAskQuestion = "AreYouSureYouWantToReturnTheBorrowedSeat";

            public const string BorrowedSeatWasReturned = "ReturnedBorrowedSeatSuccess";

            public const string ReturnBorrowedSeatSeatAlreadyReplaced = "ReturnBorrowedSeatSeatAlreadyReplaced";
        }
    }
}
