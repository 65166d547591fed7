/*
 * Resolves an agent's numeric message ids to names by reflecting over the public constant fields
 * of a given ids type, and formats those names for display and logging. Every lookup on an
 * instance goes through GetMessageName. That method first has CacheMessageNameInfo fill the
 * per-instance dictionary for the id and then reads the entry, so each id is scanned by reflection
 * at most once. Ids with no matching constant are cached as the unknown-message token, and the
 * static formatters also use that token for missing names.
 */
using System.Linq;
using System.Reflection;
using System;
using System.Collections.Generic;
using DorsaVo.Common.Tools;


namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Use this class to cache the message ids for Agents
    /// </summary>
    internal class AgentIdsInfo
    {
        // Message Information
        #region Message Information

        private Dictionary<int, string> messageIds;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agentId"></param>
        /// <param name="agentMessageIdsType"></param>
        internal AgentIdsInfo(int agentId, Type agentMessageIdsType)
        {
            AgentId = agentId;
            AgentMessageIdsType = agentMessageIdsType;
            messageIds = new Dictionary<int, string>();
        }

        /// <summary>
        /// Static, so one lock serializes dictionary access across every instance even though each
        /// instance has its own dictionary.
        /// </summary>
        static readonly object padlock = new object();
        const string unknownMessage = "[UnknownMessage]";
        const string unknownAgent = "[UnknownAgent]";

        internal int AgentId { get; private set; }
        public string AgentName
        {
            get
            {
                return AgentIdentificationHelper.AgentName(AgentId);
            }
        }
        internal Type AgentMessageIdsType { get; private set; }
        /// <summary>
        /// Retrieve the bindable messageName for a give messageId.
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns>BindableMessageName</returns>
        internal string DisplayMessageName(int messageId)
        {
            string messageName = GetMessageName(messageId);
            // When the name ends with the display token, the last two characters are cut off. The
            // agent and message names are then turned from camel case into sentences and put into
            // the bindable-name format.
            if (messageName.EndsWith(Finish.GetDisplayNameToken))
                messageName = messageName.Remove(messageName.Length - 2);
            return string.Format(Finish.GetBindableMessageNameToken, StringHelper.SentenceFromCamelCapped(AgentName), StringHelper.SentenceFromCamelCapped(messageName));
        }


        /// <summary>
        /// Retrieve the MessageName from Message Id using reflection mechanism 
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns>MessageName</returns>
        internal string MessageName(int messageId)
        {
            string messageName = GetMessageName(messageId);
            return MessageName(messageId, messageName);
        }

        internal string FullMessageName(int messageId)
        {
            string messageName = GetMessageName(messageId);
            return FullMessageName(AgentId, AgentName, messageId, messageName);
        }

        private string GetMessageName(int messageId)
        {
            // Caching first guarantees an entry exists for the id, so the read below only falls
            // back when the stored name is null or empty.
            CacheMessageNameInfo(messageId);
            string messageName;
            lock (padlock)
            {
                messageIds.TryGetValue(messageId, out messageName);
            }
            if (string.IsNullOrEmpty(messageName))
            {
                messageName = Finish.GetTokenUnknownMessage;
            }
            return messageName;
        }


        /// <summary>
        /// Static method to retrieve MessageName in expected format given the messageId and messageName
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="messageName"></param>
        /// <returns>MessageName</returns>
        internal static string MessageName(int messageId, string messageName)
        {
            // For example, messageId 7 with name Start gives Start(7); a null name yields just
            // (7).
            return "" + messageName + "(" + messageId + ")";
        }

        internal static string FullMessageName(int agentId, string agentName, int messageId, string messageName)
        {
            // For example, agent 3 named Router with message 7 named Start gives Router (3), Start
            // (7).
            string fullMessageName = string.Format("{0} ({1}), {2} ({3})", agentName, agentId, messageName, messageId);
            return fullMessageName;
        }

        internal static string UnknownMessageFullName(int agentId, int messageId)
        {
            // The unknown token fills both the agent name and the message name, since no agent
            // name is looked up here.
            return FullMessageName(agentId, Finish.GetTokenUnknownMessage, messageId, Finish.GetTokenUnknownMessage);
        }

        internal static string UnknownMessageName(int messageId)
        {
            return MessageName(messageId, Finish.GetTokenUnknownMessage);
        }


        /// <summary>
        /// cache messageName in a dictionary.
        /// </summary>
        /// <param name="messageId"></param>
        private void CacheMessageNameInfo(int messageId)
        {
            lock (padlock)
            {
                if (!messageIds.ContainsKey(messageId))
                {
                    // Only literal fields are read. The int cast assumes each public constant of
                    // the type holds an int, and if two constants share a value the first one
                    // returned wins.
                    FieldInfo matchingField = AgentMessageIdsType.GetFields(BindingFlags.Public | BindingFlags.Static).
                                           Where(field => field.IsLiteral && ((int)field.GetValue(null)) == messageId).FirstOrDefault();
                    if (matchingField != null)
                    {
                        messageIds.Add(messageId, matchingField.Name);
                    }
                    else
                    {
                        // Caching the unknown token on a miss keeps later lookups of the same id
                        // from repeating the reflection scan.
                        messageIds.Add(messageId, Finish.GetTokenUnknownMessage);
                    }
                }
            }
        }
        #endregion

    }
}
