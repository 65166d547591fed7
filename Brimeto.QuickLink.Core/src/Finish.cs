// Stands in for the missing Finish: names and tokens used by the communications helper and the agent message names.
namespace Brimeto.QuickLink.Core
{
    public static class Finish
    {
        /// <summary>
        /// The WaitTimeout setting (minutes), as a state key and as a configuration value name.
        /// </summary>
        public const string ProductComponentWaitTimeout = QuickLinkConstants.WaitTimeout;

        /// <summary>
        /// The configuration category that holds the WaitTimeout setting.
        /// </summary>
        public const string ProductCachePath = "ProductCachePath";

        /// <summary>
        /// The name given to a message id that no constant of its agent's ids class names.
        /// </summary>
        public const string GetTokenUnknownMessage = "Unknown";

        /// <summary>
        /// The two-letter ending of the message id constants (e.g. EchoHubMessageID), left out of display names.
        /// </summary>
        public const string GetDisplayNameToken = "ID";

        /// <summary>
        /// {0} the agent name, {1} the message name, both as sentences.
        /// </summary>
        public const string GetBindableMessageNameToken = "{0}: {1}";
    }
}
