using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// In order to license an old license on a new NetManager server, then the new server
    /// needs to validate the license with our licenses web server. The web server then needs
    /// to know what the old licensing scheme was, and what product and license number. This
    /// payload handles communication with the web server to handle the old licensing, so that
    /// the new NetManager can manage the conversion in real-time (without having to manually
    /// launch the configuration tool or have the customer call.)
    /// </summary>
    public class ConvertLegacyLicensePayload : UserSeatBasePayload
    {
        /// <summary>
        /// Keeps the parameterless constructor, since payloads are built empty and then filled from
        /// XML.
        /// </summary>
        public ConvertLegacyLicensePayload()
            :
            base()
        {
        }
        /// <summary>
        /// The old customer ID number associated with the product/module.
        /// </summary>
        [XmlPayload(ElementName="OldCustomer", AttributeName="ID")]
        public int OldCustomerID { get; set; }

        /// <summary>
        /// The old customer SubID number associated with the product/module.
        /// </summary>
        [XmlPayload(ElementName="OldCustomer", AttributeName="SubID")]
        public int OldCustomerSubID { get; set; }

        /// <summary>
        /// The old license number assocated with the product/module.
        /// </summary>
        [XmlPayload]
        public long OldLicense { get; set; }

        /// <summary>
        /// The old product associated with the product/module.
        /// </summary>
        [XmlPayload(XmlType=typeof(int))]
        public Product OldProduct { get; set; }

    }
}
