/*
 * Reads registry values, and lists or tests keys under a hive. Get<T> builds a full key name from
 * the hive text and path and reads through Registry.GetValue. It returns the value as is when the
 * type already matches, converts it through ConverterHelper otherwise, and falls back to
 * default(T).
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace DorsaVo.Common.Tools
{
    public static class RegistryHelper
    {
        public static T Get<T>(RegistryHive hive, string path, string name)
        {
            string keyName = GetKeyName(hive, path);
            // Null comes back when the key or the value is missing, and both cases yield
            // default(T), which cannot be told apart from a stored default.
            object result = Registry.GetValue(keyName, name, null);

            if (result == null)
            {
                return default(T);
            }

            // E.g. a DWORD read as int is cast directly, while the same value read as string goes
            // through ConverterHelper.
            if (result.GetType() == typeof(T))
            {
                return (T)result;
            }
            else if (ConverterHelper.CanConvert(result.GetType(), typeof(T)))
            {
                object convertedValue;
                bool  success = ConverterHelper.Convert(result.GetType(), result, typeof(T), out convertedValue);

                if (success)
                {
                    return (T)convertedValue;
                }

                return default(T);
            }

            return default(T);
        }

        public static List<string> GetKeys(RegistryHive hive, string path)
        {
            using (RegistryKey   key = RegistryHiveHelper.GetRegistryKey(hive))
            using (RegistryKey  path_key = key.OpenSubKey(path))
            {
                // Lists only the immediate subkey names, not values or deeper keys.
                return new List<string>(path_key.GetSubKeyNames());
            }
        }

        public static bool PathExists(RegistryHive hive, string path)
        {
            using (RegistryKey key = RegistryHiveHelper.GetRegistryKey(hive))
            {
                // OpenSubKey returns null when the path does not exist under the hive.
                return key.OpenSubKey(path) != null;
            }
        }

        private static string GetKeyName(RegistryHive hive, string path)
        {
            // Joins the hive text and the path with one backslash, the full-name form that
            // Registry.GetValue takes.
            return string.Format(@"{0}\{1}", RegistryHiveHelper.GetHiveText(hive), path);
        }
    }
}
