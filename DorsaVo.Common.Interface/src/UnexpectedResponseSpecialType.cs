/*
 * Special handling for unexpected responses; None is another name for DoNothing, value 0.
 */
namespace DorsaVo.Common.Interface
{
    public enum UnexpectedResponseSpecialType
    {
        DoNothing,
        DeleteLicense,

        None = DoNothing,
        CloseClient = 2,
        NotifyPastUserTheirPriorLicenseSeatIsNowActive = 3,
    }
}
