/*
 * Static helpers that build a slash-joined display name for a seat and copy seat fields into an
 * ISeatInformation target, either from another instance or from a DataRow whose missing columns
 * become defaults.
 */
using System.Data;
using System.Linq;

namespace Brimeto.QuickLink.Core
{
    public static class SeatInformationHelper
    {
        /// <summary>
        /// Joins domain, computer and login with slashes, then trims and strips leading and
        /// trailing slashes one at a time; with an empty domain, computer PC and login bob,
        /// "/PC/bob" becomes "PC/bob", while an empty middle part still leaves a double slash
        /// inside.
        /// </summary>
        public static string GetSimpleName(ISeatInformation seatInformation)
        {
            var name = string.Format(
                @"{0}/" + @"{1}" + @"/{2}",
                seatInformation.DomainName, seatInformation.ComputerName, seatInformation.WindowsLoginName).Trim();

            var i = name.StartsWith(@"/") ? 1 : 0;
            while (i == 1) { name = name.Remove(0, 1).Trim(); i = name.StartsWith(@"/") ? 1 : 0; }
            while (name.EndsWith(@"/"))
            {
                name = name.Remove(name.Length - 1, 1).Trim();
            }
            return name;
        }

        public static void Clone(ISeatInformation cloneTo, ISeatInformation cloneFrom)
        {
            cloneTo.ProductVersion = cloneFrom.ProductVersion;
            cloneTo.ProductLoginName = cloneFrom.ProductLoginName;
            cloneTo.AccessType = cloneFrom.AccessType;
            cloneTo.SeatType = cloneFrom.SeatType;

            cloneTo.ComputerName = cloneFrom.ComputerName;
            cloneTo.DomainName = cloneFrom.DomainName;
            cloneTo.WindowsLoginName = cloneFrom.WindowsLoginName;
        }

        /// <summary>
        /// Reads only five string columns, so AccessType and SeatType on the target keep whatever
        /// values they already had.
        /// </summary>
        public static void Clone(ISeatInformation cloneTo, DataRow dataRow)
        {
            cloneTo.ProductVersion = CloneDataRowField<string>(dataRow, "ProductVersion");
            cloneTo.ProductLoginName = CloneDataRowField<string>(dataRow, "ProductLoginName");

            cloneTo.ComputerName = CloneDataRowField<string>(dataRow, "ComputerName");
            cloneTo.DomainName = CloneDataRowField<string>(dataRow, "DomainName");
            cloneTo.WindowsLoginName = CloneDataRowField<string>(dataRow, "WindowsLoginName");
        }

        /// <summary>
        /// Returns default(T), which is null for strings, when the row's table lacks the column, so
        /// rows from tables without every column still load.
        /// </summary>
        private static T CloneDataRowField<T>(DataRow dataRow, string rowName)
        {
            if (dataRow.Table.Columns.Contains(rowName))
            {
                return dataRow.Field<T>(rowName);
            }

            return default(T);
        }
    }
}
