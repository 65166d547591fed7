/*
 * Describes one logged backup or restore run, with IsRestore telling the two apart, as a flat set
 * of properties covering source, destinations, sizes, timing, scheduling, encryption, version and
 * outcome. Most members have setters, but BackupTypeName, ScheduledTimeString,
 * SizeCompessionRatio, Succeeded and TimeElapsed have only getters, so callers can read them and
 * never assign them. Version sits beside separate VersionMajor and VersionMinor properties, and
 * each of the three is set on its own.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;


namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public interface IBackupLog
    {
        string ActualDestination { get; set; }

        int BackupID { get; set; }

        string BackupName { get; set; }

        bool BackupToDefault { get; set; }

        BackupTypes BackupType { get; set; }

        string BackupTypeName { get; }

        CustomerNumber CustomerNumber { get; set; }

        string EmailResultTo { get; set; }

        string ErrorMessage { get; set; }

        bool FileExists { get; set; }

        string InitiatedBy { get; set; }

        bool IsEncrypted { get; set; }

        bool IsRestore { get; set; }

        bool IsScheduled { get; set; }

        int LogID { get; set; }

        string OriginalDestination { get; set; }

        string OriginalParentFolder { get; set; }

        string OriginalSource { get; set; }

        Product Product { get; set; }

        DateTime ScheduledTime { get; set; }

        string ScheduledTimeString { get; }

        int SizeCompessionRatio { get; }

        long SizeCompressed { get; set; }

        long SizeUncompressed { get; set; }

        bool Succeeded { get; }

        DateTime TimeCompleted { get; set; }

        string TimeElapsed { get; }

        DateTime TimeInitiated { get; set; }

        Version Version { get; set; }

        int VersionMajor { get; set; }

        int VersionMinor { get; set; }
    }
}
