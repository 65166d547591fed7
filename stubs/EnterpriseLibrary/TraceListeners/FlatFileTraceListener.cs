// Stand-in for Enterprise Library Logging's FlatFileTraceListener (Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners).
namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

    /// <summary>
    /// Appends each formatted entry as one line to a text file. The file is opened for each write
    /// and closed again, so between writes other code may read, delete or rewrite it.
    /// </summary>
    public class FlatFileTraceListener : TraceListener
    {
        private static readonly object FileLock = new object();
        private readonly TextFormatter formatter;

        /// <summary>A relative file name is taken from the application's base folder; a missing folder is created.</summary>
        public FlatFileTraceListener(string fileName, TextFormatter formatter)
        {
            this.FileName = Path.IsPathRooted(fileName) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            this.formatter = formatter;
        }

        public string FileName { get; private set; }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            LogEntry entry = data as LogEntry;
            this.WriteLine(entry != null && this.formatter != null ? this.formatter.Format(entry) : Convert.ToString(data));
        }

        public override void Write(string message)
        {
            lock (FileLock)
            {
                string folder = Path.GetDirectoryName(this.FileName);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                File.AppendAllText(this.FileName, message);
            }
        }

        public override void WriteLine(string message)
        {
            this.Write(message + Environment.NewLine);
        }
    }
}
