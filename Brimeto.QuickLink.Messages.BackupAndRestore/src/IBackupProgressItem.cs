/*
 * Writable form of a backup's progress, redeclaring each read-only property with a setter through
 * new. ID already has a setter in the read-only view and is redeclared as well. Clone takes
 * another read-only item as its source.
 */
using System;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public interface IBackupProgressItem : IBackupProgressItemReadOnly
    {
        
        new Product Product { get; set; }

        
        new String SourceLocation{ get; set; }

         
        new String InitiatedBy { get; set; }

        
        new int ID { get; set; }
        
        new string UniqueId { get; set; }

        
        new Int32 Percent { get; set; }

        
        new String Label { get; set; }

      
        new Int32 SecondaryPercent { get; set; }

     
        new Boolean Done { get; set; }

        void Clone(IBackupProgressItemReadOnly objectToClone);
    }
}
