/*
 * Read-only view of a backup item that is no longer running, holding its product, name, origin,
 * initiator, identifier and completion time.
 */
using System;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public interface IBackupInactiveProgressItemReadOnly
    {
        Product Product { get; }
        string BackupName { get; }
        string OriginalLocation { get; }

        string InitiatedBy { get; }
        string UniqueId { get; }
        DateTime TimeCompleted { get; }
    }
}
