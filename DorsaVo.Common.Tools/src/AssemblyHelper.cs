/*
 * Reports on the assemblies loaded into the current application domain and on assembly versions.
 * GetCurrentAppDomainAssemblies copies each assembly's name data into an AssemblyInfoItem and
 * sorts the list, using an AssemblyInfoItem as the comparer.
 * GetCurrentAppDomainAssembliesTopLevelNamespace gathers the first namespace segment of every type
 * it can load. The private helpers turn a culture into a display name, a code base into a
 * lower-case extension, and a type into its first namespace segment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace DorsaVo.Common.Tools
{
    public static class AssemblyHelper
    {
        /// <summary>
        /// Returned as a non-generic IList holding only AssemblyInfoItem objects, ordered by
        /// extension descending, then by the prefix rank from GetNameCode, then by name.
        /// </summary>
        public static IList GetCurrentAppDomainAssemblies()
        {
            List<AssemblyInfoItem> arrayList = new List<AssemblyInfoItem>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName name = assembly.GetName();
                AssemblyInfoItem item = new AssemblyInfoItem();
                item.Name = name.Name;
                item.Culture = GetCulture(name);
                item.PublicKey = StringHelper.ByteArrayToHexString(name.GetPublicKeyToken());
                item.CodeBase = name.CodeBase;
                item.GAC = assembly.GlobalAssemblyCache;
                item.Version = name.Version.ToString();
                item.Type = GetExtension(name.CodeBase);
                item.Architecture = name.ProcessorArchitecture;
                arrayList.Add(item);
            }

            // A fresh item serves only as the comparer; its own properties play no part in the
            // order.
            AssemblyInfoItem comparer = new AssemblyInfoItem();
            arrayList.Sort(comparer);

            return arrayList;
        }

        /// <summary>
        /// Names keep the order in which they are first found, without duplicates; the empty name
        /// of types with no namespace is skipped, as is any name starting with '&lt;'.
        /// </summary>
        public static IList<string> GetCurrentAppDomainAssembliesTopLevelNamespace()
        {
            List<string> retVal = new List<string>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // An assembly whose types cannot be loaded throws from GetTypes and is skipped
                // entirely by the empty catch.
                try
                {
                    IEnumerable<string> names = assembly.GetTypes().Select(t => GetTopLevelNamespace(t)).Distinct();
                    foreach (String @namespace in names)
                    {
                        if (!string.IsNullOrEmpty(@namespace))
                        {
                            if (!retVal.Contains(@namespace))
                            {
                                if (!@namespace.StartsWith(@"<"))
                                {
                                    retVal.Add(@namespace);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return retVal;
        }

        static string GetCulture(AssemblyName assemblyName)
        {
            string culture;
            // The invariant culture reports the two-letter name "iv", so culture-neutral
            // assemblies show as "Neutral" instead of the invariant culture's English name.
            if (string.Compare(assemblyName.CultureInfo.TwoLetterISOLanguageName, "iv", true) == 0)
            {
                culture = "Neutral";
            }
            else
            {
                culture = assemblyName.CultureInfo.EnglishName;
            }
            return culture;
        }
        /// <summary>
        /// A code base ending in Lib.DLL gives "dll"; one without an extension gives an empty
        /// string, and a null one gives null.
        /// </summary>
        static string GetExtension(string codeBase)
        {
            string retVal = Path.GetExtension(codeBase);
            if (retVal != null)
            {
                retVal = retVal.ToLower();
                if (retVal.StartsWith("."))
                {
                    retVal = retVal.Remove(0, 1);
                }
            }
            return retVal;
        }

        /// <summary>
        /// For System.Collections.Generic.List the result is "System"; a type with no namespace
        /// gives an empty string.
        /// </summary>
        static string GetTopLevelNamespace(Type type)
        {
            string ns = type.Namespace ?? string.Empty;
            int dotIndex = ns.IndexOf('.');
            if (dotIndex != -1)
            {
                return ns.Substring(0, dotIndex);
            }
            return ns;
        }

        public static Version GetAssemblyVersion(Assembly assembly)
        {
            AssemblyName name = assembly.GetName();

            return name.Version;
        }

        public static Version ApplicationVersion
        {
            get
            {
                return GetAssemblyVersion(Assembly.GetEntryAssembly());
            }
        }
    }

    /// <summary>
    /// Holds one assembly's details and also acts as the comparer that sorts such items.
    /// </summary>
    public class AssemblyInfoItem : IComparer<AssemblyInfoItem>
    {
        #region Properties
        public ProcessorArchitecture Architecture { get; set; }

        public string CodeBase { get; set; }

        public string Culture { get; set; }

        public bool GAC { get; set; }

        public string Name { get; set; }

        public string PublicKey { get; set; }

        public string Type { get; set; }

        public string Version { get; set; }
        #endregion Properties

        #region IComparer<AssemblyInfoItem> Members

        /// <summary>
        /// The arguments are swapped in the first comparison, so extensions sort descending and
        /// ignore case (exe before dll); ties fall back to GetNameCode and then to the name,
        /// ignoring case.
        /// </summary>
        public int Compare(AssemblyInfoItem x, AssemblyInfoItem y)
        {
            int retVal = string.Compare(y.Type, x.Type, true);
            if (retVal == 0)
            {
                // Codes are 0 to 5 or int.MaxValue, so the difference cannot overflow, and lower
                // codes come first.
                retVal = x.GetNameCode() - y.GetNameCode();
            }
            if (retVal == 0)
            {
                retVal = string.Compare(x.Name, y.Name, true);
            }
            return retVal;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Ranks by prefix, ignoring case: the listed prefixes get 0 to 5 in the order checked, and
        /// every other name gets int.MaxValue and sorts last within its extension; Name must not be
        /// null.
        /// </summary>
        internal int GetNameCode()
        {
            if (Name.ToUpper().StartsWith("SYSTEM"))
            {
                return 0;
            }
            if (Name.ToUpper().StartsWith("MICROSOFT"))
            {
                return 1;
            }
            if (Name.ToUpper().StartsWith("QUICK"))
            {
                return 2;
            }
            if (Name.ToUpper().StartsWith("INTERNET"))
            {
                return 3;
            }
            if (Name.ToUpper().StartsWith("3"))
            {
                return 4;
            }
            if (Name.ToUpper().StartsWith("WINDOWS"))
            {
                return 5;
            }
            return int.MaxValue;
        }
        #endregion Utilities
    }
}
