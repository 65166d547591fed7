/*
 * Kinds of device; zero is Invalid, the enum's default value.
 */
namespace Brimeto.QuickLink.Core
{
    public enum DeviceType
    {
        Invalid = 0,
        AllTrakMobile = 1,
        VulcanControllers = 2
    }
}
