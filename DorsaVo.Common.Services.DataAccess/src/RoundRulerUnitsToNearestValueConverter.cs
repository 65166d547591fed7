/*
 * Stores RoundRulerUnitsToNearest values as their enum names in a string column and turns them
 * back into the enum on load. Any stored value it cannot parse is logged and replaced with the
 * default.
 */
using DevExpress.Xpo.Metadata;
using DorsaVo.Common.Interface;


namespace DorsaVo.Common.Services
{
	public class RoundRulerUnitsToNearestValueConverter : ValueConverter
	{
		public RoundRulerUnitsToNearestValueConverter() : base()
		{
		}

		public override object ConvertFromStorageType(object value)
		{
			try
			{
				// The parse ignores case, so a stored name in any casing loads. A null value
				// throws on ToString and takes the same fallback path.
				return System.Enum.Parse(typeof(RoundRulerUnitsToNearest), value.ToString(), true);
			}
			catch
			{
				string loggedValue = (value == null) ? "NULL" : value.ToString();

				EventBroker.Log(string.Format("Rounding exception {0}:  Error parsing enum,  using default value of {1} instead", loggedValue, RoundRulerUnitsToNearestHelper.DefaultValue) , LoggerLevel.General);

				return RoundRulerUnitsToNearestHelper.DefaultValue;
			}

		}

		public override object ConvertToStorageType(object value)
		{
			return value.ToString();
		}


		public override System.Type StorageType
		{
			get
			{
				return typeof(string);
			}
		}

	}
}
