/*
 * Temporary-license request whose two properties map onto one Product element: the Product value
 * is written as its int ID attribute and the name as its Name attribute.
 */
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class RequestTemporaryLicensePayload : MessagePayloadBase
    {
        #region Payload

        [XmlPayload(ElementName = "Product", AttributeName = "ID", XmlType = typeof(int))]
        public Product Product { get; set; }

        [XmlPayload(ElementName = "Product", AttributeName = "Name")]
        public string Name { get; set; }

        #endregion Payload
    }
}
