/*
 * Holds string keys for ribbon page groups, for use in place of literals. Each value is
 * "RibbonPageGroup" followed by the constant's name, except LockLicensing, whose value ends in
 * "LockLicense".
 */
namespace Brimeto.QuickLink.Core.Ux
{
    public static class RibbonPageGroupNames
    {
        public const string Connections = "RibbonPageGroupConnections";
        public const string Start = "RibbonPageGroupStart";
        public const string Skinning = "RibbonPageGroupSkinning";
        public const string Messages = "RibbonPageGroupMessages";
        public const string Licensing = "RibbonPageGroupLicensing";
        public const string Manage = "RibbonPageGroupManage";
        public const string Tools = "RibbonPageGroupTools";
        public const string Help = "RibbonPageGroupHelp";
        public const string BackupRestore = "RibbonPageGroupBackupRestore";
        public const string LockLicensing = "RibbonPageGroupLockLicense";
        public const string LentSeats = "RibbonPageGroupLentSeats";
    }
}
