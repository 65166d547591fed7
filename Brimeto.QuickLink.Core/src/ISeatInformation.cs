using DorsaVo.Common.Interface.Security;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Describes a seat object
    /// </summary>
    public interface ISeatInformation
    {
        /// <summary>
        /// Describes the rights this seat holder has. Advisor or Full.
        /// </summary>
        AccessType AccessType { get; set; }
        /// <summary>
        /// The computer name associated with the seat. This is not autoupdated via this object.
        /// </summary>
        string ComputerName { get; set; }
        /// <summary>
        /// The domain name associated with the seat. This is not autoupdated via this object.
        /// </summary>
        string DomainName { get; set; }
        /// <summary>
        /// The product login name associated with this seat. This would be the user for the AllTrak product family.
        /// </summary>
        string ProductLoginName { get; set; }
        /// <summary>
        /// This is the version of the product and currently it is ignored.
        /// </summary>
        string ProductVersion { get; set; }
        /// <summary>
        /// Tell what type of seat it is. ISVSeat, Seat, BorrowedMobile
        /// </summary>
        SeatType SeatType { get; set; }
        /// <summary>
        /// The Windows login name associated with this seat. This is useful for computers that are on the brink of replacement.
        /// </summary>
        string WindowsLoginName { get; set; }

        /// <summary>
        /// Clone from the object
        /// </summary>
        void CloneSeatInformation(ISeatInformation cloneFrom);
    }

}
