/*
 * Payload carrying a customer's basic license details: name, two customer numbers, the license
 * type, two Brimeto identifiers and the company-wide option list, each marked for XML payload
 * handling.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class BasicLicenseInfoPayload : MessagePayloadBase
    {
        #region Properties

        [XmlPayload]
        public string CustomerName { get; set; }

        [XmlPayload]
        public int CustomerID { get; set; }

        [XmlPayload]
        public int CustomerSubID { get; set; }

        /// <summary>
        /// The enum is written as its integer value, and UniLicenseTypeName adds the enum name as a
        /// Name attribute on the same element.
        /// </summary>
        [XmlPayload(XmlType = typeof(int))]
        public UniLicenseType UniLicenseType { get; set; }

        [XmlPayload(ElementName = "UniLicenseType", AttributeName = "Name")]
        public string UniLicenseTypeName { get { return UniLicenseType.ToString(); } }

		[XmlPayload]
		public string BrimetoNumber { get; set; }

		[XmlPayload] 
		public string BrimetoID { get; set; }

        [XmlPayload(ElementName = "CompanWideOptions", RequiresSpecialProcessing = true)]
        public CompanyWideOptionList CompanyWideOptions { get; set; }

        #endregion Properties
    }
}
