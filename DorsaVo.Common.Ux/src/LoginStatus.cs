/*
 * Login outcomes; Unknown comes first, so it is the default zero value.
 */
namespace DorsaVo.Common.Ux
{
    public enum LoginStatus { Unknown, Success, FailedBadData, FailedCanceled }
}
