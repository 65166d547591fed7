/*
 * Holds the string topic names that QuickLink code passes to the event broker, so publishers and
 * subscribers share one constant instead of repeating literals. For example, the listener fires
 * RespondOnSeparateSocket when a response has to go out on another socket. The class derives from
 * EventTopicNames, so the base topics can also be reached through this type. Each value starts
 * with "QuickLink." and some add further dotted segments.
 */
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// Eliminates strings from the system.
	/// </summary>
  public class QuickLinkEventTopicNames : EventTopicNames
  {
    /// <summary>
    /// Topics are matched by their string value, so each value here must stay distinct from every
    /// other value here and in the base class. These are const fields, so C# copies the values into
    /// every assembly that uses them when that assembly is compiled, and a changed value only
    /// reaches other assemblies after they are rebuilt.
    /// </summary>
    public const string RefreshLicenseUx = "QuickLink.RefreshLicenseUx";
    public const string ReturnAllLicenseSeatsStateChange = "QuickLink.ReturnAllLicenseSeatsStateChange";
    /// <summary>
    /// The value reads "SetCanAttachToQuickLinkCentral", not the constant's name, so code that uses
    /// the literal instead of this constant must use that text.
    /// </summary>
    public const string CheckIfCanAttachToQuickLinkCentral = "QuickLink.SetCanAttachToQuickLinkCentral";
    public const string RefreshHubStatus = "QuickLink.RefreshHubStatus";
    public const string AddToMessageStore = "QuickLink.AddToMessageStore";
    public const string BroadcastMessageReceived = "QuickLink.BroadcastMessageReceived";
    public const string HubEventNotification = "QuickLink.HubEventNotification";
    /// <summary>
    /// Some topics add a middle segment such as "HubIsOffline" or "ManagementStudio", so a
    /// subscriber matching on a prefix has to allow for more than one dot.
    /// </summary>
    public const string HubIsOfflineTimerEnabled = "QuickLink.HubIsOffline.TimerEnabled";
    public const string HubNameChanged = "QuickLink.HubNameChanged";
    public const string JumpToFeature = "QuickLink.ManagementStudio.JumpToFeature";
    public const string LicenseFileChanged = "QuickLink.Licensing.FileChanged";
    public const string MessageCountChanged = "QuickLink.Messages.Count";
    public const string MessageReceived = "QuickLink.MessageReceived";
    public const string ReloadLicenseEvent = "QuickLink.License.ReloadEvent";
    public const string LicenseLoadedEvent = "QuickLink.License.LicenseLoadedEvent";
    public const string ReturnToStartPage = "QuickLink.ReturnToStartPage";
    public const string SendBroadcastMessage = "QuickLink.SendBroadcastMessage";
    public const string SendLicenseExpiringReminder = "QuickLink.SendLicenseExpiringReminder";
    public const string ShowQuickStartPanel = "QuickLink.ManagementStudio.ShowQuickStartPanel";
    public const string SimpleUxViewStateChange = "QuickLink.SimpleUxViewStateChange";
    public const string SyncLicenseValidationCodeEvent = "QuickLink.License.SyncLicenseValidationCode";
    public const string ClearCheckProductVersion = "QuickLink.Management.ClearCheckProductVersion";
    public const string PingResponseEvent = "QuickLink.Management.PingResponse";
    /// <summary>
    /// QuickLinkListener.SendResponse fires this topic with the response message as its argument
    /// when a message asks for a response on a separate socket, and it then returns without writing
    /// to the incoming socket.
    /// </summary>
    public const string RespondOnSeparateSocket = "QuickLink.Communications.RespondOnSeparateSocket";
    public const string ClearUnConnectedSeats = "QuickLink.Management.ClearUnConnectedSeats";
    public const string MessageStoreChange = "QuickLink.MessageStoreChange";
    public const string SaveSeatList = "QuickLink.SaveSeatList";
    public const string BootstrapFromUniLicense = "QuickLink.BootstrapFromUniLicense";
    public const string SendAllServerNotifications = "QuickLink.SendAllServerNotifications";
    public const string UpdateProductSettings = "QuickLink.UpdateProductSettings";
    public const string ForceClientClosed = "QuickLink.ForceClientClosed";
    public const string CheckForStartingScheduledBackups = "QuickLink.CheckForStartingScheduledBackups";
    public const string BackupOrRestoreEvent = "QuickLink.BackupOrRestoreEvent";
    public const string HubEventNotificationBackupRestoreProgress = "QuickLink.HubEventNotificationBackupRestoreProgress";
    public const string SendBackupOrRestoreBroadcastMessage = "QuickLink.SendBackupOrRestoreBroadcastMessage";
    public const string ClientSocketDone = "QuickLink.ClientSocketDone";
    public const string BackupRestoreDone = "QuickLink.BackupRestoreDone";
    public const string ShowWaitForm = "QuickLink.ShowWaitForm";
    public const string BackupLogAdded = "QuickLink.BackupLogAdded";
    public const string BackupLogDeleted = "QuickLink.BackupLogDeleted";
    public const string ResyncUniLicense = "QuickLink.ResyncUniLicense";
  }
}
