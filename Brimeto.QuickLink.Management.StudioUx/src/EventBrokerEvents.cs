// Stands in for the missing event name the seat count page fires.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class EventBrokerEvents
    {
        /// <summary>
        /// Carries whether the chosen changes return every seat; ReturningAllSeatsWarningUserControl
        /// subscribes to it.
        /// </summary>
        public const string ActivationCodeFetched = QuickLinkEventTopicNames.ReturnAllLicenseSeatsStateChange;
    }
}
