/*
 * Describes a logger with a minimum LoggerLevel, a session start time in local and UTC form, and
 * an option to include calling information. Messages are written with Log and LogException, either
 * at a level or with a given StackFrame. They are read back with GetLogEntries or as one string,
 * optionally limited to a last count, and can be cleared, partly kept, or deleted.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Diagnostics;

    #endregion Using Directives

    public interface ILogger
    {
        #region Properties

        bool IncludeCallingInformation { get; set; }

        LoggerLevel LoggingLevel { get; set; }

        DateTime LogSessionStarted { get; }

        DateTime LogSessionStartedUtc { get; }

        #endregion Properties

        void ClearMessageLog();

        void ClearMessageLog(int keepCount);

        void DeleteMessageLog();

        void Dispose();

        /// <summary>
        /// EventBrokerLog has the shape of an event handler with a topic and returns a bool.
        /// </summary>
        bool EventBrokerLog(object sender, string eventTopic, EventBrokerArgs e);

        IList GetLogEntries();

        IList GetLogEntries(string fileName);

        IList GetLogEntries(int lastCount);

        string GetLogEntriesAsString();

        string GetLogEntriesAsString(int lastCount);

        void Initialize();

        bool IsLoggingEnabled(LoggerLevel level);

        void Log(object message);

        void Log(object message, LoggerLevel level);

        void Log(object message, StackFrame callingStackFrame, LoggerLevel level);

        void LogException(object message, Exception exception);

        void LogException(object message, Exception exception, LoggerLevel level);
    }
}
