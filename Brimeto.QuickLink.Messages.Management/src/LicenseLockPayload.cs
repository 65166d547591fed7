using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Payload for MessageType.LicenseLock
    /// </summary>
    public class LicenseLockPayload : ProductPayloadBase
    {
        /// <summary>
        /// Create a new instance of the LicenseLockPayload
        /// payload for MessageType.LicenseLock
        /// </summary>
        public LicenseLockPayload()
            : base()
        {
        }

        /// <summary>
        /// The type of license lock to be performed.
        /// </summary>
        [XmlPayload]
        public LicenseLock LockType { get; set; }

        /// <summary>
        /// The database the lock is to be performed on
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string Database { get; set; }

        /// <summary>
        /// Specify a reason why the lock is happening
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string LockReason { get; set; }
    }
}
