/*
 * Adds Windows Forms behavior to the shared exception handler. It hooks UI-thread exceptions into
 * the base Process pipeline, lets a UI flag veto email sending, puts caller-supplied data ahead of
 * the exception details in the email body, and can attach a PNG screenshot. Screenshot and
 * IncludeScreenshotInEmail are plain properties read only when attachments are built, so a
 * screenshot must be assigned before that step. GetScreenshot chooses what to capture from
 * ScreenShotMode.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;

namespace DorsaVo.Common.Tools.Ux
{
    public abstract class ExceptionHandlerUxBase : ExceptionHandlerBase 
    {
        #region Construction and Destruction


        public ExceptionHandlerUxBase( ILogger logger, ILocalization localization, IConfigurationStore configurationStore )
            : base( logger, localization, configurationStore )
        {
            // Email controls start enabled and captures cover every monitor.
            // IncludeScreenshotInEmail keeps its default of false, so no screenshot is attached
            // until a caller turns it on.
            ShowEmailControls = true;
            ScreenShotMode = ScreenShotModes.AllMonitors;
        }

        #endregion

        #region Protected Methods (1) 

        protected override bool CanSendEmail()
        {
            // Email is allowed only when the base check passes and ShowEmailControls is true, so
            // clearing the flag blocks email even when the base would allow it.
            return base.CanSendEmail() ? ShowEmailControls : false;
        }

        #endregion Protected Methods 

        #region Public Methods (1) 

        public override void AttachEventHandlers( bool useExceptionHandlerDuringDebugging )
        {
            base.AttachEventHandlers( useExceptionHandlerDuringDebugging );

            if ( OkToAttachEventHandlers( useExceptionHandlerDuringDebugging ) )
            {
                // Application.ThreadException receives exceptions left unhandled on the Windows
                // Forms UI thread. Each call that passes the check adds one more subscription.
                Application.ThreadException += ThreadHandleException;
            }
        }
        
        #endregion Public Methods 

        #region Properties and Indexers
        #endregion

        #region Methods
        #region Public

        public Image Screenshot { get; set; }

        public bool IncludeScreenshotInEmail { get; set; }

        /// <summary>
        /// This can be overridden to change the screenshots that are included
        /// in an email.  This is just an example
        /// </summary>
        /// <returns></returns>
        protected override void AddAttachments()
        {
            base.AddAttachments();

            MemoryStream stream = null;

            if ( IncludeScreenshotInEmail )
            {
                if ( Screenshot != null )
                {
                    // The stream must stay open here because the Attachment reads its content from
                    // it when the message is sent.
                    stream = new MemoryStream();

                    Screenshot.Save( stream, ImageFormat.Png );

                    // Reset the stream position back to beginning (for the attachment)
                    stream.Position = 0;

                    SendExceptionEmail.Attachments.Add( new Attachment( stream, "Screenshot.png", "image/png" ) );
                }
            }
        }

        public bool ShowEmailControls { get; set; }

        public ScreenShotModes ScreenShotMode { get; set; }

        public IExceptionHandlerUserDefined UserDefined { get; set; }

        #endregion
        #endregion

        #region Fields
        #endregion
        #region Helpers

        protected virtual Image GetScreenshot()
        {
            switch ( ScreenShotMode )
            {
                case ScreenShotModes.AllMonitors:
                    return ScreenshotHelper.SnapAllMonitorScreenshot();
                case ScreenShotModes.AllOpenForms:
                    return ScreenshotHelper.SnapAllOpenFormsScreenshot();
                case ScreenShotModes.FirstOpenForm:
                    return ScreenshotHelper.SnapFirstOpenFormScreenshot();
                case ScreenShotModes.PrimaryMonitor:
                    return ScreenshotHelper.SnapPrimaryMonitorScreenshot();
                default:
                    // Any mode value not listed falls back to capturing all monitors, the same as
                    // the constructor's default.
                    return ScreenshotHelper.SnapAllMonitorScreenshot();
            }
        }

        protected override void GetEmailBodyInternal( StringBuilder body, Exception exception )
        {
            if ( UserDefined != null )
            {
                // User data comes first, followed by a line break and one blank line that separate
                // it from the exception details.
                body.Append( UserDefined.Data );
                body.AppendLine();
                body.AppendLine();
            }

            // Exception Details
            body.Append( ExceptionDetails( exception ) );
        }

        private void ThreadHandleException( object sender, ThreadExceptionEventArgs e )
        {
            // The result of Process is not used, so any reaction to the exception happens inside
            // Process.
            var result = Process( e.Exception );
        }
        #endregion

    }
}
