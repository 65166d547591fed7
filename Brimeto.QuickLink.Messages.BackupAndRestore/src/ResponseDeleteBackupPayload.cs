/*
 * Reports a delete result: a BackupDeleteMode and BackupDeleteWhat, the count of logs deleted and
 * a success flag, all as plain XmlPayload properties.
 */
using Newtonsoft.Json;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class ResponseDeleteBackupPayload : MessagePayloadBase
    {
        public ResponseDeleteBackupPayload()
            : base()
        {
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
        public int NumberLogsDeleted
        {
            get;
            set;
        }

        /// <summary>
        /// Set independently of NumberLogsDeleted, so a count of zero can still come with true.
        /// </summary>
        [XmlPayload]
        public bool Success
        {
            get;
            set;
        }
    }
}
