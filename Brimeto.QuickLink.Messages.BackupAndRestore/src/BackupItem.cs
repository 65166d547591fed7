/*
 * Holds one backup job's settings as a mutable object that implements both the read-only and the
 * writable backup interfaces, so the same instance can be the source or the destination of a copy.
 * Its copy, file-name and summary methods all pass this instance to BackupInformationHelper, so
 * changes to their behaviour belong there.
 */
using System;
using System.Net;
using System.Text;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class BackupItem : IBackupReadOnly, IBackup
    {
        public BackupItem() {}

        /// <summary>
        /// Copies through the full Clone, so every member of backup is taken over, including null
        /// strings.
        /// </summary>
        public BackupItem(IBackup backup)
        {
            Clone(backup);
        }

        /// <summary>
        /// A single shared, settable static instance with blank strings, false flags,
        /// BackupTypes.None and Product.DorsaVoUnknown. Because it is one mutable object, changing
        /// its members changes them for every user of Empty.
        /// </summary>
        public static BackupItem Empty = new BackupItem
                                         {
                                             ID = 0,
                                             AllUsersOutForBackup = false,
                                             BackupToDefault = false,
                                             BackupType = BackupTypes.None,
                                             DestinationPath = string.Empty,
                                             DestinationFileName = string.Empty,
                                             UniqueBackupId = string.Empty,
                                             EmailBackupInfo = string.Empty,
                                             Encrypt = false,
                                             BackupName = string.Empty,
                                             Overwrite = false,
                                             Product = Product.DorsaVoUnknown,
                                             Source = string.Empty,
                                             Time = new DateTime(2000, 1, 1, 0, 0, 0, 0),
                                             ErrorMessage = string.Empty,
                                             IPAddress = null,
                                             ComputerName = string.Empty,
                                             DomainName = string.Empty
                                         };

        public bool AllUsersOutForBackup { get; set; }
        public string BackupName { get; set; }
        public bool BackupToDefault { get; set; }
        public BackupTypes BackupType { get; set; }
        public string ComputerName { get; set; }
        public string DestinationFileName { get; set; }
        public string DestinationPath { get; set; }
        public string DomainName { get; set; }
        public string EmailBackupInfo { get; set; }
        public bool Encrypt { get; set; }
        public string ErrorMessage { get; set; }
        public int ID { get; set; }
        public IPAddress IPAddress { get; set; }
        public bool Overwrite { get; set; }
        public Product Product { get; set; }
        public string Source { get; set; }
        public DateTime Time { get; set; }
        public string UniqueBackupId { get; set; }

        public void AppendInformation(StringBuilder builder, bool useHTML, bool fullInformation)
        {
            BackupInformationHelper.AppendInformation(this, builder, useHTML, fullInformation);
        }

        public void Clone(IBackupReadOnly objectToClone)
        {
            BackupInformationHelper.Clone(this, objectToClone);
        }

        /// <summary>
        /// Passes a null time, so a job that does not overwrite gets a timestamp from the current
        /// local time.
        /// </summary>
        public string GetBackupFileName()
        {
            return BackupInformationHelper.GetBackupFileName(this, null);
        }

        public string GetBackupFileName(DateTime time)
        {
            return BackupInformationHelper.GetBackupFileName(this, time);
        }

        /// <summary>
        /// Shows only BackupName and Source; string.Format prints null values as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Backup Name {0} - Location {1}", BackupName, Source);
        }

        /// <summary>
        /// Merges objectToClone into this instance under BackupInformationHelper.WeakClone's
        /// keep-or-replace rules, instead of overwriting everything as Clone does.
        /// </summary>
        public void WeakClone(IBackupReadOnly objectToClone)
        {
            BackupInformationHelper.WeakClone(this, objectToClone);
        }
    }
}
