// Stands in for the missing message and agent identifiers of the studio core: names for the hub's management message ids and agent ids.
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
    /// <summary>
    /// Management messages (agent 254) the studio core sends.
    /// </summary>
    public static class ManagementMessageType
    {
        public const int RequestAllNotifications = ManagementMessageIds.SendAllNotificationsID;

        public const int RequestUsedSeatDataSet = ManagementMessageIds.GetUsedSeatDataSetID;
    }

    /// <summary>
    /// The hub's core requests; the log-in request is answered with the web service information.
    /// </summary>
    public static class CoreMessageType
    {
        public const int Login = ManagementMessageIds.WebServiceInformationID;
    }

    /// <summary>
    /// The hub's managers, by their agent id.
    /// </summary>
    public enum QuickLinkManagerTypes
    {
        Management = AgentIdentification.Management
    }

    /// <summary>
    /// Agents the studio needs on the hub, by their agent id.
    /// </summary>
    public enum TypeOfAgent
    {
        BackupRestoreAgent = AgentIdentification.BackupAndRestore
    }
}
