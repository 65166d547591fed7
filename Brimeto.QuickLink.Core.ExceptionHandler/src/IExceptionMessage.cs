/*
 * Read-only description of a captured exception, with stack trace, optional screenshot, assembly
 * list and product details that SendException copies into a bug report.
 */
using DorsaVo.Common.Interface;
using System.Drawing;

namespace Brimeto.QuickLink.Core.ExceptionHandler
{
    public interface IExceptionMessage
    {
        string ExceptionType { get; }
        Product Product { get; }
        Image Image { get; }
        string AdditionalInformation { get; }
        string StackTrace { get; }
        string StackTraceHash { get; }
        string LoadedAssembles { get; }
        string ProductVersion { get; }
    }
}
