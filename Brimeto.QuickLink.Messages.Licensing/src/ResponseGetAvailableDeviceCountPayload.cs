/*
 * Response payload with a device count and a device value, both integers mapped through
 * XmlPayload, which the constructor sets to zero.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseGetAvailableDeviceCountPayload : MessagePayloadBase
    {
        public ResponseGetAvailableDeviceCountPayload()
            : base()
        {
            this.NumDevices = 0;
            this.Device = 0;
        }

        [XmlPayload]
        public int NumDevices { get; set; }

        [XmlPayload]
        public int Device { get; set; }
    }
}
