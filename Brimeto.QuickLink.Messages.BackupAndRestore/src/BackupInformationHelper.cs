/*
 * Copies and formats backup job settings passed through the IBackup and IBackupReadOnly
 * interfaces. WeakClone merges a source into an existing destination, and Clone overwrites every
 * member it lists. GetBackupFileName builds an archive name from a job's settings, and
 * AppendInformation writes a labelled summary into a caller's StringBuilder. The class holds no
 * state of its own, so each call works only on the objects passed in; BackupItem forwards its own
 * copy, file-name and summary calls here.
 */
using System;
using System.Net;
using System.Text;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Extensions;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{

    public static class BackupInformationHelper
    {
        /// <summary>
        /// Merges rather than overwrites, and two opposite rules apply. ID and the source, path,
        /// e-mail and error strings are taken from the source only when it has a real value (ID
        /// above zero, text not blank). BackupName, IPAddress, ComputerName and DomainName are
        /// filled from the source only when the destination still lacks them. Product, BackupType,
        /// the boolean flags and Time are never touched. For example, a destination with ID 7 and a
        /// source with ID 0 keeps 7.
        /// </summary>
        public static void WeakClone(
            IBackup destination,
            IBackupReadOnly source)
        {
            if (source.ID > 0) destination.ID = source.ID;
            if (!string.IsNullOrWhiteSpace(source.UniqueBackupId)) destination.UniqueBackupId = source.UniqueBackupId;
            if (string.IsNullOrWhiteSpace(destination.BackupName)) destination.BackupName = source.BackupName;

            if (!string.IsNullOrWhiteSpace(source.Source)) destination.Source = source.Source;
            if (!string.IsNullOrWhiteSpace(source.DestinationPath)) destination.DestinationPath = source.DestinationPath;
            if (!string.IsNullOrWhiteSpace(source.DestinationFileName)) destination.DestinationFileName = source.DestinationFileName;

            if (!string.IsNullOrWhiteSpace(source.EmailBackupInfo)) destination.EmailBackupInfo = source.EmailBackupInfo;
            if (!string.IsNullOrWhiteSpace(source.ErrorMessage)) destination.ErrorMessage = source.ErrorMessage;

            // The address is rebuilt from its text by IPSocketHelper.IPAddressParse instead of
            // assigning the source's object; a null source address gives null.
            if (destination.IPAddress == null) destination.IPAddress = source.IPAddress != null ? IPSocketHelper.IPAddressParse(source.IPAddress.ToString()) : null;

            if (string.IsNullOrWhiteSpace(destination.ComputerName)) destination.ComputerName = source.ComputerName;
            if (string.IsNullOrWhiteSpace(destination.DomainName)) destination.DomainName = source.DomainName;
        }

        /// <summary>
        /// Unlike WeakClone, every member is assigned unconditionally, so null or blank source
        /// values replace whatever the destination held.
        /// </summary>
        public static void Clone(
            IBackup destination,
            IBackupReadOnly source)
        {
            destination.ID = source.ID;
            destination.UniqueBackupId = source.UniqueBackupId;
            destination.Product = source.Product;
            destination.BackupType = source.BackupType;
            destination.BackupName = source.BackupName;
            destination.Source = source.Source;
            destination.DestinationPath = source.DestinationPath;
            destination.DestinationFileName = source.DestinationFileName;
            destination.AllUsersOutForBackup = source.AllUsersOutForBackup;
            destination.Overwrite = source.Overwrite;
            destination.Encrypt = source.Encrypt;
            destination.EmailBackupInfo = source.EmailBackupInfo;
            destination.BackupToDefault = source.BackupToDefault;
            destination.ErrorMessage = source.ErrorMessage;
            // Only hour and minute survive: a source time of 14:37:52 becomes 14:37:00 on
            // DateTime's minimum date, so any date and seconds in the source are dropped.
            destination.Time = new DateTime(1, 1, 1, source.Time.Hour, source.Time.Minute, 0);
            destination.IPAddress = source.IPAddress != null ? IPSocketHelper.IPAddressParse(source.IPAddress.ToString()) : null;
            destination.ComputerName = source.ComputerName;
            destination.DomainName = source.DomainName;
        }

        /// <summary>
        /// Builds the name from a timestamp prefix, the product abbreviation, the file-name-safe
        /// backup name, UniqueBackupId and, when Encrypt is set, the encryption designator, each
        /// added with a space delimiter. Files.QPXZip is appended last with no delimiter. The time
        /// argument matters only when Overwrite is false.
        /// </summary>
        public static string GetBackupFileName(
            IBackupReadOnly backup,
            DateTime? time)
        {
            var builder = new StringBuilder();

            // With Overwrite set there is no timestamp, so every run of the same job yields the
            // same name; otherwise a null time falls back to the local DateTime.Now.
            if (!backup.Overwrite)
            {
                if (!time.HasValue) time = DateTime.Now;

                builder.Append(DateTimeHelper.DateTimeAsFilePrefix(time.Value, false));
            }

            builder.AppendWithDelimiter(" ", backup.Product.Abbreviation());
            builder.AppendWithDelimiter(" ", StringHelper.FileNameSafe(backup.BackupName));
            builder.AppendWithDelimiter(" ", backup.UniqueBackupId);

            if (backup.Encrypt) builder.AppendWithDelimiter(" ", EncryptionTools.EncryptionDesigniator);

            builder.Append(Files.QPXZip);

            return builder.ToString();
        }

        /// <summary>
        /// Product and backup name are always written. The source, destination path, destination
        /// file name, overwrite flag and e-mail target are added only when fullInformation is true,
        /// and the error line only when ErrorMessage is not blank.
        /// </summary>
        public static void AppendInformation(
            IBackup backupInformation,
            StringBuilder builder,
            bool useHTML,
            bool fullInformation)
        {
            // useHTML picks the format string that every label/value line below is written with.
            var break_line = useHTML ? Constants.HTMLStringFormat : Constants.NormalStringFormat;

            builder.AppendLineFormat(break_line, Strings.ProductStringLbl, backupInformation.Product.DisplayName());
            builder.AppendLineFormat(break_line, Helper.Common("BackupNameLoadInfoLbl"), backupInformation.BackupName);

            if (fullInformation)
            {
                builder.AppendLineFormat(
                    break_line,
                    Strings.SourceLbl, backupInformation.Source
                    );
                builder.AppendLineFormat(
                    break_line,
                    Strings.DestinationLbl, backupInformation.DestinationPath
                    );
                builder.AppendLineFormat(
                    break_line,
                    Strings.DestinationFileNameLbl, backupInformation.DestinationFileName
                    );
                builder.AppendLineFormat(
                    break_line,
                    Strings.OverwritePreviousBackupsLbl, backupInformation.Overwrite
                    );
                builder.AppendLineFormat(
                    break_line,
                    Strings.EmailResultsToLbl, backupInformation.EmailBackupInfo
                    );
            }

            if (!string.IsNullOrWhiteSpace(backupInformation.ErrorMessage))
                builder.AppendLineFormat(
                    break_line,
                    Strings.ErrorMessageLbl, backupInformation.ErrorMessage
                    );
        }
    }
}
