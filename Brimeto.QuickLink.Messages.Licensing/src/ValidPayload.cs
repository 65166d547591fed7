/*
 * Reply payload with a single Valid flag, which the constructor sets to false until a caller
 * changes it.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ValidPayload : MessagePayloadBase
    {
        public ValidPayload()
        {
            Valid = false;
        }

        #region Payload

        [XmlPayload()]
        public bool Valid { get; set; }

        #endregion Payload
    }

}
