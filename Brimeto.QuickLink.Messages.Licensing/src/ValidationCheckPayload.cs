/*
 * Payload carrying a validation code that is supplied through its only constructor, so the type
 * cannot be created without a code argument.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ValidationCheckPayload : MessagePayloadBase
    {
        public ValidationCheckPayload(string validationCode)
        {
            ValidationCode = validationCode;
        }

        #region Payload

        [XmlPayload()]
        public string ValidationCode { get; set; }

        #endregion Payload
    }
}
