using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Payload for MessageType.GetHubName
    /// </summary>
    public class GetHubNamePayload : TextPayload
    {
        /// <summary>
        /// Create a new instance of the payload MessageType.GetHubName
        /// </summary>
        public GetHubNamePayload()
            : this(string.Empty)
        {}

        /// <summary>
        /// Create a new instance of the payload MessageType.GetHubName
        /// </summary>
        public GetHubNamePayload(string text)
            : base(text)
        {
            // Every new instance sets this to true, including one built with empty text.
            IsUserDefinedName = true;
        }

        [XmlPayload]
        public bool IsUserDefinedName { get; set; }
    }
}
