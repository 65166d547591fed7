/*
 * Reply payload with a valid flag and a notes string, both marked for the payload XML under their
 * lowercase names.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseInvalidConvertLegacyLicensePayload : MessagePayloadBase
    {
        #region Payload

        [XmlPayload()]
        public bool valid { get; set; }

        [XmlPayload()]
        public string notes { get; set; }

        #endregion Payload
    }
}
