/*
 * Seat-check reply holding the access type under element HasSeat, with its enum name also written
 * as the Name attribute of that element.
 */
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseUserHasASeatPayload : MessagePayloadBase
    {
        #region Payload

        [XmlPayload(ElementName = "HasSeat")]
        public AccessType HasSeatAccessType { get; set; }

        [XmlPayload(ElementName = "HasSeat", AttributeName = "Name")]
        public string HasSeatAccessTypeName
        {
            get { return HasSeatAccessType.ToString(); }
        }

        #endregion Payload

        public bool HasASeat
        {
            // Any access type other than AccessType.Invalid counts as having a seat.
            get { return HasSeatAccessType != AccessType.Invalid; }
        }
    }
}
