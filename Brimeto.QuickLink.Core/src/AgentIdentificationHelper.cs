/*
 * Converts between integer agent IDs and display names, in both directions. AgentName turns
 * product IDs into product abbreviations from DorsaVoProductHelper, and turns message-namespace
 * IDs into fixed Strings values. AgentID reverses this. It tries product parsing first, then the
 * same four namespace strings, and uses Product.EnumLimit as its not-found result.
 */
using System;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core {
    public static class AgentIdentificationHelper {

        public static string AgentName(int agentID) {
            // Negative IDs return an empty string and are not logged. The default branch below is
            // reserved for unknown non-negative values.
            if (agentID < 0) {
                return string.Empty;
            }

            switch (agentID) {
                case (int)Product.Connect:
                    return DorsaVoProductHelper.Abbreviation(Product.Connect);
                case (int)Product.Contour:
                    return DorsaVoProductHelper.Abbreviation(Product.Contour);
                case (int)Product.Initiate:
                    return DorsaVoProductHelper.Abbreviation(Product.Initiate);
                case (int)Product.Preinspect:
                    return DorsaVoProductHelper.Abbreviation(Product.Preinspect);
                case (int)Product.Standard:
                    return DorsaVoProductHelper.Abbreviation(Product.Standard);
                case (int)Product.Verify:
                    return DorsaVoProductHelper.Abbreviation(Product.Verify);
                case (int)Product.Client:
                    return DorsaVoProductHelper.Abbreviation(Product.Client);
                case (int)Product.Hub:
                    return DorsaVoProductHelper.Abbreviation(Product.Hub);
                case (int)Product.QuickLink:
                    return DorsaVoProductHelper.Abbreviation(Product.QuickLink);

                case (int)Product.NameSpaceQpMsg:
                    return Strings.IdMessages;
                case (int)Product.NameSpaceAgent:
                    return Strings.AgentMessages;
                case (int)Product.InternalAgentMessages:
                    return Strings.InternalAgentMessages;
                case (int)Product.UnknownCloudAgentMessages:
                    return Strings.UnknownCloudAgentMessages;

                // Product.EnumLimit gets its own name. AgentID does not map that name back,
                // because it treats EnumLimit as its failure value.
                case (int)Product.EnumLimit:
                    return Strings.EnumLimit;

                default:
                    // An unknown ID produces the agent-messages string with the number in
                    // parentheses, so ID 57 gives that string plus "(57)". The result is logged as
                    // an error but still returned, so callers always get a printable name.
                    var agentName = string.Format("{0}({1})", agentID.Equals((int)Product.EnumLimit) ? Strings.EnumLimit : Strings.AgentMessages, agentID);
                    EventBroker.Log(string.Format("Unknown QuickLink agent called during an agent name lookup. {0}", agentName), LoggerLevel.Error);
                    return agentName;
            }
        }

        /// <summary>
        /// Given an agentName, this will determine what the Product agentValue
        /// </summary>
        /// <param name="agentName">The agent name to lookup the agent value for</param>
        /// <returns>the agent value if found, or (int) Product.EnumLimit on failure</returns>
        internal static int AgentID(string agentName) {
            var agentId = DorsaVoProductHelper.GetProductFromString(agentName);
            // An EnumLimit result from the product lookup means the name is not a product
            // abbreviation. The lookup then falls through to the message-namespace names.
            if (agentId != Product.EnumLimit) {
                return (int)agentId;
            }

            // Only these four names round-trip from AgentName. The "name(number)" strings from the
            // unknown-ID branch reach the default and come back as EnumLimit.
            switch (agentName) {
                case Strings.IdMessages:
                    return (int)Product.NameSpaceQpMsg;
                case Strings.AgentMessages:
                    return (int)Product.NameSpaceAgent;
                case Strings.InternalAgentMessages:
                    return (int)Product.InternalAgentMessages;
                case Strings.UnknownCloudAgentMessages:
                    return (int)Product.UnknownCloudAgentMessages;
                default:
                    return (int)Product.EnumLimit;

            }
        }

    }
}
