/*
 * Handles exceptions for a product. AttachEventHandlers takes a flag for whether the handler is
 * also used while debugging. Process turns an exception, optionally with ExceptionHandlerArgs,
 * into an ExceptionHandlerProcessResult. Display texts are kept per ExceptionHandlerDisplayText
 * key, and email goes through ISendExceptionEmail.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System;

    #endregion Using Directives

    public interface IExceptionHandler
    {
        int DefaultExitCode { get; }

        string ProductName { get; set; }

        ISendExceptionEmail SendExceptionEmail { get; set; }

        bool ShowEmailControls { get; set; }

        bool SupportsEmail { get; }

        void AttachEventHandlers(bool useExceptionHandlerDuringDebugging);

        string ExceptionDetails(Exception exception);

        string GetExceptionDisplayText(ExceptionHandlerDisplayText defaultText);

        void SetExceptionDisplayText(ExceptionHandlerDisplayText defaultText, string value);

        ExceptionHandlerProcessResult Process(Exception exception);

        ExceptionHandlerProcessResult Process(Exception exception, ExceptionHandlerArgs args);
    }
}
