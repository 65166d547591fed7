/*
 * Read-only view of a backup job's settings: destination, encryption, overwrite and email options,
 * product, source, time, and the requesting machine's IP address, computer name and domain name.
 * GetBackupFileName has two overloads, one with no argument and one that takes a DateTime.
 */
using System;
using System.Net;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
	public interface IBackupReadOnly
	{
        int ID { get; }
        string UniqueBackupId { get; }

        bool AllUsersOutForBackup { get; }
        bool BackupToDefault { get; }
        BackupTypes BackupType { get; }
        string DestinationPath { get; }
        string DestinationFileName { get; }
        string EmailBackupInfo { get; }
        bool Encrypt { get; }
        string BackupName { get; }
        bool Overwrite { get; }

        Product Product { get; }

        string Source { get; }
        DateTime Time { get; }
        string ErrorMessage { get; }

        IPAddress IPAddress { get; }
        string ComputerName { get; }
        string DomainName { get; }

        String GetBackupFileName();
        String GetBackupFileName(DateTime time);
	}
}
