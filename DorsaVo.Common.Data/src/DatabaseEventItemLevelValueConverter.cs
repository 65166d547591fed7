/*
 * Stores DatabaseEventItemLevel as its name string and parses it back ignoring case. A stored name
 * that matches no member makes Enum.Parse throw.
 */
using System;
using DevExpress.Xpo.Metadata;

namespace DorsaVo.Common.Data
{
	public class DatabaseEventItemLevelValueConverter : ValueConverter
	{
		public DatabaseEventItemLevelValueConverter()
		{
		}

		public override Type StorageType
		{
			get { return typeof (string); }
		}

		public override object ConvertFromStorageType(object value)
		{
			return Enum.Parse(typeof (DatabaseEventItemLevel), value.ToString(), true);
		}

		public override object ConvertToStorageType(object value)
		{
			return value.ToString();
		}
	}
}
