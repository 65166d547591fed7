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
		BackupAndRestoreProgress = 6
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
