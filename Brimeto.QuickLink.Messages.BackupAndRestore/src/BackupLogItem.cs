/*
 * Represents one backup or restore log entry, written both to JSON and, through XmlPayload
 * attributes, to the XML message payload. Clone fills the stored values from any IBackupLog.
 * Several read-only members are computed from those values on each read: the type name, the
 * scheduled-time string, the compression ratio, the success flag and the elapsed time. The
 * computed members also carry JsonProperty, so their current values are written beside the raw
 * data.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Newtonsoft.Json;


namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    /// <summary>
    /// Only members marked JsonProperty are serialised. ScheduledTime and Version are therefore
    /// left out of the JSON, although ScheduledTimeString carries the schedule. Product is written,
    /// as in BackupLogSimpleItem: the log pages reload the job list for the selected log's product.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class BackupLogItem : IBackupLog
    {
        public BackupLogItem() {}

        /// <summary>
        /// Copies every member that BackupLogHelper.Clone lists from backup.
        /// </summary>
        public BackupLogItem(IBackupLog backup)
        {
            Clone(backup);
        }

        [JsonProperty]
        [XmlPayload(ElementName = "OriginalDestination", AttributeName = "ActualDestination")]
        public string ActualDestination { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "BackupID")]
        public int BackupID { get; set; }

        /// <summary>
        /// BackupName, BackupType and LogID are marked Root, while the other members name an
        /// element such as Backup, Times or ByteSizes.
        /// </summary>
        [JsonProperty]
        [XmlPayload(Root = true, AttributeName = "Name")]
        public string BackupName { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "OriginalDestination", AttributeName = "BackupToDefault")]
        public bool BackupToDefault { get; set; }

        [JsonProperty]
        [XmlPayload(Root = true, AttributeName = "Type", XmlType = typeof(int))]
        public BackupTypes BackupType { get; set; }

        [XmlPayload(ElementName = "Backup", AttributeName = "TypeName")]
        public String BackupTypeName
        {
            get
            {
                return BackupType.ToString();
            }
        }

        /// <summary>
        /// Appears only in JSON: it has no XmlPayload attribute and BackupLogHelper.Clone does not
        /// set it, so a cloned item keeps whatever value it already held.
        /// </summary>
        [JsonProperty]
        public CustomerNumber CustomerNumber { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "EmailInfoTo")]
        public string EmailResultTo { get; set; }

        [JsonProperty]
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "OriginalDestination", AttributeName = "FileExists")]
        public bool FileExists { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "InitiatedBy")]
        public string InitiatedBy { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "IsEncrypted")]
        public bool IsEncrypted { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "IsRestore")]
        public bool IsRestore { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "IsScheduled")]
        public bool IsScheduled { get; set; }

        [JsonProperty]
        [XmlPayload(Root = true, AttributeName = "ID")]
        public int LogID { get; set; }

        [XmlPayload]
        [JsonProperty]
        public String OriginalDestination { get; set; }

        [JsonProperty]
        [XmlPayload]
        public String OriginalParentFolder
        {
            get;
            set;
        }

        /// <summary>
        ///     wherefrom copy
        /// </summary>
        [JsonProperty]
        [XmlPayload]
        public String OriginalSource { get; set; }

        /// <summary>
        ///     the product this backup refers to
        /// </summary>
        [JsonProperty]
        public Product Product { get; set; }

        /// <summary>
        /// Holds the full schedule value; serialised output sees it only through
        /// ScheduledTimeString.
        /// </summary>
        public DateTime ScheduledTime { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Times", AttributeName = "Scheduled")]
        public string ScheduledTimeString
        {
            get
            {
                return BackupLogHelper.GetScheduledTimeString(ScheduledTime);
            }
        }

        /// <summary>
        /// Derived from SizeCompressed and SizeUncompressed through
        /// ZipFileHelper.GetCompressionPercent on every read. The property name is also the JSON
        /// key, so renaming it changes the output.
        /// </summary>
        [JsonProperty]
        [XmlPayload(ElementName = "ByteSizes", AttributeName = "CompressionRatio")]
        public int SizeCompessionRatio
        {
            get
            {
                return BackupLogHelper.GetCompressionRatio(SizeCompressed, SizeUncompressed);
            }
        }

        [JsonProperty]
        [XmlPayload(ElementName = "ByteSizes", AttributeName = "Compressed")]
        public long SizeCompressed { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "ByteSizes", AttributeName = "Uncompressed")]
        public long SizeUncompressed { get; set; }

        /// <summary>
        /// No separate flag is stored: a log counts as succeeded exactly when ErrorMessage is null,
        /// empty or whitespace, so any error text marks it as failed.
        /// </summary>
        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "Succeeded")]
        public bool Succeeded
        {
            get
            {
                return string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

        [JsonProperty]
        [XmlPayload(ElementName = "Times", AttributeName = "Completed")]
        public DateTime TimeCompleted { get; set; }

        /// <summary>
        /// TimeCompleted minus TimeInitiated, formatted with the ILocalization instance that
        /// CreationFactory resolves on each read. While TimeCompleted is still at its default and
        /// TimeInitiated is set, the span is negative.
        /// </summary>
        [JsonProperty]
        [XmlPayload(ElementName = "Times", AttributeName = "Elapsed")]
        public string TimeElapsed
        {
            get
            {
                return TimeSpanHelper.TimeSpanDisplay(TimeCompleted - TimeInitiated, CreationFactory.Factory.GetInterfacedInstance<ILocalization>());
            }
        }

        [JsonProperty]
        [XmlPayload(ElementName = "Times", AttributeName = "Initiated")]
        public DateTime TimeInitiated { get; set; }

        /// <summary>
        /// Kept only in memory; VersionMajor and VersionMinor are the values that reach JSON and
        /// XML. Clone copies all three separately, so nothing keeps them in step.
        /// </summary>
        public Version Version { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Version", AttributeName = "Major")]
        public int VersionMajor { get; set; }

        [JsonProperty]
        [XmlPayload(ElementName = "Version", AttributeName = "Minor")]
        public int VersionMinor { get; set; }

        public void Clone(IBackupLog source)
        {
            BackupLogHelper.Clone(source,this);
        }
    }
}
