using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// These are events the Hub exposes. Their currently used by the UpdateAgent to update the hub whenever these events occur.
    /// </summary>
    public interface IHubEvent
    {
        /// <summary>
        /// This doesn't appear to be used.
        /// </summary>
        Product Product { get; set; }
        /// <summary>
        /// The event that occured
        /// </summary>
        HubEvent HubEvent { get; set; }
        /// <summary>
        /// A note field for the event.
        /// </summary>
        string Notes { get; set; }
    }
}
