// Stands in for the missing ScreenshotHelper, written from its callers (ExceptionHandlerUxBase).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DorsaVo.Common.Tools.Ux
{
    /// <summary>
    /// Takes screenshots of screens or of the application's open forms. Each method returns a new
    /// image, or null when there is nothing to capture or the screen cannot be read.
    /// </summary>
    public static class ScreenshotHelper
    {
        #region Methods

        /// <summary>
        /// Captures the whole virtual screen, every monitor included.
        /// </summary>
        public static Image SnapAllMonitorScreenshot()
        {
            return SnapArea( SystemInformation.VirtualScreen );
        }

        /// <summary>
        /// Captures the smallest area that holds every visible open form.
        /// </summary>
        public static Image SnapAllOpenFormsScreenshot()
        {
            Rectangle area = Rectangle.Empty;

            foreach ( Form form in Application.OpenForms )
            {
                if ( !form.Visible )
                {
                    continue;
                }

                area = area.IsEmpty ? form.Bounds : Rectangle.Union( area, form.Bounds );
            }

            return SnapArea( area );
        }

        /// <summary>
        /// Captures the first open form.
        /// </summary>
        public static Image SnapFirstOpenFormScreenshot()
        {
            if ( Application.OpenForms.Count == 0 )
            {
                return null;
            }

            return SnapArea( Application.OpenForms[0].Bounds );
        }

        /// <summary>
        /// Captures the primary monitor.
        /// </summary>
        public static Image SnapPrimaryMonitorScreenshot()
        {
            return SnapArea( Screen.PrimaryScreen.Bounds );
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Copies the given screen area into a new bitmap.
        /// </summary>
        private static Image SnapArea( Rectangle area )
        {
            if ( area.Width <= 0 || area.Height <= 0 )
            {
                return null;
            }

            Bitmap bitmap = new Bitmap( area.Width, area.Height, PixelFormat.Format32bppArgb );

            try
            {
                using ( Graphics graphics = Graphics.FromImage( bitmap ) )
                {
                    graphics.CopyFromScreen( area.Location, Point.Empty, area.Size );
                }
            }
            catch ( Exception )
            {
                // A screen that cannot be read (no desktop, a locked session) gives no screenshot
                // rather than a second exception inside the exception handler.
                bitmap.Dispose();
                return null;
            }

            return bitmap;
        }

        #endregion
    }
}
