// Stand-in for Enterprise Library Logging's LogEntry, LogSource and LogWriter (Microsoft.Practices.EnterpriseLibrary.Logging).
namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;

    /// <summary>One message to log; its categories pick the log sources that write it.</summary>
    public class LogEntry
    {
        public LogEntry()
        {
            this.Categories = new List<string>();
            this.TimeStamp = DateTime.UtcNow;
        }

        public ICollection<string> Categories { get; private set; }

        public string Message { get; set; }

        public int Priority { get; set; }

        /// <summary>UTC time the entry was made.</summary>
        public DateTime TimeStamp { get; set; }
    }

    /// <summary>A named set of trace listeners that entries are written to.</summary>
    public class LogSource : IDisposable
    {
        public LogSource(string name)
            : this(name, SourceLevels.All)
        {
        }

        public LogSource(string name, SourceLevels level)
        {
            this.Name = name;
            this.Level = level;
            this.Listeners = new List<TraceListener>();
        }

        public SourceLevels Level { get; private set; }

        public List<TraceListener> Listeners { get; private set; }

        public string Name { get; private set; }

        public void Dispose()
        {
            foreach (TraceListener listener in this.Listeners)
            {
                listener.Dispose();
            }
        }

        internal void TraceData(TraceEventType eventType, LogEntry entry)
        {
            foreach (TraceListener listener in this.Listeners)
            {
                listener.TraceData(new TraceEventCache(), this.Name, eventType, 0, entry);
                listener.Flush();
            }
        }
    }

    /// <summary>
    /// Routes each entry to the sources named by its categories (or by the default category when
    /// it has none) and to the all-events source; an entry no category matches goes to the
    /// not-processed source, with a warning to the errors source when asked for. A listener that
    /// fails is reported to the errors source.
    /// </summary>
    public class LogWriter : IDisposable
    {
        private readonly ILogFilter[] filters;
        private readonly IDictionary<string, LogSource> traceSources;
        private readonly LogSource allEventsTraceSource;
        private readonly LogSource notProcessedTraceSource;
        private readonly LogSource errorsTraceSource;
        private readonly string defaultCategory;
        private readonly bool logWarningsWhenNoCategoriesMatch;

        /// <param name="tracingEnabled">Used by tracing only, which this stand-in does not offer.</param>
        public LogWriter(IEnumerable<ILogFilter> filters, IDictionary<string, LogSource> traceSources, LogSource allEventsTraceSource, LogSource notProcessedTraceSource, LogSource errorsTraceSource, string defaultCategory, bool tracingEnabled, bool logWarningsWhenNoCategoriesMatch)
        {
            this.filters = (filters ?? Enumerable.Empty<ILogFilter>()).ToArray();
            this.traceSources = traceSources ?? new Dictionary<string, LogSource>();
            this.allEventsTraceSource = allEventsTraceSource;
            this.notProcessedTraceSource = notProcessedTraceSource;
            this.errorsTraceSource = errorsTraceSource;
            this.defaultCategory = defaultCategory;
            this.logWarningsWhenNoCategoriesMatch = logWarningsWhenNoCategoriesMatch;
        }

        public void Write(LogEntry log)
        {
            if (this.filters.Any(f => !f.Filter(log)))
            {
                return;
            }

            IEnumerable<string> categories = log.Categories.Count > 0 ? log.Categories : new[] { this.defaultCategory };
            List<LogSource> sources = new List<LogSource>();
            foreach (string category in categories)
            {
                LogSource source;
                if (category != null && this.traceSources.TryGetValue(category, out source) && !sources.Contains(source))
                {
                    sources.Add(source);
                }
            }

            if (sources.Count == 0)
            {
                this.TraceTo(this.notProcessedTraceSource, TraceEventType.Information, log);
                if (this.logWarningsWhenNoCategoriesMatch)
                {
                    this.TraceTo(this.errorsTraceSource, TraceEventType.Warning, new LogEntry { Message = "No log source matches the categories " + string.Join(", ", categories) });
                }
            }

            if (this.allEventsTraceSource != null && !sources.Contains(this.allEventsTraceSource))
            {
                sources.Add(this.allEventsTraceSource);
            }

            foreach (LogSource source in sources)
            {
                this.TraceTo(source, TraceEventType.Information, log);
            }
        }

        /// <summary>This stand-in keeps no context items (none are ever set), so there is nothing to flush.</summary>
        public void FlushContextItems()
        {
        }

        public void Dispose()
        {
            foreach (LogSource source in this.traceSources.Values.Concat(new[] { this.allEventsTraceSource, this.notProcessedTraceSource, this.errorsTraceSource }).Where(s => s != null).Distinct())
            {
                source.Dispose();
            }
        }

        private void TraceTo(LogSource source, TraceEventType eventType, LogEntry log)
        {
            if (source == null)
            {
                return;
            }

            try
            {
                source.TraceData(eventType, log);
            }
            catch (Exception ex)
            {
                if (source != this.errorsTraceSource && this.errorsTraceSource != null)
                {
                    try
                    {
                        this.errorsTraceSource.TraceData(TraceEventType.Error, new LogEntry { Message = "Writing to log source " + source.Name + " failed: " + ex.Message });
                    }
                    catch (Exception)
                    {
                        // Nothing is left to report a failing error source to.
                    }
                }
            }
        }
    }
}
