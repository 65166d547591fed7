namespace Brimeto.QuickLink.Core
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Tools;

	/// <summary>
	/// Used by First Look to report back what happened with the hub.  Used when trying to create a HubEventList
	/// </summary>
	/// <remarks>
	/// Make sure to update the help text on the registry entry for First Look to make it easy for user to know what valid values are.
	/// </remarks>
	public enum HubEvent
	{
		Invalid = 0,

		/// <summary>
		/// Hub has gone offline, will notify all of the agents too.
		/// </summary>
		HubOffLine = 1,

		/// <summary>
		/// Hub successfully calls Central and passes this along... any pings from workstations, invokes.
		/// </summary>
		HubOnLine = 2,

		/// <summary>
		/// The seats for the licensed product that the workstation is running under have changed; OR
		/// another product that shares the same core as the licensed product has license changes (i.e. borrowed seat added/removed).
		/// Typically on a LicenseChange, the user will get a new license or some product options have changed.
		/// </summary>
		LicenseChange,

		/// <summary>
		/// The use seats for a product has changed.
		/// </summary>
		/// <remarks>
		/// Note that you can only register for this event and not AgentChange.  The AgentChange occures while waiting
		/// to detemine if the use seat count has changed.
		/// </remarks>
		UseSeatsChange = 4,

		/// <summary>
		/// one or more agents changed they only occure while trying to determine if there is a real use seat count change.
		/// this is NOT a seat count change it is only a probe from the workstation agent.
		/// because our product group wanted to show what other folks were up to
		/// </summary>
		AgentsChange = 5,

		/// <summary>
		/// Occurs when a manual backup agent event has occurred. 
		/// </summary>
		BackupAndRestoreProgress = 6,

		/// <summary>
		/// Locks the license to this hub
		/// </summary>
		LicenseLockChange = 7,

		/// <summary>
		/// The hub is starting; it may come up at a new address.
		/// </summary>
		Starting,

		/// <summary>
		/// The license state of the hub changed.
		/// </summary>
		LicenseStateChanged,

		/// <summary>
		/// A locked license was detected on the hub.
		/// </summary>
		LockedLicenseDetected,

		/// <summary>
		/// A client connected to the hub.
		/// </summary>
		ClientAdded,

		/// <summary>
		/// A user was added on the hub.
		/// </summary>
		UserAdded,

		/// <summary>
		/// The user data (employees, roles) on the hub changed.
		/// </summary>
		UserDataChanged,

		/// <summary>
		/// Information from the hub that is not about the hub itself (e.g. backup and restore progress).
		/// </summary>
		OffHubInformationNotification,

		/// <summary>
		/// The seats of a product were updated.
		/// </summary>
		ProductSeatsUpdated,

		/// <summary>
		/// The update expiration of a product changed.
		/// </summary>
		ProductUpdateExpirationChanged,

		/// <summary>
		/// The product groups were updated.
		/// </summary>
		ProductGroupsUpdated,

		/// <summary>
		/// The information of a product changed.
		/// </summary>
		ProductInformationChanged,

		/// <summary>
		/// The prepaid features were enabled.
		/// </summary>
		EnablePrepaidFeatures,

		/// <summary>
		/// The prepaid features were disabled.
		/// </summary>
		DisablePrepaidFeatures,

		/// <summary>
		/// The license screens must be refreshed.
		/// </summary>
		ForceRefreshLicenseUi,

		/// <summary>
		/// The hub has started (same as HubOnLine).
		/// </summary>
		Started = HubOnLine,

		/// <summary>
		/// The hub has gone offline (same as HubOffLine).
		/// </summary>
		Offline = HubOffLine,

		/// <summary>
		/// The license changed (same as LicenseChange).
		/// </summary>
		LicenseChanged = LicenseChange
	}

	public static class HubEventHelper
	{
		/// <summary>
		/// Only UseSeatsChange, AgentsChange and BackupAndRestoreProgress can be registered for;
		/// the rest are sent without registration.
		/// </summary>
		public static bool IsRegistered(HubEvent hubEvent)
		{
			bool isRegistered;

			switch (hubEvent)
			{
				case HubEvent.Invalid:
					isRegistered = false;
					break;

				case HubEvent.HubOffLine:
					isRegistered = false;
					break;

				case HubEvent.HubOnLine:
					isRegistered = false;
					break;

				case HubEvent.LicenseChange:
					isRegistered = false;
					break;

				case HubEvent.UseSeatsChange:
					isRegistered = true;
					break;

				case HubEvent.AgentsChange:
					isRegistered = true;
					break;

				case HubEvent.BackupAndRestoreProgress:
					isRegistered = true;
					break;

				case HubEvent.LicenseLockChange:
				case HubEvent.Starting:
				case HubEvent.LicenseStateChanged:
				case HubEvent.LockedLicenseDetected:
				case HubEvent.ClientAdded:
				case HubEvent.UserAdded:
				case HubEvent.UserDataChanged:
				case HubEvent.OffHubInformationNotification:
				case HubEvent.ProductSeatsUpdated:
				case HubEvent.ProductUpdateExpirationChanged:
				case HubEvent.ProductGroupsUpdated:
				case HubEvent.ProductInformationChanged:
				case HubEvent.EnablePrepaidFeatures:
				case HubEvent.DisablePrepaidFeatures:
				case HubEvent.ForceRefreshLicenseUi:
					isRegistered = false;
					break;

				// Reached only by a value added to HubEvent but not handled here; it is logged as
				// fatal and treated as unregistered.
				default:
					isRegistered = false;
					EventBroker.Log(string.Format("Implement {0}", hubEvent), LoggerLevel.Fatal);
					break;
			}

			return isRegistered;
		}

		/// <summary>
		/// A friendly diplay name for the sent in HubEvent.
		/// </summary>
		/// <param name="hubEvent">The HubEvent value to find a display name for.</param>
		/// <returns>The display string for the hub event.</returns>
		public static string DisplayName(HubEvent hubEvent)
		{
			string displayName;

			switch (hubEvent)
			{
				case HubEvent.Invalid:
					displayName = "Invalid";
					break;

				case HubEvent.HubOffLine:
					displayName = "Hub OffLine";
					break;

				case HubEvent.HubOnLine:
					displayName = "Hub OnLine";
					break;

				case HubEvent.LicenseChange:
					displayName = "License Change";
					break;

				case HubEvent.UseSeatsChange:
					displayName = "Use Seats Change";
					break;

				case HubEvent.AgentsChange:
					displayName = "Agents Change";
					break;

				case HubEvent.BackupAndRestoreProgress:
					displayName = "Backup and Restore Progress";
					break;

				case HubEvent.LicenseLockChange:
					displayName = "License Lock Change";
					break;

				case HubEvent.Starting:
					displayName = "Hub Starting";
					break;

				case HubEvent.LicenseStateChanged:
					displayName = "License State Changed";
					break;

				case HubEvent.LockedLicenseDetected:
					displayName = "Locked License Detected";
					break;

				case HubEvent.ClientAdded:
					displayName = "Client Added";
					break;

				case HubEvent.UserAdded:
					displayName = "User Added";
					break;

				case HubEvent.UserDataChanged:
					displayName = "User Data Changed";
					break;

				case HubEvent.OffHubInformationNotification:
					displayName = "Off Hub Information Notification";
					break;

				case HubEvent.ProductSeatsUpdated:
					displayName = "Product Seats Updated";
					break;

				case HubEvent.ProductUpdateExpirationChanged:
					displayName = "Product Update Expiration Changed";
					break;

				case HubEvent.ProductGroupsUpdated:
					displayName = "Product Groups Updated";
					break;

				case HubEvent.ProductInformationChanged:
					displayName = "Product Information Changed";
					break;

				case HubEvent.EnablePrepaidFeatures:
					displayName = "Enable Prepaid Features";
					break;

				case HubEvent.DisablePrepaidFeatures:
					displayName = "Disable Prepaid Features";
					break;

				case HubEvent.ForceRefreshLicenseUi:
					displayName = "Force Refresh License Ui";
					break;

				// A new HubEvent value without a case shows as NotImplemented and logs a fatal
				// message.
				default:
					displayName = "NotImplemented";
					EventBroker.Log(string.Format("Implement {0}", hubEvent), LoggerLevel.Fatal);
					break;
			}

			return displayName;
		}
	}

	/// <summary>
	/// Contains a HubEvent and a product.  Do not confuse this class with the HubEvent list which
	/// asks for a list of events from First Look.  This is used when the events are sent back to 
	/// the agents.
	/// </summary>
	/// <remarks>
	/// We don't use HubEventList because it does not contain a product and at the time this is
	/// safer to make a new items instead of changing the items we have.
	/// </remarks>
	public class HubEventInfo : IHubEvent
	{
		public HubEventInfo(Product product, HubEvent hubEvent)
			: this(product, hubEvent, string.Empty)
		{
		}

		public HubEventInfo(Product product, HubEvent hubEvent, string notes)
		{
			this.Notes = notes;
			this.Product = product;
			this.HubEvent = hubEvent;
		}

		/// <summary>
		/// The product for the HubEvent. 
		/// </summary>
		public Product Product { get; set; }

		/// <summary>
		/// The event.
		/// </summary>
		public HubEvent HubEvent { get; set; }

		/// <summary>
		/// Any notes that the agent wants returned in the list.  This has no business logic meaning and is just returned.
		/// </summary>
		public string Notes { get; set; }
	}
}
