/*
 * Sends diagnostics to a remote server through the communications manager resolved from
 * CreationFactory: an echo round trip and two ways of building a bug report. Each method looks the
 * manager up at call time, and when the factory returns null it sends nothing and logs nothing.
 * The echo asks for a reply and checks its text against what was sent. Bug reports are sent
 * without expecting a reply, and only the send result is logged.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using System;

namespace Brimeto.QuickLink.Core.ExceptionHandler
{
    public static class ExceptionHandlerHelper
    {
        /// <summary>
        /// Send an echo to the server
        /// </summary>
        public static string SendEcho()
        {
            // Stays empty unless every check below passes, so a missing manager, a failed send or
            // a mismatched echo all give the caller an empty string.
            string retVal = "";
            string echoSequence = "This is an echo to the server - ";
            EchoPayload payload = new EchoPayload(echoSequence);

            var commManager = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkCommunicationsManager>();
            if (commManager != null)
            {
                // Sent with MustRespond, unlike the bug reports below, because the reply in result
                // is parsed and compared.
                IMessage message = new QuickLinkMessage<EchoPayload>(payload, 103, 254, MustRespondType.MustRespond, new MessageVector(MessageVectorEnum.Remote));
                string result = null;
                var success = commManager.SendMessage(message, out result);
                if (success == true)
                {
                    // Rebuilds a message from the reply string. Its payload text is compared with
                    // the sent text after trimming both, using the default case-sensitive
                    // String.Compare.
                    QuickLinkMessage<EchoPayload> resultPayload = new QuickLinkMessage<EchoPayload>(result);
                    if (String.Compare(payload.Text.Trim(), resultPayload.Payload.Text.Trim()) == 0)
                    {
                        retVal = "success - echo sent to the server, and received";
                    }

                }
            }

            return retVal;
        }

        /// <summary>
        /// Copies an already captured exception into a bug report. Contact fields and the message
        /// are left empty, and IsLicenseIssue is false.
        /// </summary>
        public static void SendException(IExceptionMessage exceptionMessage)
        {
            Brimeto.QuickLink.Messages.Management.SendBugReportPayload sendReport = new Messages.Management.SendBugReportPayload();
            var commManager = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkCommunicationsManager>();
            if (commManager != null)
            {
                sendReport.Product = exceptionMessage.Product;
                sendReport.ProductVersion = exceptionMessage.ProductVersion;
                sendReport.ContactEMail = string.Empty;
                sendReport.ContactName = string.Empty;
                sendReport.ContactPhone = string.Empty;
                sendReport.Message = string.Empty;
                if (exceptionMessage.Image != null)
                {
                    // The screenshot is attached only when one is present, and it is encoded as
                    // PNG.
                    sendReport.SetScreenShot(exceptionMessage.Image, System.Drawing.Imaging.ImageFormat.Png);
                }
                sendReport.IsLicenseIssue = false;
                sendReport.StackTrace = exceptionMessage.StackTrace;
                sendReport.OSVersion = DorsaVo.Common.Tools.OperatingSystemHelper.DisplayName();
                sendReport.IsRunningAsLocalAdmin = DorsaVo.Common.Tools.OperatingSystemHelper.IsRunningAsLocalAdmin();
                sendReport.ProcessArchitecture = DorsaVo.Common.Tools.OperatingSystemHelper.ProcessArchitecture();
                // Joins the parts with a newline and a line of 25 dashes. For
                // AdditionalInformation "A" and LoadedAssembles "B" the result is "A", a newline,
                // 25 dashes, then "B" with no break after the dashes.
                sendReport.TechnicalDetails = string.Format("{0}{1}{2}{3}", exceptionMessage.AdditionalInformation, System.Environment.NewLine, new string('-', 25), exceptionMessage.LoadedAssembles);
                IMessage message = new QuickLinkMessage<Brimeto.QuickLink.Messages.Management.SendBugReportPayload>(sendReport, 112, 254, MustRespondType.MustNotRespond, new MessageVector(MessageVectorEnum.Remote));
                string result = null;
                // The reply string is never read. Only the success flag is used, for the log entry
                // below.
                var success = commManager.SendMessage(message, out result);

                DorsaVo.Common.Interface.EventBroker.Log(string.Format("Sending Exception to server, with success {0}", success), DorsaVo.Common.Interface.LoggerLevel.Information);
            }
        }
        /// <summary>
        /// Variant for a live exception with contact details from the user. The product comes from
        /// IProductInformation, and ExceptionHelper derives the stack trace from the exception
        /// itself.
        /// </summary>
        public static void SendException(Exception exception, System.Drawing.Image screenshot, string logMessages, string technicalData, string contactEmail, string contactName, string contactPhone, string message)
        {
            Brimeto.QuickLink.Messages.Management.SendBugReportPayload sendReport = new Messages.Management.SendBugReportPayload();
            IProductInformation productInformation = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            var commManager = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkCommunicationsManager>();
            if (commManager != null)
            {
                sendReport.Product = productInformation.Product;
                sendReport.ContactEMail = contactEmail;
                sendReport.ContactName = contactName;
                sendReport.ContactPhone = contactPhone;
                sendReport.Message = message;
                if (screenshot != null)
                {
                    sendReport.SetScreenShot(screenshot, System.Drawing.Imaging.ImageFormat.Png);
                }
                sendReport.IsLicenseIssue = false;
                sendReport.StackTrace = DorsaVo.Common.Tools.ExceptionHelper.GetStackTrace(exception);
                sendReport.OSVersion = DorsaVo.Common.Tools.OperatingSystemHelper.DisplayName();
                sendReport.IsRunningAsLocalAdmin = DorsaVo.Common.Tools.OperatingSystemHelper.IsRunningAsLocalAdmin();
                sendReport.ProcessArchitecture = DorsaVo.Common.Tools.OperatingSystemHelper.ProcessArchitecture();
                // Here the technical details are only the log messages, with no separator or
                // assembly list.
                sendReport.TechnicalDetails = logMessages;
                IMessage reportMessage = new QuickLinkMessage<Brimeto.QuickLink.Messages.Management.SendBugReportPayload>(sendReport, 112, 254, MustRespondType.MustNotRespond, new MessageVector(MessageVectorEnum.Remote));
                string result = null;
                var success = commManager.SendMessage(reportMessage, out result);

                DorsaVo.Common.Interface.EventBroker.Log(string.Format("Sending Exception to server, with success {0}", success), DorsaVo.Common.Interface.LoggerLevel.Information);
            }
        }
    }
}
