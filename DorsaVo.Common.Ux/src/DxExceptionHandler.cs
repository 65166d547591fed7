/*
 * Shows a modal exception dialog for an unhandled exception, logs it, optionally emails it, and
 * may end the process. Process fills the dialog from the args after base defaults are applied, and
 * also from the base class's screenshot, stored sender address and email availability. It logs the
 * exception before showing the dialog. Once the user closes it, a send request goes through
 * SendException, which also saves a well-formed sender address for the next dialog. The interface
 * members are implemented explicitly and forward to the base class.
 */
namespace DorsaVo.Common.Ux
{
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Interface.Ux;
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Tools.Ux;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Adds a dialog-based processing path to the shared UX base; state such as user-defined data,
    /// screenshot and sender address is held by the base class.
    /// </summary>
    public class DxExceptionHandler : ExceptionHandlerUxBase, IExceptionHandler, IExceptionHandlerUx
    {
        public DxExceptionHandler(ILogger logger, ILocalization localization, IConfigurationStore configurationStore)
            : base(logger, localization, configurationStore)
        {
            // empty
        }

        /// <summary>
        /// Requires non-null args; returns Continue when the user does not abort and the error is
        /// not fatal.
        /// </summary>
        public override ExceptionHandlerProcessResult Process(Exception exception, ExceptionHandlerArgs args)
        {
            GuardAgainst.ArgumentIsNull(args, "args");

            DialogResult intent;
            // The dialog is disposed only after the send step, which reads its properties, so that
            // step must stay inside this block.
            using (DxThreadExceptionDialog dialog = new DxThreadExceptionDialog())
            {
                InitializeExceptionDialog(exception, args, dialog);
                // Logging happens before ShowDialog, so the record exists even while the modal
                // dialog blocks.
                LogException(exception);
                intent = dialog.ShowDialog();

                if (dialog.SendEmail)
                {
                    SendException(exception, dialog);
                }

                // A fatal error ends the process with args.ExitCode whatever the user chose; for
                // example, IsFatal true with an OK result still exits.
                if (intent == DialogResult.Abort || args.IsFatal)
                {
                    logger.Log("Closing Application due to IsExit DXThreadExceptionDialog Result(Exit).", LoggerLevel.Trace);
                    Environment.Exit(args.ExitCode);
                }
            }

            if (intent == DialogResult.Abort)
            {
                return ExceptionHandlerProcessResult.ExitProcess;
            }

            return ExceptionHandlerProcessResult.Continue;
        }

        protected virtual void SendException(Exception exception, DxThreadExceptionDialog dialog)
        {
            string emailText = string.Empty;
            if (base.UserDefined != null)
            {
                string data = base.UserDefined.Data;
            }

            // These are copied into the base class before base.SendEmail so the send reflects the
            // screenshot choice made in the dialog.
            base.IncludeScreenshotInEmail = dialog.IncludeScreenshotInEmail;
            base.Screenshot = dialog.Screenshot;
            bool emailSent = base.SendEmail(exception, dialog.FromEmail);

            // Only a non-empty, well-formed address is saved; InitializeExceptionDialog reads it
            // back to prefill the next dialog.
            if (!string.IsNullOrEmpty(dialog.FromEmail))
            {
                if (EmailHelper.IsEmailAddressWellFormed(dialog.FromEmail))
                {
                    base.WriteFromEmailAddress(dialog.FromEmail);
                }
            }
        }

        private void InitializeExceptionDialog(Exception exception, ExceptionHandlerArgs args, DxThreadExceptionDialog dialog)
        {
            // Defaults must be applied first, because the captions and texts copied below are read
            // from args after this call.
            SetDefaultExceptionHandlerValues(args);
            dialog.Text = args.Caption;
            dialog.WhatHappenedCaption = args.WhatHappenedCaption;
            dialog.HowAffectedCaption = args.HowAffectedCaption;
            dialog.WhatToDoCaption = args.WhatToDoCaption;
            dialog.EmailInformationCaption = args.EmailInformationCaption;

            dialog.DetailText = ExceptionDetails(exception);
            dialog.WhatHappenedText = args.WhatHappenedText;
            dialog.HowAffectedText = args.HowAffectedText;
            dialog.WhatToDoText = args.WhatToDoText;
            dialog.EmailInformationText = args.EmailInformationText;
            dialog.IsFatal = args.IsFatal;

            dialog.Screenshot = GetScreenshot();
            dialog.FromEmail = base.ReadFromEmailAddress();
            // The email controls are shown only when CanSendEmail returns true.
            dialog.ShowEmailControls = CanSendEmail();

            // When the base has no user-defined data, the dialog keeps its own value.
            if (base.UserDefined != null)
            {
                dialog.UserDefined = base.UserDefined;
            }
        }

        private void LogException(Exception exception)
        {
            logger.LogException("Uncaught Widows forms Exception", exception);
        }

        #region IExceptionHandlerUx
        /// <summary>
        /// Explicit interface members are reachable only through interface references, and each
        /// forwards to the base member of the same name.
        /// </summary>
        IExceptionHandlerUserDefined IExceptionHandlerUx.UserDefined { get { return base.UserDefined; } set { base.UserDefined = value; } }
        #endregion

        #region IExceptionHandler

        string IExceptionHandler.GetExceptionDisplayText(ExceptionHandlerDisplayText e)
        {
            return base.GetExceptionDisplayText(e);
        }

        void IExceptionHandler.SetExceptionDisplayText(ExceptionHandlerDisplayText e, string text)
        {
            base.SetExceptionDisplayText(e, text);
        }

        ExceptionHandlerProcessResult IExceptionHandler.Process(Exception e)
        {
            return base.Process(e);
        }

        ISendExceptionEmail IExceptionHandler.SendExceptionEmail { get { return base.SendExceptionEmail; } set { base.SendExceptionEmail = value; } }
        bool IExceptionHandler.ShowEmailControls { get { return base.ShowEmailControls; } set { base.ShowEmailControls = value; } }

        #endregion
    }
}
