/*
 * Maps a RegistryHive value to its root key name and to the matching predefined Registry root key.
 * Each lookup uses a switch and falls back to its default, an empty string or null, for any value
 * it does not list.
 */
using Microsoft.Win32;

namespace DorsaVo.Common.Tools
{
    public static class RegistryHiveHelper
    {
        public static string GetHiveText(RegistryHive hive)
        {
            // Stays empty for any value outside the cases, such as an integer cast to
            // RegistryHive.
            var registryHiveText = string.Empty;
            switch (hive)
            {
                case RegistryHive.LocalMachine: registryHiveText = @"HKEY_LOCAL_MACHINE"; break;
                case RegistryHive.CurrentConfig: registryHiveText = @"HKEY_CURRENT_CONFIG"; break;
                case RegistryHive.ClassesRoot: registryHiveText = @"HKEY_CLASSES_ROOT"; break;
                case RegistryHive.Users: registryHiveText = @"HKEY_USERS"; break;
                case RegistryHive.CurrentUser: registryHiveText = @"HKEY_CURRENT_USER"; break;
                case RegistryHive.PerformanceData: registryHiveText = @"HKEY_PERFORMANCE_DATA"; break;
                case RegistryHive.DynData: registryHiveText = @"HKEY_DYN_DATA"; break;
            }

            return registryHiveText;
        }

        public static RegistryKey GetRegistryKey(RegistryHive hive)
        {
            // DynData has no case here, unlike GetHiveText, so it returns null just as an unknown
            // value does; callers must check before opening subkeys.
            RegistryKey key = null;
            switch (hive)
            {
                case RegistryHive.LocalMachine: key = Registry.LocalMachine; break;
                case RegistryHive.CurrentConfig: key = Registry.CurrentConfig; break;
                case RegistryHive.ClassesRoot: key = Registry.ClassesRoot; break;
                case RegistryHive.Users: key = Registry.Users; break;
                case RegistryHive.CurrentUser: key = Registry.CurrentUser; break;
                case RegistryHive.PerformanceData: key = Registry.PerformanceData; break;
            }

            return key;
        }
    }
}
