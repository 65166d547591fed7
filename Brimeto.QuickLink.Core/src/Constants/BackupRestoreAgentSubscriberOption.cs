namespace Brimeto.QuickLink.Core.Constants
{
    /// <summary>
    /// Values start at 1, so zero is never a valid subscriber option.
    /// </summary>
    public enum BackupRestoreAgentSubscriberOption
    {
        /// <summary>
        /// Subscribe to all products that make backup/restore requests, including AllTrak.
        /// </summary>
        AllProducts = 1, 
        /// <summary>
        /// Subscribe to all backup/restore requests from a specific product, including AllTrak.
        /// </summary>
        SpecificProduct,
        /// <summary>
        /// Subscribe to backup/restore requests for a specific product from a specific source (typically a script).
        /// </summary>
        SpecificProductSource,
        /// <summary>
        /// Subscribe to the listed products, replacing any earlier subscription from the same client.
        /// </summary>
        SubscribeOrReplace
    }
}
