namespace Brimeto.QuickLink.Core
{
	using System;
	using System.Linq;
	using System.Text;
	using Newtonsoft.Json;
	using DorsaVo.Common.Tools;

	/// <summary>
	/// Controls what the HubEvent messages for First Look.
	/// </summary>
	public class HubEventList : EnumList<HubEvent>
	{
		/// <summary>
		/// Values are joined with this character in files and JSON; e.g. UseSeatsChange and
		/// AgentsChange give "UseSeatsChange;AgentsChange".
		/// </summary>
		private const char separator = ';';

		public HubEventList()
		{
		}

		/// <summary>
		/// Return a string representation of the hub event list.  When written out to a text file
		/// it will be seperate text values seperated by a semi-colon.
		/// </summary>
		/// <returns>A value containing the string string representation of the list.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var item in this)
			{
				if (sb.Length > 0)
				{
					sb.Append(separator);
				}

				// Appends the enum name, not its number, so LoadFromString can parse it back.
				sb.Append(item);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Take a serialized string and use this to load it.
		/// </summary>
		/// <param name="values">The values from the file and based on the calling process.</param>
		public void LoadFromString(string values)
		{
			// Unknown or blank tokens are skipped rather than failing, and entries are added to
			// whatever the list already holds. A null input throws.
			string[] items = values.Split(new char[] { separator });
			foreach (var item in items)
			{
				HubEvent hubEvent;
				if (EnumHelper.TryParse<HubEvent>(item.Trim(), out hubEvent))
				{
					this.Add(hubEvent);
				}
			}
		}
	}

	/// <summary>
	/// Serializes a HubEventList as one semicolon-separated JSON string instead of an array.
	/// </summary>
	public class HubEventListTypeConverter : JsonConverter
	{
		public HubEventListTypeConverter()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			if (objectType == typeof(HubEventList))
			{
				return true;
			}

			return false;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Expects a JSON string token; any other token type fails the cast.
			string value = (string)reader.Value;
			HubEventList newHubEvent = new HubEventList();
			newHubEvent.LoadFromString(value);
			return newHubEvent;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// An HubEventList is just a wrapper around a list so we need to account for this.
			HubEventList hubEventList = value as HubEventList;
			writer.WriteValue(hubEventList.ToString());
		}
	}
}
