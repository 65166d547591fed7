/*
 * Adds setters to every property of IBackupReadOnly by redeclaring each one with new, so a single
 * object can be filled in and then handed out through the read-only view. Besides the setters it
 * adds two ways to copy from another read-only backup and a method that writes the backup's
 * details into a StringBuilder the caller owns, as HTML or plain text and in full or short form.
 */
using System;
using System.Net;
using System.Text;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
	public interface IBackup : IBackupReadOnly
	{
      
        new int ID { get; set; }
        new string UniqueBackupId { get; set; }
        new bool AllUsersOutForBackup { get; set; }
        new bool BackupToDefault { get; set; }
        new BackupTypes BackupType { get; set; }
        new string DestinationPath { get; set; }
        new string DestinationFileName { get; set; }
        new string EmailBackupInfo { get; set; }
        new bool Encrypt { get; set; }
        new string BackupName { get; set; }
        new bool Overwrite { get; set; }
        new Product Product { get; set; }
        new string Source { get; set; }
        new DateTime Time { get; set; }
        new string ErrorMessage { get; set; }
        new IPAddress IPAddress { get; set; }
        new string ComputerName { get; set; }
        new string DomainName { get; set; }

	    void Clone(IBackupReadOnly objectToClone);
	    void WeakClone(IBackupReadOnly objectToClone);
	    void AppendInformation(StringBuilder builder, bool useHTML, bool fullInformation);
	}
}
