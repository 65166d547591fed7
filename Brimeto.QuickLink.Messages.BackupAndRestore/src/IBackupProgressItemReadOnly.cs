/*
 * Read view of a backup's progress: product, source, initiator, identifiers, a main and a
 * secondary percent, a label and a done flag. ID alone also has a setter.
 */
using System;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public interface IBackupProgressItemReadOnly
    {
       

        Product Product { get; }


        String SourceLocation { get; }


        String InitiatedBy { get; }


        int ID { get; set; }
        

        string UniqueId { get; }


        Int32 Percent { get; }


        String Label { get; }


        Int32 SecondaryPercent { get; }


        Boolean Done { get; }
    }
}
