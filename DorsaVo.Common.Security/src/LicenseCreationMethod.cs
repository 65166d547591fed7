/*
 * Names how a license was created. Invalid is zero, the enum's default value.
 */
namespace DorsaVo.Common.Security
{
    public enum LicenseCreationMethod
    {
        Disk = 3,
        EMail = 2,
        Internal = 4,
        Internet = 1,
        Invalid = 0
    }
}
