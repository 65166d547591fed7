/*
 * Holds the management agent's message id numbers as integer constants. The class extends
 * RequiredMessageIds and carries an attribute that gives the agent id 254 and the name Management.
 * The ids run in order from 100 to 129, and 126 is not assigned here.
 */
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Message ids used by the management agent.
    /// </summary>
    [AgentMessageIds(254, "Management")]
    public class ManagementMessageIds : RequiredMessageIds
    {
        #region Message IDs
        /// <summary>
        /// Numbering starts at 100, and this class uses no value below it.
        /// </summary>
        public const int InitializationMessageID = 100;
        public const int EchoHubMessageID = 101;
        public const int EchoWebMessageID = 102;
        public const int EchoQuickLinkCentralMessageID = 103;
        public const int ListenerDoneID = 104;
        public const int BroadcastMessageID = 105;
        public const int ForceClientCloseID = 106;
        public const int TechSupportMessageID = 107;
        public const int QuickLinkHubEventID = 108;
        public const int UsingProductVersionID = 109;
        public const int LoadLatestAgentVersionID = 110;
        public const int WebServiceInformationID = 111;
        public const int SendBugReportID = 112;
        public const int GetAgentDataSetID = 113;
        public const int GetUsedSeatDataSetID = 114;
        public const int RegisterForHubEventID = 115;
        public const int SetQuickLinkHubNameID = 116;
        public const int GetQuickLinkHubNameID = 117;
        public const int ClientPingMessageID = 118;
        public const int GetProductListUsingQuickLinkID = 119;
        public const int GetEmployeesDatasetID = 120;
        public const int UpdateEmployeesDatasetID = 121;
        public const int GetUserRolesDatasetID = 122;
        /// <summary>
        /// Has its own id, 123, which is separate from ClientPingMessageID's 118.
        /// </summary>
        public const int ClientPingRequestID = 123;
        public const int RecoverAdminPasswordID = 124;
        public const int SendAllNotificationsID = 125;
        /// <summary>
        /// The value skips from 125 to 127 here.
        /// </summary>
        public const int LockLicensingID = 127;
        public const int GetLockedLicenseListID = 128;
        public const int GetHubMessageLogsID = 129;
        #endregion
    } // end ManagementMessageIds

}
