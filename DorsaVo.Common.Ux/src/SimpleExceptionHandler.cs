/*
 * Logs an exception, shows it in the standard thread-exception dialog, optionally emails a report,
 * and ends the process when the user aborts or the exception is fatal.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Tools.Ux;

#endregion

namespace DorsaVo.Common.Ux {
	public class SimpleExceptionHandler : ExceptionHandlerUxBase, IExceptionHandler, IExceptionHandlerUx {
		public SimpleExceptionHandler(ILogger logger, ILocalization localization, IConfigurationStore configurationStore)
			: base(logger, localization, configurationStore) {
		}
		public override ExceptionHandlerProcessResult Process(Exception exception, ExceptionHandlerArgs args) {
			logger.LogException("Unhandled exception", exception);
			DialogResult result;
			using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(exception)) {
				// Runs before args.Caption is read so the dialog title reflects whatever defaults
				// it applies.
				SetDefaultExceptionHandlerValues(args);
				dialog.Text = args.Caption;
				result = dialog.ShowDialog();
				if (CanSendEmail()) {
					DialogResult sendEmailMessageResult = MessageBox.Show(localization.Get<String>("ExceptionMessageSendEmail", GetType()), localization.Get<String>("ExceptionMessageSendEmailCaption", GetType()), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					// Yes sends the report with a screenshot, No sends it without one, and Cancel
					// sends nothing.
					if (sendEmailMessageResult == DialogResult.Yes || sendEmailMessageResult == DialogResult.No) {
						String address = ReadFromEmailAddress();
						if (sendEmailMessageResult == DialogResult.Yes) {
							// The screenshot is disposed when this block ends, after SendEmail has
							// returned.
							using (Image screenshot = GetScreenshot()) {
								Screenshot = screenshot;
								IncludeScreenshotInEmail = true;
								bool isSuccess = SendEmail(exception, address);
							}
						} else {
							Screenshot = null;
							IncludeScreenshotInEmail = false;
							bool isSuccess = SendEmail(exception, address);
						}
					}
				}
				// Environment.Exit does not return, so the process ends here with args.ExitCode
				// instead of reaching the return below.
				if (result == DialogResult.Abort || args.IsFatal) {
					logger.Log("Application exit", LoggerLevel.Warning);
					Environment.Exit(args.ExitCode);
				}
			}
			return result == DialogResult.Abort ?
				ExceptionHandlerProcessResult.Exit : ExceptionHandlerProcessResult.Ignore;
		}
	}
}
