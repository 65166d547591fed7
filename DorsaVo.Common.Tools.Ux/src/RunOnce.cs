/*
 * Detects another running instance of the current program by process name. If one exists, it
 * restores a window of a matching process and then calls ProcessHelper.Kill.
 */
using System;
using System.Diagnostics;

namespace DorsaVo.Common.Tools.Ux
{
    public static class RunOnce
    {
        #region Methods

        /// <summary>
        /// Call this method in your main program entry point
        /// </summary>
        public static void CheckForApplicationAlreadyRunning()
        {
            Process currentRunningProcess = Process.GetCurrentProcess();
            var processes = Process.GetProcessesByName( currentRunningProcess.ProcessName );

            // The list includes the current process, so a length above 1 means at least one other
            // process shares the name.
            if ( processes.Length > 1 )
            {
                foreach ( var process in processes )
                {
                    if ( ( process.MainWindowHandle != IntPtr.Zero ) ||
                         ( process.MainWindowHandle != currentRunningProcess.MainWindowHandle ) )
                    {
                        WindowHelper.RestoreWindow( process.MainWindowHandle );
                        // Only the first process that passes the handle test has its window
                        // restored.
                        break;
                    }
                }

                ProcessHelper.Kill();
            }
        }

        #endregion
    }
}
