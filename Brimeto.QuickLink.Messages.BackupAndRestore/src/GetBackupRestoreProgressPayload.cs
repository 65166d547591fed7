/*
 * Asks about backup or restore progress for one product and backup type, sending both as ints with
 * their abbreviation and enum name, plus optional filters in the Options element. Every Options
 * attribute here is marked IgnoreIfDefault, and the fields mirror those of
 * GetBackupLogsRequestPayload.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using System;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class GetBackupRestoreProgressPayload : MessagePayloadBase
    {
        public GetBackupRestoreProgressPayload()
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
                // A read-only abbreviation derived from Product on each read.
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
                // The enum member name written beside the int value of BackupType.
                return BackupType.ToString();
            }
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "Simple")]
        public bool Simple
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "MaxNumber")]
        public int MaxNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute name is spelled OnlyExisingFiles, not the OnlyExistingFiles used by
        /// GetBackupLogsRequestPayload, so code matching the two by name must treat them as
        /// different attributes.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "OnlyExisingFiles")]
        public bool OnlyExisingFiles
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "BackupID")]
        public int BackupID
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "IsRestore")]
        public bool IsRestore
        {
            get;
            set;
        }
    }
}
