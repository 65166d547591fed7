using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// This payload acknowledges that returning a lent seat was successful, and in addition, how many users remain on the system connected
    /// via a lent seat, which is a valuable bit to know. 
    /// </summary>
    public class ResponseReturnBorrowedSeat : BooleanPayload
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ResponseReturnBorrowedSeat()
            : base()
        {
        }

        /// <summary>
        /// Int value showing how many users remain on this license.
        /// </summary>
        [XmlPayload]
        public int SeatCount { get; set; }
    }
}
