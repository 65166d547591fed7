/*
 * Gathers shared logic for backup log records: derived display values, a database lookup by log ID
 * and a member-by-member copy between IBackupLog objects. BackupLogItem calls these helpers from
 * its computed properties and from its Clone method.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DevExpress.Xpo;
using DorsaVo.Common.Tools.Extensions;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class BackupLogHelper
    {
        /// <summary>
        /// The entry of a backup archive that holds its log (a BackupLogItem as JSON).
        /// </summary>
        public const string LogFileName = "BackupLog.json";

        public static int GetCompressionRatio(long compressedBytes, long uncompressedBytes)
        {
            return ZipFileHelper.GetCompressionPercent(compressedBytes, uncompressedBytes);
        }

        /// <summary>
        /// Writes each component as a plain number with no zero padding, on a 24-hour clock, so
        /// 9:05:03 in the evening gives hour, minute and second parts 21, 5 and 3.
        /// </summary>
        public static string GetScheduledTimeString(DateTime scheduledTime)
        {
            var returnValue = scheduledTime.ToString("yyyy, M, d, H, m, s");

            return returnValue;
        }

        /// <summary>
        /// Reads the persisted log whose LogID matches the argument's and returns a BackupLogItem
        /// copy of it. The copy is made inside the using block, before the unit of work is
        /// disposed.
        /// </summary>
        internal static IBackupLog GetBackupLogRecord(IBackupLog backupLog)
        {
            using (var unitOfWork = DataAccess.Singleton.PersistenceLayer().UnitOfWork())
            {
                var returnValue = new BackupLogItem();

                var databaseRecord = (IBackupLog)unitOfWork.FindObject(DataAccess.Singleton.PersistenceLayer().FindType(typeof(IBackupLog)), new DevExpress.Data.Filtering.BinaryOperator("LogID", backupLog.LogID));
                returnValue.Clone(databaseRecord);

                return returnValue;
            }
        }

        /// <summary>
        /// The argument order is source first, the reverse of BackupInformationHelper.Clone. Every
        /// listed member is overwritten, LogID included; members outside this list, such as
        /// BackupLogItem's CustomerNumber and OriginalParentFolder, keep their values.
        /// </summary>
        public static void Clone(IBackupLog source, IBackupLog destination)
        {
            destination.BackupName = source.BackupName;
            destination.IsEncrypted = source.IsEncrypted;
            destination.BackupType = source.BackupType;
            destination.EmailResultTo = source.EmailResultTo;
            destination.ErrorMessage = source.ErrorMessage;
            destination.FileExists = source.FileExists;
            destination.InitiatedBy = source.InitiatedBy;
            destination.IsRestore = source.IsRestore;
            destination.IsScheduled = source.IsScheduled;
            destination.LogID = source.LogID;
            destination.BackupID = source.BackupID;
            destination.BackupToDefault = source.BackupToDefault;
            destination.ActualDestination = source.ActualDestination;
            destination.OriginalDestination = source.OriginalDestination;
            destination.OriginalSource = source.OriginalSource;
            destination.ScheduledTime = source.ScheduledTime;
            destination.SizeCompressed = source.SizeCompressed;
            destination.SizeUncompressed = source.SizeUncompressed;
            destination.TimeCompleted = source.TimeCompleted;
            destination.TimeInitiated = source.TimeInitiated;
            destination.Version = source.Version;
            destination.VersionMajor = source.VersionMajor;
            destination.VersionMinor = source.VersionMinor;
            destination.Product = source.Product;
        }
    }
}
