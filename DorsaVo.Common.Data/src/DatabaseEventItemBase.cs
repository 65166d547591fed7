/*
 * Non-persistent XPO base for one log line of a database event: category, UTC time, level and
 * message. DatabaseEventManager reads the Size attributes on Category and Message by reflection
 * and truncates text to them, so changing these sizes changes how much text is kept. Level is
 * stored as its enum name in a 20-character column.
 */
using System;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Data
{
	[NonPersistent]
	public abstract class DatabaseEventItemBase : QPDataObject
	{
		public DatabaseEventItemBase(Session session) : base(session)
		{
		}

		[Size(128)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		public string Category
		{
			get { return category; }
			set { SetPropertyValue("Category", ref category, value); }
		}

		public DateTime? EventTimeUtc
		{
			get { return eventTimeUtc; }
			set { SetPropertyValue("EventTimeUtc", ref eventTimeUtc, value); }
		}

		[Size(20)]
		[ValueConverter(typeof (DatabaseEventItemLevelValueConverter))]
		public DatabaseEventItemLevel Level
		{
			get { return level; }
			set { SetPropertyValue("Level", ref level, value); }
		}

		[Size(1024)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		public string Message
		{
			get { return message; }
			set { SetPropertyValue("Message", ref message, value); }
		}

		private string category;
		private DateTime? eventTimeUtc;
		private DatabaseEventItemLevel level;
		private string message;
	}
}
