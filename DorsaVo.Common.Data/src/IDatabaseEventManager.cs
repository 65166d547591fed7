using System;

namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Signature matching AddEventItem on the manager, so a schema update can log items without
	/// holding the manager itself.
	/// </summary>
	public delegate void AddEventItemDelegate(string category, DatabaseEventItemLevel level, string message);


	/// <summary>
	/// Tracks one current DatabaseEvent at a time; disposable so the owner can release it when
	/// logging is finished.
	/// </summary>
	public interface IDatabaseEventManager : IDisposable
	{
		/// <summary>
		/// The event that AddEventItem and EndEvent act on.
		/// </summary>
		IDatabaseEvent DatabaseEvent { get; set; }

		/// <summary>
		/// Gets or sets the ID of the current database event.
		/// </summary>
		int ID { get; set; }

		/// <summary>
		/// Add a new DatabaseEventItem to the current DatabaseEvent with the current time.
		/// </summary>
		/// <param name="category">Category of event.</param>
		/// <param name="level">Importance level.</param>
		/// <param name="message">Message.</param>
		/// <returns>True or False indicating success.</returns>
		bool AddEventItem(string category, DatabaseEventItemLevel level, string message);

		/// <summary>
		/// Add a new DatabaseEventItem to the current DatabaseEvent with the specified time.
		/// </summary>
		/// <param name="category">Category of event.</param>
		/// <param name="level">Importance level.</param>
		/// <param name="message">Message.</param>
		/// <param name="dateTimeUtc">The time of the event.</param>
		/// <returns>True or False indicating success.</returns>
		bool AddEventItem(string category, DatabaseEventItemLevel level, string message, DateTime dateTimeUtc);

		/// <summary>
		/// Begin a new DatabaseEvent
		/// </summary>
		/// <param name="eventType">Type of event to register.</param>
		/// <returns>True or False indicating success.</returns>
		bool BeginEvent(DatabaseEventType eventType);

		/// <summary>
		/// Begin a new DatabaseEvent
		/// </summary>
		/// <param name="eventType">Type of event to register.</param>
		/// <param name="description">Description of the event.</param>
		/// <returns>True or False indicating success.</returns>
		bool BeginEvent(DatabaseEventType eventType, string description);

		/// <summary>
		/// End a previous DatabaseEvent
		/// </summary>
		/// <returns>True or False indicating success.</returns>
		bool EndEvent();

		/// <summary>
		/// Indicates if an event is currently in progress.
		/// </summary>
		/// <returns>True if an event is current in progress, or False if not.</returns>
		bool EventInProgress();

		/// <summary>
		/// Looks up the numeric ID stored for the event with this unique identifier.
		/// </summary>
		int GetIdFromUniqueID(Guid uniqueID);
	}
}
