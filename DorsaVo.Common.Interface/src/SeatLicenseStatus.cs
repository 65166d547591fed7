/*
 * States of a seat license; NotASeat is 0, and the rest count 1 to 3.
 */
namespace DorsaVo.Common.Interface
{
    public enum SeatLicenseStatus
    {
        NotASeat = 0,
        IsActive,
        ExpiringSoon,
        IsExpired
    }
}
