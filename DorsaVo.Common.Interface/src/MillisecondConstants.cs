/*
 * Millisecond counts, as longs, for one second, minute, hour and day.
 */
namespace DorsaVo.Common.Interface
{
	public class MillisecondConstants
	{
		public const long OneSecond = 1000;
		public const long OneMinute = 60000;
		public const long OneHour = 3600000;
		public const long OneDay = 86400000;
	}
}
