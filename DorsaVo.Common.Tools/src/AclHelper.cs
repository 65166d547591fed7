/*
 * Grants Windows file-system rights to an account on one file or one directory, with shortcuts
 * that give the built-in Users group full control. Each public setter reads the item's current
 * security descriptor and lets SetAcl change the identity's rules in memory. It then hands the
 * descriptor to PostAcl, which writes it back, but only when the in-memory step succeeded.
 * Failures come back as false with a text in errorMessage rather than as exceptions, and the inner
 * steps also log them through EventBroker. The directory setter can also write a small text report
 * of the outcome.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security;
using System.IO;

namespace DorsaVo.Common.Tools
{
    public static class AclHelper
    {
        const string usersRoleIdentity = @"Users"; // well-known to world wide windows users.
        public static string MyIdentity
        {
            get
            {
                return EnvironmentHelper.UserName;
            }
        }

        /// <summary>
        /// Goes through SetFileAcl, so the Reset in SetAcl replaces the earlier allow rules Users
        /// held on the file with full control.
        /// </summary>
        public static bool GiveUsersRoleFullAccessToFile(string fileName, out string errorMessage)
        {
            return SetFileAcl(fileName, UsersRoleIdentity(), FileSystemRights.FullControl, out errorMessage);
        }
        public static bool GiveUsersRoleFullAccessToPath(string path, out string errorMessage)
        {
            return SetPathAcl(path, UsersRoleIdentity(), FileSystemRights.FullControl, out errorMessage);
        }
        /// <summary>
        /// Like SetPathAcl, a missing file or denied read is reported through the return value
        /// and errorMessage.
        /// </summary>
        public static bool SetFileAcl(string fileName, string identity, FileSystemRights rights, out string errorMessage)
        {
            // errorMessage must be set on every path; here only the FileInfo constructor and
            // GetAccessControl can throw, because SetAcl and PostAcl catch their own exceptions.
            errorMessage = string.Empty;
            try
            {
                FileInfo info = new FileInfo(fileName);
                FileSecurity acl = info.GetAccessControl();
                bool retVal = SetAcl(acl, identity, rights, info.FullName, out errorMessage);
                // The descriptor is written back only after the in-memory change succeeded, so a
                // failed rule change never reaches the disk.
                if (retVal)
                {
                    retVal = PostAcl(info, acl, identity, out errorMessage);
                }
                return retVal;
            }
            catch (Exception ex)
            {
                // Unlike SetPathAcl, this catch always replaces errorMessage.
                errorMessage = string.Format(@"Error to set acl to file: {0}; identity: {1}; error: '{2}'", fileName, identity, ExceptionHelper.GetText(ex));
                return false;
            }
        }
        /// <summary>
        /// Same as the overload below with an empty debugFileName, so no report file is written.
        /// </summary>
        public static bool SetPathAcl(string path, string identity, FileSystemRights rights, out string errorMessage)
        {
            return SetPathAcl(path, identity, rights, out errorMessage, string.Empty);
        }
        /// <summary>
        /// A non-blank debugFileName names a file that receives a five-line report of the attempt,
        /// whatever its outcome.
        /// </summary>
        public static bool SetPathAcl(string path, string identity, FileSystemRights rights, out string errorMessage, string debugFileName)
        {
            errorMessage = string.Empty;
            bool retVal = false;
            DirectoryInfo info;
            DirectorySecurity acl;
            try
            {
                info = new DirectoryInfo(path);
                acl = info.GetAccessControl();
                retVal = SetAcl(acl, identity, rights, info.FullName, out errorMessage);
                if (retVal)
                {
                    retVal = PostAcl(info, acl, identity, out errorMessage);
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                // Keeps a message already set by SetAcl or PostAcl and only fills one in for
                // exceptions from DirectoryInfo or GetAccessControl.
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    errorMessage = string.Format(@"Error to set acl to path: {0}; identity: {1}; error: '{2}'", path, identity, ExceptionHelper.GetText(ex));
                }
            }
            // The report is written on success and on failure; its save result is ignored and any
            // exception from it is swallowed, so it never changes the return value.
            if (!string.IsNullOrWhiteSpace(debugFileName))
            {
                List<string> lines = new List<string>();
                lines.Add(string.Format(@"gotWinner: {0}", retVal));
                lines.Add(string.Format(@"keyFullName: '{0}'", path));
                lines.Add(string.Format(@"userName: {0}", identity));
                lines.Add(string.Format(@"AccessControlType: {0}", rights));
                lines.Add(string.Format(@"error: '{0}'", errorMessage));
                try
                {
                    bool retVal2 = StringHelper.SaveToFile(debugFileName, lines);
                }
                catch
                {
                }
            }

            return retVal;
        }

        #region Utilities
        /// <summary>
        /// The name is turned into an account when the rule is applied, so if it cannot be resolved
        /// SetAcl catches the exception and returns false.
        /// </summary>
        public static string UsersRoleIdentity()
        {
            return usersRoleIdentity;
        }

        /// <summary>
        /// Writes the descriptor prepared by SetAcl back to the file; a failure is logged and
        /// returned as false with a message naming the file and identity.
        /// </summary>
        static bool PostAcl(FileInfo info, FileSecurity acl, string identity, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                info.SetAccessControl(acl);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(@"Error to set acl to file: {0}; identity: {1}", info.FullName, identity);
                DorsaVo.Common.Interface.EventBroker.LogException(errorMessage, ex, Common.Interface.LoggerLevel.Error);
                return false;
            }
        }
        /// <summary>
        /// Directory counterpart of the file overload above, with the same logging and return
        /// rules.
        /// </summary>
        static bool PostAcl(DirectoryInfo info, DirectorySecurity acl, string identity, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                info.SetAccessControl(acl);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(@"Error to set acl to path: {0}; identity: {1}", info.FullName, identity);
                DorsaVo.Common.Interface.EventBroker.LogException(errorMessage, ex, Common.Interface.LoggerLevel.Error);
                return false;
            }
        }
        /// <summary>
        /// Takes the common FileSystemSecurity base so files and directories share it;
        /// fileSystemInfo is used only in the error text.
        /// </summary>
        static bool SetAcl(FileSystemSecurity acl, string identity, FileSystemRights rights, string fileSystemInfo, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                FileSystemAccessRule accessRule = new FileSystemAccessRule(identity, rights, AccessControlType.Allow);
                bool modified;
                // Reset removes the identity's existing allow rules and puts in this one, which
                // covers the item itself with no inheritance.
                acl.ModifyAccessRule(AccessControlModification.Reset, accessRule, out modified);

                // A second, inherit-only rule with the same rights lets files and subfolders under
                // a directory inherit them without touching the item's own access; success here
                // means only that no exception was thrown.
                InheritanceFlags inheritanceFlags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                FileSystemAccessRule accessRule2 = new FileSystemAccessRule(identity, rights, inheritanceFlags, PropagationFlags.InheritOnly, AccessControlType.Allow);
                bool modified2 = acl.ModifyAccessRule(AccessControlModification.Add, accessRule2, out modified);

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(@"Error to set acl to file system item: {0}; identity: {1}", fileSystemInfo, identity);
                DorsaVo.Common.Interface.EventBroker.LogException(errorMessage, ex, Common.Interface.LoggerLevel.Error);
                return false;
            }
        }
        #endregion Utilities
    }
}
