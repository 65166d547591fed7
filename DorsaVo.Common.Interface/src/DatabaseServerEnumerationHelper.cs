/*
 * Builds lists of database server choices for display. Each item pairs an enum value with a
 * readable name. PopulateList fills a caller's list either from every distinct usable enum value
 * or from an explicit set. GetIndexForEnumeration finds where a value sits in such a list, and
 * PopulateList also uses it to skip repeated values. Zero and NoLongerUsed are treated as unusable
 * and never added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Pairs a server value with its display text. ToString returns that text, so the item prints
    /// as its name.
    /// </summary>
    public class DatabaseServerEnumerationItem
    {
        public DatabaseServerEnumerationItem(DatabaseServerEnumeration value, string name)
        {
            Value = value;
            Name = name;
        }

        #region - Properties -
        public string Name
        {
            get;
            set;
        }

        public DatabaseServerEnumeration Value
        {
            get;
            set;
        }
        #endregion
        public override string ToString()
        {
            return Name;
        }
    }

    public static class DatabaseServerEnumerationHelper
    {
        public const DatabaseServerEnumeration FirstDatabaseServerEnum = DatabaseServerEnumeration.MSSQL;

        public static string DisplayName(DatabaseServerEnumeration databaseServerEnumeration)
        {
            switch (databaseServerEnumeration)
            {
                case DatabaseServerEnumeration.MSSQL:
                    return "MS SQL Server";

                case DatabaseServerEnumeration.SybaseASA:
                    return "Sybase SQL Anywhere";

                case DatabaseServerEnumeration.SQLite:
                    return "SQLite";
            }
            // Values without a display text fall back to the enum name.
            return databaseServerEnumeration.ToString();
        }

        /// <summary>
        /// Linear scan that stops at the first match and returns -1 when the value is absent or the
        /// list is empty. Example: for [MSSQL, SQLite], searching SQLite returns 1.
        /// </summary>
        public static int GetIndexForEnumeration(DatabaseServerEnumeration enumeration, List<DatabaseServerEnumerationItem> aList)
        {
            int index = -1;

            for (int i = 0; (i < aList.Count) && (index < 0); ++i)
            {
                if (aList[i].Value == enumeration)
                {
                    index = i;
                }
            }

            return index;
        }

        public static void PopulateList(List<DatabaseServerEnumerationItem> aList, params DatabaseServerEnumeration[] databases)
        {
            // The list is cleared first, so earlier contents are lost even if nothing valid gets
            // added.
            aList.Clear();

            if (databases.Length == 0)
            {
                foreach (DatabaseServerEnumeration i in Enum.GetValues(typeof(DatabaseServerEnumeration)))
                {
                    // Other names of one server give the same value more than once.
                    if (!IsValidDatabaseServerEnumeration(i) || GetIndexForEnumeration(i, aList) >= 0)
                    {
                        continue;
                    }

                    aList.Add(new DatabaseServerEnumerationItem(i, DisplayName(i)));
                }
            }
            else
            {
                // An explicit set is added in argument order with no duplicate check, so a value
                // passed twice appears twice.
                foreach (DatabaseServerEnumeration i in databases)
                {
                    if (!IsValidDatabaseServerEnumeration(i))
                    {
                        continue;
                    }

                    aList.Add(new DatabaseServerEnumerationItem(i, DisplayName(i)));
                }
            }
        }

        private static bool IsValidDatabaseServerEnumeration(DatabaseServerEnumeration item)
        {
            // Zero is rejected before the switch, whatever names share that value.
            if (item == 0)
            {
                return false;
            }

            switch (item)
            {
                default:
                    return true;

                case DatabaseServerEnumeration.NoLongerUsed:
                    return false;
            }
        }
    }
}
