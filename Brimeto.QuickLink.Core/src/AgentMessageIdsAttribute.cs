using System;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Use this attribute to indentify the agent Id and agent name associated
    /// with the messages. This attribute should only be applied on enums
    /// </summary>
    public class AgentMessageIdsAttribute : Attribute
    {
        /// <summary>
        /// Only stores the pair; nothing in this type checks that it is applied to an enum or that
        /// the id is unique.
        /// </summary>
        public AgentMessageIdsAttribute(int agentId, string agentName)
        {
            AgentId = agentId;
            AgentName = agentName;
        }

        public string AgentName { get; private set; }
        public int AgentId { get; private set; }
    }
}
