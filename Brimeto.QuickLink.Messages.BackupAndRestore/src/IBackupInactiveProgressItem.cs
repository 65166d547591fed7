/*
 * Adds setters to the completed-item view, plus a settable OriginalSource; its Clone takes a
 * running item's read-only view, not an inactive one.
 */
using System;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public interface IBackupInactiveProgressItem : IBackupInactiveProgressItemReadOnly
    {
        new Product Product { get; set; }
        new string BackupName { get; set; }
        string OriginalSource { get; set; }
        new string InitiatedBy { get; set; }
        new string UniqueId { get; set; }
        new DateTime TimeCompleted { get; set; }


        void Clone(IBackupProgressItemReadOnly objectToClone);
    }
}
