// Stands in for the missing agent ids of the hub modules the studio sends to.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class ModuleIDs
    {
        /// <summary>
        /// The agent id of BackupAndRestoreMessageIds.
        /// </summary>
        public const int BackupAndRestore = 151;
    }
}
