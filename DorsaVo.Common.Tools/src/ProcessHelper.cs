/*
 * Starts external processes and kills processes, reporting start failures as a bool plus an
 * optional error shown through EventBroker. Every Start and StartAndWaitForExit overload funnels
 * into the five-argument Start. That method starts the process, optionally captures its standard
 * output, and optionally waits and checks the exit code. It turns Win32Exception codes into
 * localized messages when a localization is supplied. The StartAndWaitForExit variants fix
 * waitForExit to true, with showErrorMessage defaulting to true.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    public static class ProcessHelper
    {
        private const int ERROR_ACCESS_DENIED = 5;

        private const int ERROR_FILE_NOT_FOUND = 2;

        public static void Kill()
        {
            // Kills the calling process itself.
            ProcessHelper.Kill(Process.GetCurrentProcess());
        }

        public static void Kill(Process processToKill)
        {
            if (processToKill != null)
            {
                processToKill.Kill();
            }
        }

        public static bool Start(string fileName, ILocalization localization)
        {
            // Defaults: do not wait, and show errors.
            return ProcessHelper.Start(fileName, false, true, localization);
        }

        public static bool Start(string fileName, bool waitForExit, ILocalization localization)
        {
            return ProcessHelper.Start(fileName, waitForExit, true, localization);
        }

        public static bool Start(ProcessStartInfo startInformation, bool waitForExit, bool showErrorMessage, ILocalization localization) 
		{
			string output;
			return Start(startInformation, waitForExit, showErrorMessage, localization, out output);
		}

		public static bool Start(string fileName, bool waitForExit, bool showErrorMessage, ILocalization localization)
		{
		    string output;
            return ProcessHelper.Start(new ProcessStartInfo(fileName), waitForExit, showErrorMessage, localization, out output);
		}

		public static bool Start(ProcessStartInfo startInformation, bool waitForExit, bool showErrorMessage, ILocalization localization, out string outputText)
		{
			bool success = true;
			outputText = string.Empty;
			string message = string.Empty;

            try
            {
                // Process.Start returns null when no new process is started, a case the branches
                // below handle. Disposing the Process releases its handle without ending the
                // started program.
                using (Process process = Process.Start(startInformation))
                {
                    if (startInformation.RedirectStandardOutput && process != null)
                    {
                        // Output is read to its end before WaitForExit, because waiting first
                        // could block once the child fills the output pipe. This read blocks until
                        // the child closes its output, even when waitForExit is false.
                        outputText = process.StandardOutput.ReadToEnd();
                    }

                    if (waitForExit && process == null)
                    {
                        // A missing Process object fails the wait without a message, so nothing is
                        // shown or logged.
                        success = false;
                    }
                    else if (waitForExit)
                    {
                        process.WaitForExit();

                        // E.g. exit code 1 builds a message naming the file, arguments and code,
                        // and returns false; this message can be shown but is not logged.
                        if (process.ExitCode != 0)
                        {
                            message = string.Format("Problem with running process '{0} {1}'.ExitCode = {2}", startInformation.FileName, startInformation.Arguments, process.ExitCode);
                            success = false;
                        }
                    }
                }
            }
            catch (Win32Exception originalException)
            {
                message = originalException.Message;

                // Only Win32Exception is caught, so other exceptions from Process.Start reach the
                // caller. Codes 2 and 5 get a localized template with the system message filled in
                // when localization is non-null; otherwise the system message stands.
                switch (originalException.NativeErrorCode)
                {
                    case ERROR_FILE_NOT_FOUND:
                        if (localization != null)
                        {
                            message = string.Format(localization.Get<string>(SystemLayer.Localization.ProcessHelper_FileNotFound, typeof(ProcessHelper)), originalException.Message);
                        }
                        break;

                    case ERROR_ACCESS_DENIED:

                        if (localization != null)
                        {
                            message = string.Format(localization.Get<string>(SystemLayer.Localization.ProcessHelper_AccessDenied, typeof(ProcessHelper)), originalException.Message);
                        }

                        break;

                    default:
                        message = originalException.Message;
                        break;
                }

                // Every caught start failure is logged at Fatal level, whether or not it is shown.
                EventBroker.LogException(message, originalException, LoggerLevel.Fatal);

                success = false;
            }

            if (showErrorMessage)
            {
                // The error is raised only when a message exists, so a null process or a clean run
                // shows nothing.
                if (!string.IsNullOrEmpty(message))
                {
                    EventBroker.Fire(null, SystemLayer.Interface.Action.ShowError, new EventBrokerArgs(message));
                }
            }

            return success;
        }

        public static bool StartAndWaitForExit(string fileName, ILocalization localization)
        {
            // Waits for exit and shows errors by default.
            return ProcessHelper.StartAndWaitForExit(fileName, true, localization);
        }

        public static bool StartAndWaitForExit(ProcessStartInfo startInfo, ILocalization localization)
        {
            return ProcessHelper.StartAndWaitForExit(startInfo, true, localization);
        }

        public static bool StartAndWaitForExit(string fileName, bool showErrorMessage, ILocalization localization)
        {
            return ProcessHelper.Start(fileName, true, showErrorMessage, localization);
        }

        public static bool StartAndWaitForExit(ProcessStartInfo startInfo, bool showErrorMessage, ILocalization localization)
        {
            string output;
            return ProcessHelper.Start(startInfo, true, showErrorMessage, localization, out output);
        }
    }
}
