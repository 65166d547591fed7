/*
 * Reports a backup's product, name, original source, unique ID, initiator and completion time, all
 * as attributes of the Backup element, with Product sent as an int beside its abbreviation.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using System;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class GetInactiveBackupProgressResponsePayload : MessagePayloadBase
    {
        public GetInactiveBackupProgressResponsePayload()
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
                // Has no setter and is recomputed from Product on each read.
                return DorsaVoProductHelper.Abbreviation(Product);
            }
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "BackupName")]
        public string BackupName
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "OriginalSource")]
        public string OriginalSource
        {
            get;
            set;
        }

        /// <summary>
        /// UniqueID, InitiatedBy and TimeCompleted are flagged IgnoreIfDefault, whereas BackupName
        /// and OriginalSource are not.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "UniqueID")]
        public string UniqueID
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "InitiatedBy")]
        public string InitiatedBy
        {
            get;
            set;
        }

        /// <summary>
        /// The default value of this field is DateTime.MinValue, which is what an unset completion
        /// time holds.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "TimeCompleted")]
        public DateTime TimeCompleted
        {
            get;
            set;
        }
    }
}
