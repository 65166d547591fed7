/*
 * Supplies an application icon: the first icon embedded in the running executable, read through
 * Shell32 on Windows, and otherwise a built-in resource icon. The PInvoke class also declares
 * user32 calls for bringing windows forward, showing them, and pausing their redraws via
 * WM_SETREDRAW.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DorsaVo.Common.Tools.Ux.Properties;

namespace DorsaVo.Common.Tools.Ux
{
    public class IconHelper
    {
        public IconHelper()
        {
           
        }

        public static Icon GetExecutableIcon()
        {
            // Defaults to the large size.
            return GetExecutableIcon( false );
        }

        public static Icon GetExecutableIcon( bool getSmall )
        {
            IntPtr largeIcon = IntPtr.Zero;
            IntPtr smallIcon = IntPtr.Zero;
            string appPath = Application.ExecutablePath;

            // Shell32 exists only on Windows; elsewhere the resource icon below is used.
            if ( !string.IsNullOrEmpty( appPath ) && PInvoke.IsWindows )
            {
                // Index 0 with a count of 1 asks for the first icon only. When extraction is
                // skipped, both handles stay zero and the resource icon is used below.
                int count = PInvoke.ExtractIconEx( appPath, 0, out largeIcon, out smallIcon, 1 );
            }
            Icon icon = null;

            // Only the requested size is used. A missing small icon is replaced by the resource
            // icon, not by the large one.
            if ( getSmall && smallIcon != IntPtr.Zero)
            {
                icon = Icon.FromHandle( smallIcon );
            }
            else if (!getSmall && largeIcon != IntPtr.Zero )
            {
                icon = Icon.FromHandle( largeIcon );
            }

            if ( icon == null )
            {
                icon = GetBrimetoIcon();
            }

            return icon;
        }

        public static Icon GetBrimetoIcon()
        {
            return Resources.Brimeto;
        }
    }

    static class PInvoke
    {
        /// <summary>
        /// The values match the Win32 ShowWindow command codes passed as nCmdShow to
        /// ShowWindowAsync. Max and Default share the value 10.
        /// </summary>
        internal enum WindowState
        {
            Hide = 0,
            Normal = 1,
            Minimized = 2,
            Maximized = 3,
            NoActivate = 4,
            Show = 5,
            Minimize = 6,
            MinimizeNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            Max = 10,
            Default = 10
        }

        /// <summary>
        /// True when running on Windows, where user32 and Shell32 can be called.
        /// </summary>
        internal static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [System.Runtime.InteropServices.DllImport( "user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto )]
        private static extern IntPtr SendMessage( IntPtr hWnd, Int32 msg, Int32 wParam, IntPtr lParam );

        /// <summary>
        /// 11 is the Win32 WM_SETREDRAW message: wParam 0 stops the window from redrawing, and 1
        /// lets it redraw again.
        /// </summary>
        private const Int32 WM_SETREDRAW = 11;

        [System.Runtime.InteropServices.DllImport( "user32.dll", EntryPoint = "SetForegroundWindow" )]
        internal static extern Boolean SetForegroundWindow( IntPtr hWnd );

        [System.Runtime.InteropServices.DllImport( "user32.dll", EntryPoint = "ShowWindowAsync" )]
        internal static extern Boolean ShowWindowAsync( IntPtr hWnd, int nCmdShow );

        [System.Runtime.InteropServices.DllImport( "Shell32", EntryPoint = "ExtractIconEx" )]
        internal static extern int ExtractIconEx( string sFile, int iIndex, out IntPtr piLargeVersion, out IntPtr piSmallVersion, int amountIcons );


        /// <summary>
        /// Pair this with EnableWindowPainting, or the window stays frozen. Re-enabling alone does
        /// not repaint what changed in the meantime.
        /// </summary>
        internal static void DisableWindowPainting( IntPtr hWnd )
        {
            PInvoke.SendMessage( hWnd, PInvoke.WM_SETREDRAW, 0, IntPtr.Zero );
        }

        internal static void EnableWindowPainting( IntPtr hWnd )
        {
            IntPtr hresult = PInvoke.SendMessage( hWnd, PInvoke.WM_SETREDRAW, 1, IntPtr.Zero );
        }
    }
}
