using System;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// Stores all information about the message vector.
	/// 
	/// Vector is a way to describe who wrote the message 
	/// and where the message is going: to the hub, or to
	/// a client.
	/// 
	/// Messages always have a source and a destination that
	/// are stored as a two string array, where the first element
	/// is the source, and the second is the destination. Here's
	/// a tabular representation:
	/// 
	/// Source    / Destination      / Enumeration
	/// -------------------------------------------
	/// Client    / Hub              / ClientToHub
	/// Hub       / Client           / HubToClient
	/// Client    / Agent  / AgentID / ClientToAgent
	/// Agent     / AgentID / Client / AgentToClient
    /// Agent     / AgentID / QuickLinkCentral / AgentToQuickLinkCentral
    /// QuickLinkCentral / Agent / AgentID / QuickLinkCentralToAgent
	/// 
	/// Messages may never travel between agents. If this is found
	/// to be the case then the vector is set to Unknown.
	/// </summary>
	public static class MessageVectorHelper
	{
		#region Constants

		public const string Unknown = "unknown";

		private const string agent = "Agent";
		private const string client = "Client";
		private const string hub = "Hub";
	    private const string quickLinkCentral = "QuickLinkCentral";
        
	    /// <summary>
	    /// Separates source from destination, e.g. "Client#Hub".
	    /// </summary>
	    private const string separator = "#";
		/// <summary>
		/// Separates the agent word from its name or ID, e.g. "Agent:5" in "Client#Agent:5".
		/// </summary>
		private const string agentSeparator = ":";

		#endregion

		#region Public methods

		public static string GetMessageVectorString(MessageVector vector)
		{
            return GetMessageVectorString(vector.Vector, vector.AgentName);
		}

        /// <summary>
		/// Parses a source destination pair into a message vector.  If no errors were found,
		/// the corresponding message vector is stored in the passed in "vector", and the function
		/// returns true.
		/// 
        /// NOTE: This is public as the Log uses it as we ship messages to two different
        /// places.
		/// </summary>
		/// <param name="vectorString">Vector string</param>
		/// <param name="vector">Destination for message vector</param>
		/// <returns>True if vector was parsed or false otherwise</returns>
        public static bool TryParse(string vectorString, out MessageVector vector)
        {
            vector =new MessageVector(MessageVectorEnum.Unknown);

            // Exactly one separator is required; zero or several separators fail the parse. A null
            // string throws here.
            string[] vectorStringArray = vectorString.Split(new[] { separator }, StringSplitOptions.None);
            if (vectorStringArray.Length == 2)
            {
                string source = vectorStringArray[0];
                string destination = vectorStringArray[1];

                return TryParse(source, destination, out vector);
            }

            return false;
        }

        #endregion
        
        #region Private routines

        private static string GetAgentText(string agentName)
		{
            if (string.IsNullOrEmpty(agentName))
                return agent;

			// Example: an agent name "Scanner" gives "Agent:Scanner".
			return string.Format("{0}{1}{2}", agent, agentSeparator, agentName);
		}

        private static string GetMessageVectorString(MessageVectorEnum vector, string agentName)
        {
            string source = string.Empty;
            string destination = string.Empty;

            switch (vector)
            {
                case MessageVectorEnum.HubToClient:
                    source = hub;
                    destination = client;
                    break;
                case MessageVectorEnum.ClientToHub:
                    source = client;
                    destination = hub;
                    break;
                case MessageVectorEnum.ClientToAgent:
                    source = client;
                    destination = GetAgentText(agentName);
                    break;
                case MessageVectorEnum.AgentToClient:
                    source = GetAgentText(agentName);
                    destination = client;
                    break;
                case MessageVectorEnum.AgentToQuickLinkCentral:
                    source = GetAgentText(agentName);
                    destination = quickLinkCentral;
                    break;
                case MessageVectorEnum.QuickLinkCentralToAgent:
                    source = quickLinkCentral;
                    destination = GetAgentText(agentName);
                    break;
                default:
                    source = Unknown;
                    destination = Unknown;
                    break;
            }

            // Example: ClientToAgent with agent name "7" gives "Client#Agent:7"; unknown vectors
            // give "unknown#unknown".
            return string.Format("{0}{1}{2}", source, separator, destination);
        }

	    private static string ResolveAgentName(string value)
        {
            string[] vectorWords = value.Split(new[] { agentSeparator }, StringSplitOptions.None);
            // Only a single ":" yields a name; "Agent" alone or "Agent:a:b" yields an empty name.
            if (vectorWords.Length == 2)
            {
                return vectorWords[1];
            }
            return string.Empty;
        }

	    private static string ResolveVectorPoint(string vectorPoint)
        {
            //	if no ":" then just return the "source point" back
            if (!vectorPoint.Contains(agentSeparator))
                return vectorPoint;

            // steal the farthest left
            string[] vectorWords = vectorPoint.Split(new[] { agentSeparator }, StringSplitOptions.None);
            // Any prefix other than "Agent" before ":" makes the point Unknown, so only agents may
            // carry a name.
            if (vectorWords.Length > 0)
            {
                if (string.Compare(vectorWords[0], agent, true) == 0)
                    return agent;
            }

            return Unknown;
        }

	    private static bool TryParse(string sourceString, string destinationString, out MessageVector vector)
        {
            // The out value starts as Unknown so a failed parse still returns a usable vector.
            vector = new MessageVector(MessageVectorEnum.Unknown);

            MessageVectorEnum result = MessageVectorEnum.Unknown;

            string actualSourceString = ResolveVectorPoint(sourceString);
            string actualDestinationString = ResolveVectorPoint(destinationString);

            // The destination's agent name wins; the source is checked only when the destination
            // carries none.
            string agentName = ResolveAgentName(destinationString);
            if (string.IsNullOrEmpty(agentName))
                agentName = ResolveAgentName(sourceString);

            /*	Now to parse the vector, simply make a decision tree
				for the six different, legal possibilities
            */

            do
            {
                //	Client to Hub
                if (string.Compare(actualSourceString, client, true) == 0)
                {
                    if (string.Compare(actualDestinationString, hub, true) == 0)
                    {
                        result = MessageVectorEnum.ClientToHub;
                        break;
                    }
                }

                // Agent to Client
                if (string.Compare(actualSourceString, agent, true) == 0)
                {
                    if (string.Compare(actualDestinationString, client, true) == 0)
                    {
                        result = MessageVectorEnum.AgentToClient;
                        break;
                    }

                    // Agent to QuickLinkCentral
                    if (string.Compare(actualDestinationString, quickLinkCentral, true) == 0)
                    {
                        result = MessageVectorEnum.AgentToQuickLinkCentral;
                        break;
                    }

                }

                // Client to Agent
                if (string.Compare(actualSourceString, client, true) == 0)
                {
                    if (string.Compare(actualDestinationString, agent, true) == 0)
                    {
                        result = MessageVectorEnum.ClientToAgent;
                        break;
                    }
                }

                // QuickLinkCentral to Agent
                if (string.Compare(actualSourceString, quickLinkCentral, true) == 0)
                {
                    if (string.Compare(actualDestinationString, agent, true) == 0)
                    {
                        result = MessageVectorEnum.QuickLinkCentralToAgent;
                        break;
                    }
                }
                // Hub To Client
                if (string.Compare(actualSourceString, hub, true) == 0)
                {
                    if (string.Compare(actualDestinationString, client, true) == 0)
                    {
                        result = MessageVectorEnum.HubToClient;
                        break;
                    }
                }

            } while (false);

            vector.Vector = result;
            // IDs of 255 or more keep the raw name so it can be shown, since AgentName only maps
            // IDs 0 to 255.
            vector.AgentID = AgentIdentificationHelper.AgentID(agentName);
            if (vector.AgentID >= 255)
            {
                vector.AgentName = agentName;
            }
            return (vector.Vector != MessageVectorEnum.Unknown);
        }

		#endregion
	}
}
