/*
 * Compares versions given as dotted strings or System.Version objects, and reads assembly
 * versions. The Version overload orders nulls first and pads undefined components to 0 through
 * NewFullVersion. It then defers to the string overload, which logs each result through
 * EventBroker at trace level.
 */
using System;
using System.Reflection;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    public static class VersionHelper
    {
        /// <summary>
        /// Compares part counts before values, so "1.2.3" vs "2.0" returns 1 without looking at the
        /// numbers. With equal counts it returns the difference of the first unequal parts, e.g.
        /// "1.10" vs "1.9" gives 10 - 9 = 1, so callers should test only the sign. A part that is
        /// not an integer, including the empty one in "1..2", makes Convert.ToInt32 throw.
        /// </summary>
        public static int Compare(string versionA, string versionB)
        {
            var versionAParts = versionA.Split('.');
            var versionBParts = versionB.Split('.');
            int result = versionAParts.Length - versionBParts.Length;
            if (result == 0)
            {
                var i = 0;
                foreach (var part in versionAParts)
                {
                    var otherPart = versionBParts[i];
                    result = Convert.ToInt32(part) - Convert.ToInt32(otherPart);
                    i++;
                    if (result != 0)
                    {
                        break;
                    }
                }
            }

            EventBroker.Log(String.Format("{0}.Compare: {1} vs {2} = {3}", typeof(VersionHelper).Name, versionA, versionB, result), LoggerLevel.Trace);
            return result;
        }

        public static int Compare(Version versionA, Version versionB)
        {
            if (versionA == null && versionB != null)
            {
                return -1;
            }

            if (versionA != null && versionB == null)
            {
                return 1;
            }

            if (versionA == null && versionB == null)
            {
                return 0;
            }

            return VersionHelper.Compare(NewFullVersion(versionA).ToString(), NewFullVersion(versionB).ToString());
        }

        private static Version NewFullVersion(Version version)
        {
            return new Version(
                VersionHelper.GetFullVersionPart(version.Major),
                VersionHelper.GetFullVersionPart(version.Minor),
                VersionHelper.GetFullVersionPart(version.Build),
                VersionHelper.GetFullVersionPart(version.Revision));
        }

        /// <summary>
        /// System.Version reports -1 for Build and Revision when they were not given; such parts
        /// become 0.
        /// </summary>
        private static int GetFullVersionPart(int versionPartValue)
        {
            if (versionPartValue >= 0)
            {
                return versionPartValue;
            }

            return 0;
        }

        /// <summary>
        /// Returns null when Assembly.GetEntryAssembly has no entry assembly to report.
        /// </summary>
        public static Version EntryVersion
        {
            get
            {
                return VersionHelper.GetAssemblyVersion(Assembly.GetEntryAssembly());
            }
        }

        /// <summary>
        /// Reads the assembly that contains VersionHelper itself, not the caller's assembly.
        /// </summary>
        public static Version ExecutingVersion
        {
            get
            {
                return VersionHelper.GetAssemblyVersion(Assembly.GetExecutingAssembly());
            }
        }
        
        public static Version GetAssemblyVersion(Assembly assembly)
        {
            if (assembly == null)
            {
                return null;
            }

            AssemblyName name = assembly.GetName();
            if (name == null)
            {
                return null;
            }

            return name.Version;
        }
    }
}
