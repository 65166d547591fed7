/*
 * Marks a progress event as backup (1) or restore (2); zero matches neither.
 */
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public enum ProgressEventTypes : int
    {
        Backup = 1, Restore = 2
    }
}
