// Stands in for the missing WindowHelper, written from its callers (RunOnce, LoginForm and DxGridControl) over PInvoke.
using System;
using System.Windows.Forms;

namespace DorsaVo.Common.Tools.Ux
{
    /// <summary>
    /// Window restore and painting helpers. On Windows they go through the Win32 calls in
    /// PInvoke; elsewhere (Mono) they use the matching managed calls, as user32 is not there.
    /// </summary>
    public static class WindowHelper
    {
        #region Methods

        /// <summary>
        /// Restores a minimized window to its normal size and brings it to the front. A zero
        /// handle is ignored.
        /// </summary>
        public static void RestoreWindow( IntPtr hWnd )
        {
            if ( hWnd == IntPtr.Zero )
            {
                return;
            }

            if ( PInvoke.IsWindows )
            {
                PInvoke.ShowWindowAsync( hWnd, (int)PInvoke.WindowState.Restore );
                PInvoke.SetForegroundWindow( hWnd );
                return;
            }

            // Only windows of this process can be reached without user32.
            Form form = Control.FromHandle( hWnd ) as Form;

            if ( form != null )
            {
                if ( form.WindowState == FormWindowState.Minimized )
                {
                    form.WindowState = FormWindowState.Normal;
                }

                form.Activate();
            }
        }

        /// <summary>
        /// Stops the control from repainting until EnableWindowPainting is called for it.
        /// </summary>
        public static void DisableWindowPainting( Control control )
        {
            if ( PInvoke.IsWindows )
            {
                PInvoke.DisableWindowPainting( control.Handle );
            }
            else
            {
                control.SuspendLayout();
            }
        }

        /// <summary>
        /// Lets the control repaint again and repaints it with its children.
        /// </summary>
        public static void EnableWindowPainting( Control control )
        {
            if ( PInvoke.IsWindows )
            {
                PInvoke.EnableWindowPainting( control.Handle );
            }
            else
            {
                control.ResumeLayout( true );
            }

            control.Invalidate( true );
        }

        #endregion
    }
}
