namespace DorsaVo.Common.Interface
{
    public enum ExceptionHandlerProcessResult
    {
        Continue,
        Abort
    }
}
