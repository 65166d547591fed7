/*
 * Payload naming a lent seat to return by its LentTrackID and product number, both mapped through
 * XmlPayload.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class GetRequestReturnLentSeatPayload : MessagePayloadBase
    {
        public GetRequestReturnLentSeatPayload()
            : base()
        {
        }

        [XmlPayload]
        public int LentTrackID { get; set; }

        [XmlPayload]
        public int Product { get; set; }

    }
}
