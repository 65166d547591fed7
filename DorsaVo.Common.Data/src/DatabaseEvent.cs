using System;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Types of DatabaseEvent
	/// </summary>
	public enum DatabaseEventType
	{
		/// <summary>
		/// Database conversion to or from the Access format.
		/// </summary>
		AccessConversion,
		/// <summary>
		/// Master data refresh.
		/// </summary>
		RefreshMaster,
		/// <summary>
		/// Database update because a different program version opened the database.
		/// </summary>
		Update,
		/// <summary>
		/// Units conversion.
		/// </summary>
		UnitsConversion,
		/// <summary>
		/// Merge two projects.
		/// </summary>
		Merge,
	}

	/// <summary>
	/// Interface which describes a DatabaseEvent which can be logged in the 
	/// database for later review.
	/// </summary>
	public interface IDatabaseEvent
	{
		#region Suggested Properties Implementation
		/// <summary>
		/// Database-assigned numeric key of the event record.
		/// </summary>
		int ID { get; set; }

		/// <summary>
		/// Stable identifier that an event manager can turn back into the numeric ID.
		/// </summary>
		Guid UniqueID { get; set; }

		/// <summary>
		/// Nullable, so an event with no recorded start or end time can be represented.
		/// </summary>
		DateTime? BeginTime { get; set; }

		string BeginVersion { get; set; }

		string Description { get; set; }

		/// <summary>
		/// Read-only; derived from the begin and end times rather than stored.
		/// </summary>
		TimeSpan ElapsedTime { get; }

		DateTime? EndTime { get; set; }

		/// <summary>
		/// Program version at the end of the event, which may differ from BeginVersion after an
		/// update.
		/// </summary>
		string EndVersion { get; set; }

		string UserName { get; set; }

		string ComputerUser { get; set; }

		/// <summary>
		/// A type of database event
		/// </summary>
		DatabaseEventType EventType { get; set; }

		/// <summary>
		/// A list of items which are used to log events which occur during the database event
		/// </summary>
		XPCollection EventItems { get; }
		#endregion

		string ToString();

		string DisplayEventType { get; }

		string DisplayTimes { get; }

		string DisplayVersions { get; }

		ILocalization Localization { get; }

		void Save();
	}
}
