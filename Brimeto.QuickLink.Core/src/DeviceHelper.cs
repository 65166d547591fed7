/*
 * Turns a device type into a localized display label by looking up a resource key built from the
 * enum value's name.
 */
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Device extension methods
    /// </summary>
    public static class DeviceHelper
    {
        public static string DisplayName(DeviceType deviceType, ILocalization localization)
        {
            // The key is the enum name plus "_LBL", looked up under the DeviceType type; for
            // example, DeviceType.Invalid becomes "Invalid_LBL".
            return localization.Get<string>(string.Format("{0}_{1}", deviceType, "LBL"), typeof(DeviceType));
        }
    }
}
