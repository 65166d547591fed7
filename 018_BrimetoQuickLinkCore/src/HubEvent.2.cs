using System;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is an event or an action that was taken against the QuickLinkHub server
    /// </summary>
    public enum HubEvent
    {
        /// <summary>
        /// Default value
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// After QuickLinkHub quits
        /// </summary>
        HubOffLine,
        /// <summary>
        /// After QuickLinkHub starts
        /// </summary>
        HubOnLine,
        /// <summary>
        /// The QuickLink license file changes
        /// </summary>
        LicenseChange,
        /// <summary>
        /// The number of concurrent seats changes
        /// </summary>
        UseSeatsChange,
        /// <summary>
        /// Change number of concurrent agents allowed
        /// </summary>
        AgentsChange, 
        /// <summary>
        /// Locks the license to this hub
        /// </summary>
        LicenseLockChange,

        /// <summary>
        /// Backup and Restore Progress
        /// </summary>
        BackupAndRestoreProgress

    }
}
