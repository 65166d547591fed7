/*
 * Carries one serialized MaxCount value for a hub message log request, which starts at 50.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class RequestGetHubMessageLogsPayload : MessagePayloadBase
    {
        public RequestGetHubMessageLogsPayload()
        {
            this.MaxCount = 50;
        }

        [XmlPayload()]
        public int MaxCount { get; set; }
    }
}
