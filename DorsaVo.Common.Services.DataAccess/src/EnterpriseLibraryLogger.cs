/*
 * Writes diagnostic entries as XML fragments to a flat file through an Enterprise Library
 * LogWriter, can forward each entry as JSON to a network sink named in configuration, and reads
 * the file back as LoggingEntry lists. The constructor builds the listener and log sources but
 * does not create the writer. StartLogger creates the writer and StopLogger disposes it. Reading,
 * clearing and deleting the file stop the writer first and restart it in a finally block. Every
 * Log and LogException overload ends in the six-argument InternalLog, which starts the writer on
 * first use. The class also registers with the event broker, so other code can log by firing an
 * event.
 */
namespace DorsaVo.Common.Services
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Reflection;
  using System.Text;
  using System.Xml;
  using System.Xml.Linq;
  using Microsoft.Practices.EnterpriseLibrary.Logging;
  using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
  using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
  using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
  using Newtonsoft.Json;
  using DorsaVo.Common.Interface;
  using DorsaVo.Common.Tools;
  
  public class EnterpriseLibraryLogger : ILogger, IDisposable
  {
    /// <summary>
    /// Static, so every instance shares it: one instance's StopLogger nulls it for all, while each
    /// instance keeps its own logging flag.
    /// </summary>
    private static LogWriter logWriter;
    private readonly IProductInformation productInformation;
    private readonly IState state;

    private FlatFileTraceListener logFileListener;
    /// <summary>
    /// True between StartLogger and StopLogger. InternalLog checks it to decide whether to call
    /// Initialize.
    /// </summary>
    private bool logging;
    private LogSource mainLogSource;
    /// <summary>
    /// Built with no listeners and handed to the LogWriter for two of its special-source slots.
    /// </summary>
    private LogSource nonExistantLogSource;
    private IDictionary<string, LogSource> traceSources;
    private LoggingSender loggingSender;
    private IPEndPoint sinkEndPoint;
    /// <summary>
    /// The sink configuration is read once per instance, on the first write. Later configuration
    /// changes are not picked up.
    /// </summary>
    private bool sinkChecked;

    public EnterpriseLibraryLogger(IProductInformation productInformation, IState state)
    {
      this.productInformation = productInformation;
      this.state = state;

      this.LogSessionStarted = DateTime.Now;
      this.LogSessionStartedUtc = DateTime.UtcNow;

      // These defaults hold until Initialize reads the stored levels.
      this.DefaultLoggerLevel = LoggerLevel.Error;
      this.LoggingLevel = LoggerLevel.Error;
      this.StackTraceLevel = LoggerLevel.Error;
      this.IncludeCallingInformation = true;

      // Must run before StartLogger, which passes the sources and dictionary built here to the new
      // LogWriter.
      this.InitializeBasicLogging();
      // Registers this instance so the broker can deliver the subscribed topic to EventBrokerLog.
      EventBroker.Register(this);
    }

    public LoggerLevel DefaultLoggerLevel { get; set; }

    public bool IncludeCallingInformation { get; set; }

    public LoggerLevel LoggingLevel { get; set; }

    public DateTime LogSessionStarted { get; private set; }

    public DateTime LogSessionStartedUtc { get; private set; }

    public LoggerLevel StackTraceLevel { get; set; }

    public void ClearMessageLog()
    {
      this.ClearMessageLog(50);
    }

    /// <summary>
    /// Keeps only the newest keepCount entries. They are read back (that read itself stops and
    /// restarts the writer), turned back into XML fragments, and written as the new file. For
    /// example, 120 entries with keepCount 50 leaves the last 50. A keepCount of 0 or less keeps
    /// every entry. If parsing fails, the single error entry becomes the file's content.
    /// </summary>
    public void ClearMessageLog(int keepCount)
    {
      var list = GetLogEntries(keepCount);
      StringBuilder builder = new StringBuilder();
      foreach (LoggingEntry item in list)
      {
        builder.AppendLine(item.ToXmlEntry());
      }

      string fileName = this.GetLogFileName();

      // The writer is stopped so the file can be deleted and rewritten. The finally block restarts
      // it even if deleting or saving throws.
      this.StopLogger();
      try
      {
        if (File.Exists(fileName))
        {
          File.Delete(fileName);
        }

        bool result = StringHelper.SaveToFile(fileName, builder.ToString(), true);
      }
      finally
      {
        this.StartLogger();
      }
    }

    /// <summary>
    /// Stops the writer before deleting the file. Restarting it then logs a start message.
    /// </summary>
    public void DeleteMessageLog()
    {
      this.StopLogger();
      try
      {
        string fileName = this.GetLogFileName();
        if (File.Exists(fileName))
        {
          File.Delete(fileName);
        }
      }
      finally
      {
        this.StartLogger();
      }
    }

    public void Dispose()
    {
      // Stopping first flushes and releases the static writer before its sources and listener are
      // disposed.
      this.StopLogger();

      this.mainLogSource.Dispose();
      this.nonExistantLogSource.Dispose();
      this.logFileListener.Dispose();
    }

    [EventSubscriber("Common.Logger.LogMessage")]
    public bool EventBrokerLog(object sender, string eventTopic, EventBrokerArgs e)
    {
      bool eventResult = true;

      LogMessageInfo item;

      if (e.Data is LogMessageInfo)
      {
        item = (LogMessageInfo)e.Data;
      }
      else
      {
        eventResult = false;
        item = new LogMessageInfo("No message", LoggerLevel.Error);
      }

      if (item.IsException)
      {
        this.LogException(item.Message, item.Exception, item.Level);
      }
      else
      {
        Log(item.Message, item.StackFrame, item.Level, item.CheckEnabled);
      }

      return eventResult;
    }

    /// <summary>
    /// Reads any file in the log format and returns all of its entries, because a count of 0
    /// disables trimming.
    /// </summary>
    public IList GetLogEntries(string fileName)
    {
      string entries = this.GetLogEntriesXml(fileName);
      return GetLogEntriesFromXml(entries, 0);
    }

    public IList GetLogEntries()
    {
      return this.GetLogEntries(1024);
    }

    public IList GetLogEntries(int lastCount)
    {
      return GetLogEntriesFromXml(GetLogEntriesXml(), lastCount);
    }

    public string GetLogEntriesAsString()
    {
      return this.GetLogEntriesAsString(50);
    }

    public string GetLogEntriesAsString(int lastCount)
    {
      IList list = this.GetLogEntries(lastCount);
      StringBuilder builder = new StringBuilder();
      foreach (LoggingEntry entry in list)
      {
        builder.AppendLine(entry.ToString());
      }

      return builder.ToString();
    }

    public void Initialize()
    {
      this.StartLogger();

      this.LoggingLevel = GetLoggingLevel();
      this.StackTraceLevel = GetStackTraceLoggingLevel();
    }

    /// <summary>
    /// Compares the enums' underlying values: a level passes when its value is at least
    /// LoggingLevel's.
    /// </summary>
    public bool IsLoggingEnabled(LoggerLevel level)
    {
      return level >= this.LoggingLevel;
    }

    public void Log(object message)
    {
      this.InternalLog(message, LoggerLevel.Debug, 0);
    }

    public void Log(object message, LoggerLevel level)
    {
      this.InternalLog(message, level, 0);
    }

    public void Log(object message, StackFrame callingStackFrame, LoggerLevel level)
    {
      this.InternalLog(message, string.Empty, callingStackFrame, level, true, 0);
    }

    public void Log(object message, StackFrame callingStackFrame, LoggerLevel level, bool checkEnabled)
    {
      this.InternalLog(message, string.Empty, callingStackFrame, level, checkEnabled, 0);
    }

    public void LogException(object message, Exception exception)
    {
      // The exception's own stack trace is passed on and replaces any trace captured for the
      // caller.
      GuardAgainst.ArgumentIsNull(exception, "exception");
      var text = ExceptionHelper.GetText(message, exception);

      this.InternalLog(text, exception.StackTrace, LoggerLevel.Error, 0);
    }

    public void LogException(object message, Exception exception, LoggerLevel level)
    {
      GuardAgainst.ArgumentIsNull(exception, "exception");
      var text = ExceptionHelper.GetText(message, exception);

      this.InternalLog(text, exception.StackTrace, level, 0);
    }

    public void StartLogger()
    {
      if (this.logging)
      {
        return;
      }

      // Set before the start message is logged, so InternalLog does not call Initialize again and
      // recurse.
      this.logging = true;

      logWriter = new LogWriter(
        new ILogFilter[] { },
        this.traceSources,
        this.nonExistantLogSource,
        this.nonExistantLogSource,
        this.mainLogSource,
        LoggerLevel.Sink.ToString(),
        false,
        true);

      // The prefix depends only on whether the log file already exists. The message is logged with
      // checkEnabled false, so it is written at any LoggingLevel.
      string prefix = File.Exists(this.GetLogFileName()) ? "NEW" : "NEW NEW";
      this.InternalLog(
        string.Format("{0} Logger initialized {1}", prefix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version),
        string.Empty,
        null,
        LoggerLevel.Debug,
        false,
        0);
    }

    private bool DoShowStackTrace(LoggerLevel level)
    {
      return level >= this.StackTraceLevel;
    }

    /// <summary>
    /// Turns a read failure into a visible entry, so callers get a list instead of an exception.
    /// </summary>
    private static LoggingEntry ExceptionErrorEntry(Exception exception, string message)
    {
      return new LoggingEntry()
      {
        TimeUtc = DateTime.UtcNow,
        Level = LoggerLevel.Error,
        StackTrace = exception.StackTrace,
        Message = string.Format("Error reading log {0}: {1}", message, exception.Message)
      };
    }

    private static void FireDebugEvent(object message, LoggerLevel level)
    {
      // Only levels whose value is at least Error's are fired. Subscriber exceptions are swallowed
      // so logging itself does not throw.
      if (level >= LoggerLevel.Error)
      {
        try
        {
          EventBroker.Fire(null, "Common.Logger.Debug", new EventBrokerArgs(string.Format("{0}: {1}", level, message)));
        }
        catch { }
      }
    }

    /// <summary>
    /// The file holds bare item fragments, so GetLogEntriesXml wraps them in an items root before
    /// this parses them. Any text the formatter writes between fragments becomes text nodes, which
    /// Elements("item") skips.
    /// </summary>
    private static IList GetLogEntriesFromXml(string xml, int lastCount)
    {
      List<LoggingEntry> list = new List<LoggingEntry>();

      try
      {
        var items = XElement.Parse(xml).Elements("item")
          .Select(e =>
            new LoggingEntry
            {
              TimeUtc = DateTime.Parse(e.Element("dateTime").Value),
              Level = (LoggerLevel)Enum.Parse(typeof(LoggerLevel), e.Element("prefix").Value),
              Message = e.Element("message").Value,
              Assembly = e.Element("assembly").Value,
              Type = e.Element("type").Value,
              StackTrace = e.Element("stackTrace") != null ? e.Element("stackTrace").Value : string.Empty,
              Method = e.Element("method").Value,
              FileName = e.Element("fileName").Value,
              Line = Convert.ToInt32(e.Element("line").Value)
            });

        int count = 0;
        // When lastCount is above 0, the first Count() minus lastCount items are skipped. For
        // example, 10 items with lastCount 3 skip 7 and keep items 7 to 9. If lastCount exceeds
        // the count, skipCount is negative and all items are kept. The query is lazy, so Count()
        // and the foreach each run every projection.
        int skipCount = lastCount > 0 ? (items.Count() - lastCount) : 0;
        foreach (var item in items)
        {
          if (count >= skipCount)
          {
            // A line of 0 or less, as written when no file and line information was available,
            // becomes null.
            if (item.Line <= 0)
            {
              item.Line = null;
            }

            list.Add(item);
          }

          count++;
        }
      }
      catch (XmlException e)
      {
        list.Add(ExceptionErrorEntry(e, "Invalid XML"));
      }
      catch (Exception e)
      {
        list.Add(ExceptionErrorEntry(e, "Unknown"));
      }

      return list;
    }

    private string GetLogEntriesXml()
    {
      return this.GetLogEntriesXml(this.GetLogFileName());
    }

    private string GetLogEntriesXml(string fileName)
    {
      // Logged before the writer stops, so it is part of what is read, provided Debug is enabled.
      this.Log("Getting log entries", LoggerLevel.Debug);
      StringBuilder builder = new StringBuilder();
      builder
        .Append(XmlHelper.GetXmlDelaration())
        .Append("<items>");

      this.StopLogger();
      try
      {
        builder.Append(StringHelper.ReadFromFile(fileName));
      }
      finally
      {
        // The restart logs a start message after the read, so that message is not in the returned
        // text.
        this.StartLogger();
      }

      builder.Append("</items>");

      return builder.ToString();
    }

    private string GetLogFileName()
    {
      // GetEntryAssembly can be null, for example under an unmanaged host. The name part is then
      // empty.
      var assemblyName = Assembly.GetEntryAssembly() == null ? null : Assembly.GetEntryAssembly().GetName();
      string assemblyN = assemblyName == null ? string.Empty : assemblyName.Name;

      return DorsaVoProductHelper.LoggingFileName(this.productInformation.Product, assemblyN);
    }

    private static LoggerLevel GetLoggingLevel(string valueName, LoggerLevel defaultLevel)
    {
      var store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
      if (!store.ValueExists(ConfigurationStoreType.Application, "Common.Tools.Logger", valueName))
      {
        // Writes the default into configuration on first use, so the value read back equals the
        // stored default.
        bool result = store.Write(ConfigurationStoreType.Application, "Common.Tools.Logger", valueName, defaultLevel);
      }

      return store.Read(ConfigurationStoreType.Application, "Common.Tools.Logger", valueName, defaultLevel);
    }

    private LoggerLevel GetLoggingLevel()
    {
      return GetLoggingLevel("LoggingLevel", this.DefaultLoggerLevel);
    }

    private string GetStackTrace(LoggerLevel level)
    {
      if (this.DoShowStackTrace(level))
      {
        // Environment.StackTrace covers the whole current thread, including this logger's own
        // frames.
        return Environment.StackTrace;
      }

      return string.Empty;
    }

    private LoggerLevel GetStackTraceLoggingLevel()
    {
      return GetLoggingLevel("StackTraceLevel", this.DefaultLoggerLevel);
    }

    private void InitializeBasicLogging()
    {
      // Each file record is this text wrapped around the message, which is the XML fragment from
      // ToXmlEntry.
      var formatter = new TextFormatter("Timestamp: {timestamp} | Message: {message}");

      this.logFileListener = new FlatFileTraceListener(this.GetLogFileName(), formatter);

      this.mainLogSource = new LogSource("MainSource", SourceLevels.All);
      this.mainLogSource.Listeners.Add(this.logFileListener);

      this.nonExistantLogSource = new LogSource("NonExistantSource");

      this.traceSources = new Dictionary<string, LogSource>();
      // Each key is a level name, matching the category InternalLog adds, so every one of these
      // levels reaches the file listener.
      this.traceSources.Add(LoggerLevel.Sink.ToString(), this.mainLogSource);
      this.traceSources.Add(LoggerLevel.Error.ToString(), this.mainLogSource);
      this.traceSources.Add(LoggerLevel.Info.ToString(), this.mainLogSource);
      this.traceSources.Add(LoggerLevel.Debug.ToString(), this.mainLogSource);
      this.traceSources.Add(LoggerLevel.Verbose.ToString(), this.mainLogSource);
    }

    private void InsertCallingInformation(int callingSkipAdditionalFrames, LoggingEntry loggingEntry)
    {
      // Index 3 plus the extra count reaches the user's caller. For Log(object), the frames are
      // InsertCallingInformation, InternalLog (six arguments), InternalLog (three arguments), Log
      // and then the caller. The three-argument overload adds 1, giving index 4.
      StackFrame frame = new StackFrame(3 + callingSkipAdditionalFrames, true);

      if (frame != null)
      {
        InsertCallingInformation(loggingEntry, frame);
      }
    }

    private void InsertCallingInformation(LoggingEntry loggingEntry, StackFrame frame)
    {
      if (loggingEntry == null || frame == null)
      {
        return;
      }

      MethodBase method = frame.GetMethod();

      if (method == null)
      {
        return;
      }

      loggingEntry.Assembly = method.Module.Assembly.GetName().Name;
      loggingEntry.Type = method.DeclaringType.Name;
      loggingEntry.Method = method.Name;
      loggingEntry.FileName = frame.GetFileName();
      // A trace is captured only when the level meets StackTraceLevel. A non-empty stackTrace
      // argument in InternalLog later overrides it.
      loggingEntry.StackTrace = this.GetStackTrace(loggingEntry.Level);

      if (string.IsNullOrEmpty(loggingEntry.FileName))
      {
        // No file name is available without debug symbols, so a marker is stored instead.
        loggingEntry.FileName = "NONE";
      }

      loggingEntry.Line = frame.GetFileLineNumber();
    }

    private void InternalLog(object message, LoggerLevel level, int callingSkipAdditionalFrames)
    {
      this.InternalLog(message, string.Empty, null, level, true, callingSkipAdditionalFrames + 1);
    }

    private void InternalLog(string message, string stackTrace, LoggerLevel level, int callingSkipAdditionalFrames)
    {
      this.InternalLog(message, stackTrace, null, level, true, callingSkipAdditionalFrames + 1);
    }

    /// <summary>
    /// Runs in this order: guard, lazy Initialize, level filter (skipped when checkEnabled is
    /// false), build the entry, add caller details, apply the explicit trace, fire the optional
    /// debug event, write to the file, then send to the sink.
    /// </summary>
    private void InternalLog(object message, string stackTrace, StackFrame callingStackFrame, LoggerLevel level, bool checkEnabled, int callingSkipAdditionalFrames)
    {
      GuardAgainst.ArgumentIsNull(message, "message");
      if (!this.logging)
      {
        // Initialize also rereads both levels from configuration. Restarts from StartLogger alone
        // do not.
        this.Initialize();
      }

      if (checkEnabled)
      {
        if (!this.IsLoggingEnabled(level))
        {
          return;
        }
      }

      var loggingEntry = new LoggingEntry();

      loggingEntry.TimeUtc = DateTime.UtcNow;
      loggingEntry.Level = level;
      loggingEntry.Message = message.ToString();

      if (callingStackFrame != null)
      {
        this.InsertCallingInformation(loggingEntry, callingStackFrame);
      }
      else if (this.IncludeCallingInformation || this.DoShowStackTrace(level))
      {
        this.InsertCallingInformation(callingSkipAdditionalFrames, loggingEntry);
      }

      if (!string.IsNullOrEmpty(stackTrace))
      {
        loggingEntry.StackTrace = stackTrace;
      }

      // The state flag is read again on every call, so it can be switched at run time.
      if (this.state.GetState<bool>("LoggerFireDebugEvent"))
      {
        FireDebugEvent(loggingEntry.ToString(Environment.NewLine), loggingEntry.Level);
      }

      LogEntry logEntry = new LogEntry();
      // The category is the level name, which selects the matching source in traceSources.
      logEntry.Priority = (int)level;
      logEntry.Categories.Add(level.ToString());
      logEntry.Message = loggingEntry.ToXmlEntry();

      // The static writer can be null while this instance's logging flag is still true, when
      // another instance has stopped it. The file write is then skipped, but the sink send below
      // still runs.
      if (logWriter != null)
      {
        logWriter.Write(logEntry);
      }

      this.WriteMessage(loggingEntry);
    }

    private void WriteMessage(LoggingEntry loggingEntry)
    {
      // Resolved once. A null result means no sink is configured, and every later call skips
      // sending.
      if (!this.sinkChecked)
      {
        this.sinkEndPoint = GetMessageSinkEndPoint();
        this.sinkChecked = true;
      }

      if (this.sinkEndPoint != null)
      {
        this.CreateSenderIfNecessary();

        string error;
        var sinkWrapper = new SinkWrapper();
        sinkWrapper.aMessageLength = SinkWrapperHelper.BlankMessageLength;
        sinkWrapper.DateTime = DateTime.Now;
        sinkWrapper.Category = loggingEntry.Level.ToString();
        sinkWrapper.Direction = SendMessageDirection.Incoming;
        sinkWrapper.Product = this.productInformation.Product;
        sinkWrapper.Module = state.GetState<string>("LoggerModuleName");
        sinkWrapper.SinkMessageType = "DorsaVo.DiagnosticLogEntry";
        sinkWrapper.Sender = new IPEndPoint(IPSocketHelper.GetDefaultIPAddress(), 0).ToString();
        // The entry is serialized to JSON and carried as text inside the JSON-serialized wrapper.
        sinkWrapper.MessageText = JsonConvert.SerializeObject(loggingEntry);
        var text = JsonConvert.SerializeObject(sinkWrapper);
        SinkWrapperHelper.SetMessageSize(ref text);
        bool sendResult = this.loggingSender.SendRawText(
          text,
          this.sinkEndPoint,
          MustRespondType.None,
          out error);
      }
    }

    private void CreateSenderIfNecessary()
    {
      if (this.loggingSender == null)
      {
        this.loggingSender = new LoggingSender();
      }
    }

    private void StopLogger()
    {
      if (logWriter != null)
      {
        // Pending context items are flushed before the writer is disposed. The static reference is
        // then cleared for all instances.
        logWriter.FlushContextItems();
        logWriter.Dispose();
      }

      logWriter = null;
      this.logging = false;
    }

    private static IPEndPoint GetMessageSinkEndPoint()
    {
      IPEndPoint sinkEndPoint = null;

      IConfigurationStore store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
      if (store == null)
      {
        return null;
      }

      // Both settings are required: LogSinkAddressPresent must be true and LogSinkAddress must not
      // be blank. Otherwise null is returned.
      if (store.ValueExists(ConfigurationStoreType.ProgramData, "SinkOptions", "LogSinkAddressPresent"))
      {
        var isPresent = store.Read(ConfigurationStoreType.ProgramData, "SinkOptions", "LogSinkAddressPresent", false);

        if (isPresent && store.ValueExists(ConfigurationStoreType.ProgramData, "SinkOptions", "LogSinkAddress"))
        {
          var address = store.Read(ConfigurationStoreType.ProgramData, "SinkOptions", "LogSinkAddress", string.Empty);

          if (!string.IsNullOrWhiteSpace(address))
          {
            sinkEndPoint = IPSocketHelper.ParseIPEndPoint(address);
          }
        }
      }

      return sinkEndPoint;
    }
  }
}
