/*
 * Holds string keys for ribbon pages. Each value is "RibbonPage" followed by the constant's name,
 * so callers match pages by one shared spelling.
 */
namespace Brimeto.QuickLink.Core.Ux
{
    public static class RibbonPageNames
    {
        public const string Home = "RibbonPageHome";
        public const string Messages = "RibbonPageMessages";
        public const string View = "RibbonPageView";
        public const string Licensing = "RibbonPageLicensing";
        public const string Help = "RibbonPageHelp";
        public const string Tools = "RibbonPageTools";
        public const string BackupRestore = "RibbonPageBackupRestore";
    }
}
