using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Used to serialize/deserialize SendBugReport message.
    /// </summary>
    public class SendBugReportPayload : RequestTechSupportPayload
    {
        #region Constructors
        /// <summary>
        /// Fields inherited from RequestTechSupportPayload are serialized along with the bug
        /// details below.
        /// </summary>
        public SendBugReportPayload()
        {

        }
        #endregion

        #region Bug properties
        /// <summary>
        /// Gets or sets the StackTrace property.
        /// </summary>
        [XmlPayload(CData=true)]
        public string StackTrace { get; set; }

        /// <summary>
        /// StackTraceHash is the md5 hash value of StackTrace
        /// </summary>
        [XmlPayload]
        public string StackTraceHash
        {
            get
            {
                // Recomputed on every read and has no setter, so it always matches the current
                // StackTrace and cannot be set from received XML. Behaviour when StackTrace is
                // null depends on GetMd5Hash.
                return CryptographyHelper.GetMd5Hash(StackTrace);
            }
        }

        /// <summary>
        /// Gets or sets the OSVersion property.
        /// </summary>
        [XmlPayload]
        public string OSVersion { get; set; }

        /// <summary>
        /// Gets or sets the TechnicalDetails property.
        /// </summary>
        [XmlPayload(CData = true)]
        public string TechnicalDetails { get; set; }

        /// <summary>
        /// Gets or sets the IsRunningAsLocalAdmin property.
        /// </summary>
        [XmlPayload]
        public bool IsRunningAsLocalAdmin { get; set; }

        /// <summary>
        /// Gets or sets the ProcessArchitecture property (32-bit or 64-bit).
        /// </summary>
        [XmlPayload]
        public string ProcessArchitecture { get; set; }

        #endregion
        
    } // end class SendBugReportPayload
} // end Brimeto.QuickLink.Messages.Management
