// Stands in for the missing part of DatabaseEventsUserControl: finding an event in the list and showing the selected event's items.
using System;
using DorsaVo.Common.Data;

namespace DorsaVo.Common.Ux
{
	public partial class DatabaseEventsUserControl<T, I>
	{
		/// <summary>
		/// Position of the event with the given ID in the events list, or -1 when it is not listed.
		/// </summary>
		private int GetEventListIndex(int eventDataID)
		{
			var events = databaseEventData.DatabaseEventCollection;
			for (int i = 0; i < events.Count; i++)
			{
				if (events[i].ID == eventDataID)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The grid shows the items of the event selected in the list; with no selection it shows
		/// none.
		/// </summary>
		private void eventsList_SelectedValueChanged(object sender, EventArgs e)
		{
			T selectedEvent = eventsList.SelectedItem as T;
			eventItemsGrid.DataSource = selectedEvent != null ? selectedEvent.EventItems : null;
		}
	}
}
