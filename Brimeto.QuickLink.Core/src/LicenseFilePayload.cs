using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This payload is for central to grab a company's license file to uplod to 
    /// the central server
    /// </summary> 
    public class LicenseFilePayload : MessagePayloadBase
    {
        /// <summary>
        /// Parameterless constructor, as needed when the payload is created before its properties
        /// are set.
        /// </summary>
        public LicenseFilePayload()
        {
            
        }


        /// <summary>
        /// The license file stored as files.LicenseFile.lof
        /// </summary>
        [XmlPayload(CData = true)]
        public string LicenseFile { get; set; }

        /// <summary>
        /// The transaction ID to use when storing the license in the
        /// database.
        /// </summary>
        [XmlPayload]
        public int TransactionID { get; set; }
    }
}
