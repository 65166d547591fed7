using System;
using System.Globalization;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Formats and converts dates and times.
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// The round-trip ISO 8601 form, e.g. "2024-05-01T13:45:30.0000000Z" for a UTC time.
        /// </summary>
        public static string ToIso8601(this DateTime dateTime)
        {
            return dateTime.ToString("o", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ISO 8601 without the characters a file name cannot hold, e.g. "2024-05-01T13-45-30.000".
        /// </summary>
        public static string ToIso8601PathSafe(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd'T'HH-mm-ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The time in local time, as the current culture shows it; empty for null. A time of
        /// unspecified kind is taken as UTC.
        /// </summary>
        public static string DisplayStringLocal(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
            {
                return string.Empty;
            }

            return dateTime.Value.ToLocalTime().ToString(CultureInfo.CurrentCulture);
        }

        public static string GetLocalTimeZoneId()
        {
            return TimeZoneInfo.Local.Id;
        }

        public static string GetLocalTimeZoneName()
        {
            return TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now) ? TimeZoneInfo.Local.DaylightName : TimeZoneInfo.Local.StandardName;
        }

        /// <summary>
        /// The time of day of localTime, taken today in local time, as UTC.
        /// </summary>
        public static DateTime GetUtcTimeNowFromLocalTime(DateTime localTime)
        {
            DateTime local = DateTime.SpecifyKind(DateTime.Today.Add(localTime.TimeOfDay), DateTimeKind.Local);
            return local.ToUniversalTime();
        }

        /// <summary>
        /// The time of day of utcTime, taken today in UTC, as local time.
        /// </summary>
        public static DateTime GetLocalTimeNowFromUtcTime(DateTime utcTime)
        {
            DateTime utc = DateTime.SpecifyKind(DateTime.UtcNow.Date.Add(utcTime.TimeOfDay), DateTimeKind.Utc);
            return utc.ToLocalTime();
        }

        /// <summary>
        /// A sortable prefix for file names, e.g. "2024-05-01 13.45.30"; with milliseconds
        /// "2024-05-01 13.45.30.123".
        /// </summary>
        public static string DateTimeAsFilePrefix(DateTime dateTime, bool includeMilliseconds)
        {
            string format = includeMilliseconds ? "yyyy-MM-dd HH.mm.ss.fff" : "yyyy-MM-dd HH.mm.ss";
            return dateTime.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
