// Stands in for the missing GEHMessages: the log messages of the global exception handler.
namespace DorsaVo.Common.Ux
{
    public static class GEHMessages
    {
        public const string ExceptionHandlerIsNull = "No IExceptionHandlerUx is bound in the creation factory; the application exits.";
    }
}
