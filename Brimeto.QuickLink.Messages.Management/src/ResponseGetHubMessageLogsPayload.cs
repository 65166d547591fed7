/*
 * Adds no members of its own and inherits all its content handling from JsonPayload.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class ResponseGetHubMessageLogsPayload : JsonPayload
    {        
        public ResponseGetHubMessageLogsPayload()
        {
        }
    }
}
