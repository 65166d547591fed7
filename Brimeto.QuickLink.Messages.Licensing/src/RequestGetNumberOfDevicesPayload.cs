/*
 * Request payload carrying a device number as an int, starting at 0; DeviceType reads that number
 * back as a DeviceType through EnumHelper.FromInt.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class RequestGetNumberOfDevicesPayload : MessagePayloadBase
    {
        public RequestGetNumberOfDevicesPayload()
        {
            device = 0;
        }

        #region Payload

        [XmlPayload()]
        public int device { get; set; }

        public DeviceType DeviceType
        {
            get
            {
                return EnumHelper.FromInt<DeviceType>(device);
            }
        }

        #endregion Payload
    }
}
