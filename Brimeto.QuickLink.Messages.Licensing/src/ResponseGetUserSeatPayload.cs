/*
 * Reply to a seat request, holding the access granted under element Access, the seat type and the
 * UsingAlreadyExistingSeat flag, on top of the inherited user-seat fields.
 */
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseGetUserSeatPayload : UserSeatBasePayload
    {
        [XmlPayload(ElementName = "Access")]
        public AccessType AccessType { get; set; }

        [XmlPayload()]
        public SeatType SeatType { get; set; }

        [XmlPayload()]
        public bool UsingAlreadyExistingSeat { get; set; }
    }
}
