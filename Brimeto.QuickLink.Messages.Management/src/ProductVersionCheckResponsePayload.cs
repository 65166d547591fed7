/*
 * Carries one serialized Valid flag as the answer to a version check.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class ProductVersionCheckResponsePayload : MessagePayloadBase
    {
        [XmlPayload()]
        public bool Valid { get; set; }
    }
}
