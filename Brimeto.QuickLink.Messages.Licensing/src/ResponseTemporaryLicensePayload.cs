/*
 * Temporary-license reply giving whether the product supports a temporary license, under element
 * ProductSupports, and the expiration date, under element ExpiresUTC.
 */
using System;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseTemporaryLicensePayload : MessagePayloadBase
    {
        #region Payload
        
        [XmlPayload(ElementName = "ProductSupports")]
        public bool ProductSupportsTemporaryLicense { get; set; }

        [XmlPayload(ElementName = "ExpiresUTC")]
        public DateTime ExpirationDate { get; set; }

        #endregion Payload
    }
}
