/*
 * Reply payload holding a single NeedResync flag, marked for the payload XML like the other
 * message fields.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseHasSeatReturnedSinceLastSyncPayload : MessagePayloadBase
    {

        #region Payload

        [XmlPayload()]
        public bool NeedResync { get; set; }

        #endregion Payload
    }
}
