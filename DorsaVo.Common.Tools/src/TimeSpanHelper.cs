/*
 * Converts a millisecond count into a TimeSpan and renders a TimeSpan as localized text such as
 * "<n> <unit>, <n> <unit>". Unit words come from ILocalization with singular and plural keys. Once
 * a unit is written, smaller units follow even when zero, until the rest of the span is zero.
 */
using System;
using System.Text;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools.Extensions;

namespace DorsaVo.Common.Tools
{
	public static class TimeSpanHelper
	{
		/// <summary>
		/// Splits off whole units from largest to smallest. Example: 90061001 gives 1 day,
		/// remainder 3661001; then 1 hour, remainder 61001; then 1 minute, remainder 1001; then 1
		/// second and 1 ms. A day count beyond the Int32 range makes Convert.ToInt32 throw
		/// OverflowException.
		/// </summary>
		public static TimeSpan FromMilliseconds(long milliseconds)
		{
			int days = Convert.ToInt32(milliseconds / 86400000);
			if (days > 0)
			{
				milliseconds = milliseconds % (days * 86400000L);
			}

			int hours = Convert.ToInt32(milliseconds / 3600000);
			if (hours > 0)
			{
				milliseconds = milliseconds % (hours * 3600000L);
			}

			int minutes = Convert.ToInt32(milliseconds / 60000);
			if (minutes > 0)
			{
				milliseconds = milliseconds % (minutes * 60000L);
			}

			int seconds = Convert.ToInt32(milliseconds / 1000);
			if (seconds > 0)
			{
				milliseconds = milliseconds % (seconds * 1000L);
			}

			TimeSpan result = new TimeSpan(days, hours, minutes, seconds, Convert.ToInt32(milliseconds));
			return result;
		}

		public static string TimeSpanDisplay(TimeSpan timeSpan, ILocalization localization)
		{
			return TimeSpanDisplay(timeSpan, true, localization);
		}

		/// <summary>
		/// Example: 1 hour, 0 minutes and 30 seconds with showSeconds false gives "1 &lt;hour&gt;,
		/// 0 &lt;minutes&gt;". The minutes section is written because text already exists, and the
		/// seconds section is skipped.
		/// </summary>
		public static string TimeSpanDisplay(TimeSpan timeSpan, bool showSeconds, ILocalization localization)
		{
			StringBuilder timeSpanDisplay = new StringBuilder();

			if (timeSpan.Days >= 1)
			{
				TimeSpanDisplaySection(timeSpan.Days, localization, timeSpanDisplay, "TimeSpanDisplay_Day", "TimeSpanDisplay_Days");

				// Nothing more, so return it.
				if (timeSpan.Hours == 0 && timeSpan.Minutes == 0 && timeSpan.Seconds == 0 && timeSpan.Milliseconds == 0)
				{
					return timeSpanDisplay.ToString();
				}
			}

			if (timeSpanDisplay.Length > 0 || timeSpan.Hours >= 1)
			{
				TimeSpanDisplaySection(timeSpan.Hours, localization, timeSpanDisplay, "TimeSpanDisplay_Hour", "TimeSpanDisplay_Hours");
				if (timeSpan.Minutes == 0 && timeSpan.Seconds == 0 && timeSpan.Milliseconds == 0)
				{
					return timeSpanDisplay.ToString();
				}
			}

			if (timeSpanDisplay.Length > 0 || timeSpan.Minutes >= 1)
			{
				TimeSpanDisplaySection(timeSpan.Minutes, localization, timeSpanDisplay, "TimeSpanDisplay_Minute", "TimeSpanDisplay_Minutes");
				if (timeSpan.Seconds == 0 && timeSpan.Milliseconds == 0)
				{
					return timeSpanDisplay.ToString();
				}
			}

			if (showSeconds && (timeSpanDisplay.Length > 0 || timeSpan.Seconds > 0 || timeSpan.Milliseconds > 0))
			{
				// Seconds include the fraction, e.g. 2.5. Only exactly 1.0 takes the singular
				// unit.
				var seconds = GetSeconds(timeSpan);
				string unit = seconds == 1 ? localization.Get<string>("TimeSpanDisplay_Second", typeof(TimeSpanHelper)) : localization.Get<string>("TimeSpanDisplay_Seconds", typeof(TimeSpanHelper));
				timeSpanDisplay.AppendWithDelimiter(", ", String.Format("{0} {1}", seconds, unit));
			}

			if (timeSpanDisplay.Length == 0)
			{
				// This text is not localized. With showSeconds false it is returned for any span
				// under one minute.
				return showSeconds ? "Less than a millisecond" : "Less than a minute";
			}

			return timeSpanDisplay.ToString();
		}

		private static void TimeSpanDisplaySection(int count, ILocalization localization, StringBuilder display, string singleUnit, string multiUnit)
		{
			string unit;
			if (count == 1)
			{
				unit = localization.Get<string>(singleUnit, typeof(TimeSpanHelper));
			}
			else
			{
				unit = localization.Get<string>(multiUnit, typeof(TimeSpanHelper));
			}

			display.AppendWithDelimiter(", ", String.Format("{0} {1}", count, unit));
		}

		/// <summary>
		/// Combines the seconds and milliseconds components, e.g. 2 s and 500 ms give 2.5.
		/// </summary>
		private static double GetSeconds(TimeSpan timeSpan)
		{
			double result = timeSpan.Seconds + (timeSpan.Milliseconds / 1000.0);
			return result;
		}
	}
}
