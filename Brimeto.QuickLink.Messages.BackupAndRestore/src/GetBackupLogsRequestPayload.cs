/*
 * Requests stored backup logs for one product and backup type, with filters in the Options
 * element: Simple, MaxNumber, OnlyExistingFiles, BackupID and IsRestore. Product and type are sent
 * as ints, each with its abbreviation or enum name beside it. None of the Options attributes here
 * is marked IgnoreIfDefault, unlike the matching fields in GetBackupRestoreProgressPayload.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class GetBackupLogsRequestPayload : MessagePayloadBase
    {
        public GetBackupLogsRequestPayload()
            : base()
        {
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "Product", XmlType = typeof(int))]
        public Product Product
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "ProductName")]
        public string ProductName
        {
            get
            {
                // Recomputed from Product on each read; with no setter, the abbreviation can only
                // follow Product.
                return DorsaVoProductHelper.Abbreviation(Product);
            }
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "Type", XmlType = typeof(int))]
        public BackupTypes BackupType
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "TypeName")]
        public string TypeName
        {
            get
            {
                // The enum member name of BackupType, sent next to its int value.
                return BackupType.ToString();
            }
        }

        [XmlPayload(ElementName = "Options", AttributeName = "Simple")]
        public bool Simple
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Options", AttributeName = "MaxNumber")]
        public int MaxNumber
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Options", AttributeName = "OnlyExistingFiles")]
        public bool OnlyExistingFiles
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Options", AttributeName = "BackupID")]
        public int BackupID
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Options", AttributeName = "IsRestore")]
        public bool IsRestore
        {
            get;
            set;
        }
    }
}
