/*
 * Gives derived payloads, such as RequestInitializationPayload, a RequiredAgents object that is
 * created on construction and marked for special serialization.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class RequiredAgentsPayload : MessagePayloadBase
    {
        public RequiredAgentsPayload()
        {
            RequiredAgents = new RequiredAgents();
        }

        [XmlPayload(RequiresSpecialProcessing = true)]
        public RequiredAgents RequiredAgents { get; set; }
    }
}
