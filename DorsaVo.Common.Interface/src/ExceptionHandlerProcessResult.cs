/*
 * Tells whether to go on or stop after an exception is handled. The aliases share the values of
 * the two members.
 */
namespace DorsaVo.Common.Interface
{
    public enum ExceptionHandlerProcessResult
    {
        Continue,
        Abort,

        Ignore = Continue,
        Exit = Abort,
        ExitProcess = Abort
    }
}
