/*
 * Records one backup or restore run as a log entry that can be written both as JSON and through
 * XmlPayload attributes. Because of MemberSerialization.OptIn, only members marked JsonProperty go
 * into JSON. That leaves BackupID, BackupToDefault, EmailResultTo, InitiatedBy, the two sizes, the
 * compression ratio, TimeElapsed, TimeComplete and Version out of it. Several JSON members are
 * read-only values computed from stored ones: Destination picks between the actual and original
 * destinations, Succeeded tests ErrorMessage, and the type name and schedule string are formatted
 * from BackupType and ScheduledTime. Clone, the compression ratio and the schedule string go
 * through BackupLogHelper.
 */
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Tools;
using System;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    [JsonObject(MemberSerialization.OptIn)]
    public class BackupLogSimpleItem : IBackupLog
    {
        public BackupLogSimpleItem()
            : base()
        {
        }

        [JsonProperty]
        public string ActualDestination
        {
            get;
            set;
        }

        public int BackupID
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "Name")]
        public string BackupName
        {
            get;
            set;
        }

        public bool BackupToDefault
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload(Root = true, AttributeName = "Type", XmlType = typeof(int))]
        public BackupTypes BackupType
        {
            get;
            set;
        }
        
        /// <summary>
        /// Has no setter, so when JSON is read back the name is not taken from the text but
        /// recomputed from BackupType.
        /// </summary>
        [JsonProperty]
        [XmlPayload(Root = true, AttributeName = "TypeName")]
        public string BackupTypeName
        {
            get
            {
                return BackupType.ToString();
            }
        }

        [JsonProperty]
        public CustomerNumber CustomerNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Also written as the XML element named OriginalDestination, which therefore holds the
        /// actual destination when one is set; FileExists is written as an attribute of that same
        /// element.
        /// </summary>
        [JsonProperty]
        [XmlPayload(ElementName = "OriginalDestination")]
        public string Destination
        {
            get
            {
                // Whitespace counts as unset: an ActualDestination of spaces falls back to
                // OriginalDestination, which may itself be null.
                if (string.IsNullOrWhiteSpace(ActualDestination))
                {
                    return OriginalDestination;
                }
                return ActualDestination;
            }
        }

        public string EmailResultTo
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload]
        public string ErrorMessage
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload(ElementName = "OriginalDestination", AttributeName = "FileExists")]
        public bool FileExists
        {
            get;
            set;
        }

        public string InitiatedBy
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "IsEncrypted")]
        [JsonProperty]
        public bool IsEncrypted
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "IsRestore")]
        public bool IsRestore
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "Scheduled")]
        public bool IsScheduled
        {
            get;
            set;
        }

        [XmlPayload(Root = true, AttributeName = "ID")]
        [JsonProperty]
        public int LogID
        {
            get;
            set;
        }

        [JsonProperty]
        public string OriginalDestination
        {
            get;
            set;
        }

        [JsonProperty]
        public string OriginalParentFolder
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload]
        public string OriginalSource
        {
            get;
            set;
        }

        [JsonProperty]
        public Product Product
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime ScheduledTime
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "Time")]
        [JsonProperty]
        public string ScheduledTimeString
        {
            get
            {
                return BackupLogHelper.GetScheduledTimeString(ScheduledTime);
            }
        }

        /// <summary>
        /// Computed from the two sizes on each read, and it has no JSON or XML attribute.
        /// </summary>
        public int SizeCompessionRatio
        {
            get
            {
                return BackupLogHelper.GetCompressionRatio(SizeCompressed, SizeUncompressed);
            }
        }

        public long SizeCompressed
        {
            get;
            set;
        }

        public long SizeUncompressed
        {
            get;
            set;
        }

        [JsonProperty]
        [XmlPayload(ElementName = "Backup", AttributeName = "Succeeded")]
        public bool Succeeded
        {
            // Success is inferred from the message alone: a null, empty or whitespace ErrorMessage
            // means true, and any other text means false.
            get
            {
                return string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

        [JsonProperty]
        public DateTime TimeCompleted
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "Complete")]
        public string TimeComplete
        {
            get
            {
                // The s format gives the sortable pattern yyyy-MM-ddTHH:mm:ss with no time zone.
                return TimeCompleted.ToString("s");
            }
        }

        public string TimeElapsed
        {
            get
            {
                // The difference is computed on every read and formatted with an ILocalization
                // resolved from CreationFactory.Factory at that moment, so that factory must be
                // able to supply one; a completion earlier than the initiation gives a negative
                // span.
                return TimeSpanHelper.TimeSpanDisplay(TimeCompleted - TimeInitiated, CreationFactory.Factory.GetInterfacedInstance<ILocalization>());
            }
        }

        [XmlPayload]
        [JsonProperty]
        public DateTime TimeInitiated
        {
            get;
            set;
        }

        /// <summary>
        /// Has no serialization attribute; the version numbers travel in VersionMajor and
        /// VersionMinor, which this class does not fill from it.
        /// </summary>
        public Version Version
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Version", AttributeName = "Major")]
        [JsonProperty]
        public int VersionMajor
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Version", AttributeName = "Minor")]
        [JsonProperty]
        public int VersionMinor
        {
            get;
            set;
        }

        public void Clone(IBackupLog source)
        {
            // BackupLogHelper.Clone receives the source first and this instance second.
            BackupLogHelper.Clone(source, this);
        }
    }
}
