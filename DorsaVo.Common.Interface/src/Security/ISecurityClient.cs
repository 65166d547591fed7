/*
 * Describes a client of a seat licensing server. TryToOpenCommunication opens communication for a
 * product, an application title and a login name, and CloseCommunication closes it. Other members
 * obtain, free, borrow and return seats by SeatType. Others query seat counts, company IDs,
 * company-wide options and the server version. Each Try method reports through a bool and an out
 * error or warning string.
 */
namespace DorsaVo.Common.Interface.Security
{
    public interface ISecurityClient
    {
        void CloseCommunication();

        bool GetCompanyID(out int companyID, out int companySubID);

        int GetMaxNumberOfSeats(SeatType seatType);

        int GetNumberOfAvailableSeats(SeatType seatType);

        int GetServerVersion();

        SeatType GetUserSeatType();

        bool IsCompanyWideOptionEnabled(string option);

        bool IsCompanyWideOptionEnabled(int optionOrd);

        bool IsUserLoggedIn(out string errorOrWarning);

        bool TryToBorrowASeat(
            string borrowedByUserName,
            int borrowedForNumberOfDays,
            string borrowedForTargetServerID,
            string borrowedFromSeatID,
            SeatType seatType,
            out string errorOrWarning);

        bool TryToFreeUserSeat(out string errorMessage);

        /// <summary>
        /// The obtained seat type is a separate out parameter, so the implementation can report a
        /// SeatType other than the one requested.
        /// </summary>
        bool TryToGetUserSeat(SeatType requestedSeatType, out SeatType obtainedSeatType, out string errorOrWarning);

        bool TryToOpenCommunication(Product product, string applicationTitle, string userLoginName, out string errorMessage);

        bool TryToReturnABorrowedSeat(string borrowedForTargetServerID, string borrowedFromSeatID, SeatType seatType, out string errorOrWarning);
    }
}
