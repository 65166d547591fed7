/*
 * Seat request that adds the access type to try first and a product login name to the inherited
 * user-seat fields.
 */
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class RequestGetUserSeatPayload : UserSeatBasePayload
    {
        [XmlPayload()]
        public AccessType TryAccessFirst { get; set; }

        [XmlPayload()]
        public string ProductLoginName { get; set; }
    }
}
