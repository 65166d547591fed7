using System;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// Used to describe what direction the message originated from
	/// and what direction the message is going (being sent toward).
	/// </summary>
	public class MessageVector
	{
		public MessageVector(MessageVectorEnum vector, int agentID)
			: this(vector)
		{
			AgentID = agentID;
		}
		public MessageVector(MessageVectorEnum vector)
        {
            Vector = vector;

		    AgentID = -1;

		    agentName = String.Empty;
        }
        
		#region Private members

		private string agentName;

		#endregion

		#region Public members

		/// <summary>
		/// Gets or sets the agent ID.
		/// </summary>
		/// <value>The agent ID.</value>
		public int AgentID { get; set; }

		/// <summary>
		/// Gets or sets the name of the agent.
		/// </summary>
		/// <value>The name of the agent.</value>
		public string AgentName
		{ 
			get
			{
                // IDs 0 through 255 resolve to a known agent name; -1 (the default) and larger IDs
                // use the stored name instead.
                if (AgentID >= 0 && AgentID <= 255)	// valid agent
					return AgentIdentificationHelper.AgentName(AgentID);

				// if we are here, then we have a name instead of an ID
				return agentName;
			}
			set
			{
				agentName = value;
			}
		
		}

		/// <summary>
        /// Gets the general direction the message is traveling.
		/// </summary>
		/// <value></value>
		public MessageDirection Direction
		{
			get
			{
				// Only the six legal vectors have a direction; every other value, including
				// Unknown, maps to Unknown.
				switch (Vector)
				{
                    case MessageVectorEnum.ClientToAgent:
					case MessageVectorEnum.ClientToHub:
                    case MessageVectorEnum.AgentToQuickLinkCentral:
						return MessageDirection.Request;

                    case MessageVectorEnum.HubToClient:
                    case MessageVectorEnum.AgentToClient:
                    case MessageVectorEnum.QuickLinkCentralToAgent:
						return MessageDirection.Response;
					default:
						return MessageDirection.Unknown;
				}
			}
		}


        /// <summary>
		/// Gets or sets the type of the vector.
		/// </summary>
		/// <value>The type of the vector.</value>
		public MessageVectorEnum Vector { get; set; }

		#endregion

        #region Overrides

        /// <summary>
        /// Retrieves the string representation of the vector
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            return MessageVectorHelper.GetMessageVectorString(this);
        }

        #endregion
    }
}
