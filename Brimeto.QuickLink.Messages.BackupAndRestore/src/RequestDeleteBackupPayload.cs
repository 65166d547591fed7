/*
 * Carries a delete request made up of a cutoff date, a BackupDeleteMode, a BackupDeleteWhat and an
 * ID, each marked with a plain XmlPayload attribute.
 */
using DorsaVo.Common.Tools;
using System;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class RequestDeleteBackupPayload : MessagePayloadBase
    {
        public RequestDeleteBackupPayload()
            : base()
        {
        }

        /// <summary>
        /// This field is not nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        [XmlPayload]
        public DateTime BeforeDate
        {
            get;
            set;
        }

        [XmlPayload]
        public BackupDeleteMode DeleteMode
        {
            get;
            set;
        }

        [XmlPayload]
        public BackupDeleteWhat DeleteWhat
        {
            get;
            set;
        }

        [XmlPayload]
        public int ID
        {
            get;
            set;
        }
    }
}
