namespace Brimeto.QuickLink.Messages.Management
{
    #region Enums
    /// <summary>
    /// Defines which clients a broadcast message is sent to.
    /// </summary>
    public enum BroadcastMessageTo
    {
        /// <summary>
        /// Members take implicit values starting at 0, so new members belong at the end to keep
        /// existing numbers stable.
        /// </summary>
        All,
        ProductClients,
        ManagementStudioClients
    } // end BroadcastMessageTo

    /// <summary>
    /// Defines which clients are forced to close.
    /// </summary>
    public enum ForceCloseType
    {
        /// <summary>
        /// Implicit values starting at 0; appending keeps serialized numbers for existing members
        /// unchanged.
        /// </summary>
        All,
        Connection,
        Product,
        /// <summary>
        /// The client at the given listener is closed because its product's license was locked;
        /// the message tells the user why.
        /// </summary>
        ProductLockMessage
    } // end ForceCloseType
    #endregion
} // end Brimeto.QuickLink.Messages.Management
