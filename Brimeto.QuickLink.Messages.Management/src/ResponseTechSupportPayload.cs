/*
 * Carries one serialized Response string that answers a technical support request.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class ResponseTechSupportPayload : MessagePayloadBase
    {
        [XmlPayload()]
        public string Response { get; set; }
    }
}
