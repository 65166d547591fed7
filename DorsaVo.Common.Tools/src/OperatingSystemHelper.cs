/*
 * Reports facts about the running system and process: a display name from the Windows version
 * number, the 32-bit Program Files folder on 64-bit Windows, whether the current Windows identity
 * belongs to an administrator group, and the process bitness. DisplayName branches on
 * Environment.OSVersion's major version and hands the minor version to one private helper per
 * family. Any major version outside 4 to 6 returns "Unknown".
 */
using System;
using System.Security.Principal;

namespace DorsaVo.Common.Tools
{
    public static class OperatingSystemHelper
    {
        #region Constants
        private const string UnknownOperatingSystem = @"Unknown";
        #endregion

        #region Static Methods
        public static string DisplayName()
        {
            string result;
            Version version = Environment.OSVersion.Version;

            switch (version.Major)
            {
                case 4:
                    result = GetWindows32DisplayName(version.Minor);
                    break;
                case 5:
                    result = GetWindowsNTDisplayName(version.Minor);
                    break;
                case 6:
                    result = GetVistaWin7DisplayName(version.Minor);
                    break;
                default:
                    result = UnknownOperatingSystem;
                    break;
            }

            return result;
        }

        public static string Get64BitOSProgramFilesPath()
        {
            // The variable is normally defined only on 64-bit Windows; null becomes an empty
            // string, so callers test for empty rather than null.
            string result = Environment.GetEnvironmentVariable("ProgramFiles(x86)");

            if (result == null)
            {
                result = string.Empty;
            }

            return result;
        }

        public static bool IsRunningAsLocalAdmin()
        {
            // Checks the token's group SIDs directly, and falls back to the principal's role check
            // only where Groups is not implemented.
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            IdentityReferenceCollection groups;
            try
            {
                groups = wi.Groups;
            }
            catch (NotImplementedException)
            {
                // Mono has no token groups; its principal answers the Administrators role from the user's groups.
                return new WindowsPrincipal(wi).IsInRole(WindowsBuiltInRole.Administrator);
            }

            foreach (IdentityReference igroup in groups)
            {
                // Skips references that cannot be translated to a SID, so the Translate call below
                // is not reached for them.
                if (!igroup.IsValidTargetType(typeof(SecurityIdentifier)))
                {
                    continue;
                }

                SecurityIdentifier sid = (SecurityIdentifier)igroup.Translate(typeof(SecurityIdentifier));

                // Matches either the built-in Administrators group or an Administrator account
                // SID, and the first match ends the search.
                if (sid.IsWellKnown(WellKnownSidType.AccountAdministratorSid) || sid.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool ProcessIsX64()
        {
            // Pointer size reflects the process, not the OS, so a 32-bit process on 64-bit Windows
            // returns false.
            return IntPtr.Size == 8;
        }
        #endregion

        #region Methods
        private static string GetVistaWin7DisplayName(int minorVersion)
        {
            // Minor 0 is Vista; every other minor under major 6 returns "Windows 7".
            if (minorVersion == 0)
            {
                return @"Windows Vista";
            }

            return @"Windows 7";
        }

        private static string GetWindows32DisplayName(int minorVersion)
        {
            switch (minorVersion)
            {
                case 0:
                    return "Windows 95";
                default:
                    // Minors 1 to 89 are reported as Windows 98 and 90 or above as Windows Me,
                    // e.g. 4.10 gives 98 and 4.90 gives Me.
                    if (minorVersion <= 89)
                    {
                        return "Windows 98";
                    }

                    if (minorVersion >= 90)
                    {
                        return "Windows Me";
                    }

                    return UnknownOperatingSystem;
            }
        }

        private static string GetWindowsNTDisplayName(int minorVersion)
        {
            switch (minorVersion)
            {
                // 2000, XP and Server 2003 map to minors 0, 1 and 2; any other minor returns
                // "Unknown".
                case 0:
                    return @"Windows 2000";
                default:
                    if (minorVersion == 1)
                    {
                        return @"Windows XP";
                    }

                    if (minorVersion == 2)
                    {
                        return @"Windows Server 2003";
                    }

                    return UnknownOperatingSystem;
            }
        }

        public static string ProcessArchitecture()
        {
            return ProcessIsX64() ? @"x64" : @"x86";
        }
        #endregion
    }
}
