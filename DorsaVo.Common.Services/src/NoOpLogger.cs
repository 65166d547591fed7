/*
 * An ILogger that records nothing: log and clear calls return at once, queries return empty
 * results and IsLoggingEnabled is false for every level. The two settable properties only hold
 * what is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class NoOpLogger: ILogger
    {
		public NoOpLogger()
        {
        }
		public bool IncludeCallingInformation { get; set; }

        public LoggerLevel LoggingLevel { get; set; }

        /// <summary>
        /// Reports the current time on every read, so the value never stays fixed at a session
        /// start.
        /// </summary>
        public DateTime LogSessionStarted
        {
            get { return DateTime.Now; }
        }

        public DateTime LogSessionStartedUtc
        {
            get { return DateTime.UtcNow; }
        }

        public void ClearMessageLog()
        {
        }

        public void ClearMessageLog(int keepCount)
        {
        }

        public void DeleteMessageLog()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true without acting on the event.
        /// </summary>
        public bool EventBrokerLog(object sender, string eventTopic, DorsaVo.Common.Interface.EventBrokerArgs e)
        {
            return true;
        }

        /// <summary>
        /// A fresh empty list on each call, so a caller that adds to it does not change later
        /// results.
        /// </summary>
        public System.Collections.IList GetLogEntries()
        {
            return new List<string>();
        }

        public System.Collections.IList GetLogEntries(string fileName)
        {
            return new List<string>();
        }

        /// <summary>
        /// lastCount is ignored.
        /// </summary>
        public System.Collections.IList GetLogEntries(int lastCount)
        {
            return GetLogEntries();
        }

        public string GetLogEntriesAsString(int lastCount)
        {
            return string.Empty;
        }

        public string GetLogEntriesAsString()
        {
            return string.Empty;
        }

        public void Initialize()
        {
        }

        public bool IsLoggingEnabled(LoggerLevel level)
        {
            return false;
        }

        public void Log(object message)
        {
        }

        public void Log(object message, LoggerLevel level)
        {
        }

        public void Log(object message, StackFrame callingStackFrame, LoggerLevel level)
        {
        }

        public void LogException(object message, Exception exception)
        {
        }

        public void LogException(object message, Exception exception, LoggerLevel level)
        {
        }

    }
}
