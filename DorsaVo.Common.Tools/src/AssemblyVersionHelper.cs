/*
 * Converts between a moment in time and a pair of build and revision numbers: the build counts
 * whole days since a fixed starting date, and the revision is the seconds since midnight halved.
 * The Automatic methods produce the pair for a moment. The GetDate methods turn a build, a
 * revision, a "build.revision" string or a four-part version back into a date and time.
 */
using System;

namespace DorsaVo.Common.Tools
{
    public static class AssemblyVersionHelper
    {
        public static int AutomaticBuildNumber()
        {
            return AutomaticBuildNumber(DateTime.Today);
        }
        public static int AutomaticBuildNumber(DateTime date)
        {
            // The time of day is dropped before subtracting, so every moment of one day gives the
            // same build; a date ten days after the starting date gives 10, and an earlier date
            // throws.
            TimeSpan span = new DateTime(date.Year, date.Month, date.Day) - GetStartingDate();
            if (span.Days < 0)
            {
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(@"This date cannot be used to calculate the applications build value since it is before the starting date of the application build values " + GetStartingDate().ToString());
                throw ex;
            }
            return Convert.ToInt32(span.Days);
        }

        public static int AutomaticRevisionNumber()
        {
            return AutomaticRevisionNumber(DateTime.Now);
        }
        public static int AutomaticRevisionNumber(DateTime time)
        {
            // Whole seconds since midnight, halved and truncated: 13:00:00 is 46800 seconds and
            // gives 23400, and results run from 0 to 43199.
            return Convert.ToInt32(System.Math.Truncate(time.TimeOfDay.TotalSeconds / 2));
        }

        public static DateTime GetDateFromBuildNumber(int build)
        {
            return GetStartingDate().AddDays((double)build);
        }
        /// <summary>
        /// Accepts '.' or ',' as separator, as in "10.23400"; any other part count throws
        /// ArgumentException, and a non-numeric part throws from Convert.ToInt32.
        /// </summary>
        public static DateTime GetDateTimeFromBuildRevisionNumbers(string buildDotRevision)
        {
            string[] split = buildDotRevision.Split(new char[] { '.', ',' });
            if (split.Length != 2)
            {
                throw new System.ArgumentException(@"Invalid string was passed to the version to datetime function.");
            }

            return GetDateTimeFromBuildRevisionNumbers(Convert.ToInt32(split[0]), Convert.ToInt32(split[1]));
        }
        /// <summary>
        /// With build 10 and revision 23400 the result is the starting date plus 10 days, at
        /// 13:00:00.
        /// </summary>
        public static DateTime GetDateTimeFromBuildRevisionNumbers(int build, int revision)
        {
            if (build < 0)
            {
                throw new ArgumentOutOfRangeException(@"Build must be a positive number.");
            }
            if (revision < 0)
            {
                throw new ArgumentOutOfRangeException(@"Revision must be a positive number.");
            }
            DateTime time = GetTimeFromRevisionNumber(revision);

            // Only the hour, minute and second of the revision are used, so a revision of 43200 or
            // more wraps past midnight back onto the same day.
            return GetDateFromBuildNumber(build) + new TimeSpan( time.Hour, time.Minute, time.Second);
        }
        /// <summary>
        /// Expects four parts such as "1.0.10.23400" and uses only the third and fourth as build
        /// and revision.
        /// </summary>
        public static DateTime GetDateTimeFromFullVersion(string fullVersion)
        {
            string[] split = fullVersion.Split(new char[] { '.', ',' });
            if (split.Length != 4)
            {
                throw new System.ArgumentException(@"Invalid string was passed to the version to datetime function.");
            }

            return GetDateTimeFromBuildRevisionNumbers(Convert.ToInt32(split[2]), Convert.ToInt32(split[3]));
        }
        public static DateTime GetTimeFromRevisionNumber(int revision)
        {
            // Year 2 only carries the time; doubling the revision restores the seconds since
            // midnight.
            return new DateTime(2, 1, 1).AddSeconds((double)(revision * 2));
        }

        #region Utilities
        static DateTime GetStartingDate()
        {
            return new DateTime(2000, 1, 1, 0, 0, 0, 0);
        }

        #endregion Utilities

    }
}
