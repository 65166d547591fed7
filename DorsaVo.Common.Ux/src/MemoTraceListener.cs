using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools.Ux.Extensions;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Trace listener that accepts memoedit text and shows trace output.
    /// </summary>
    public class MemoTraceListener : TraceListener
    {

        /// <summary>
        /// Delegate for writing text in memoedit.
        /// </summary>
        /// <param name="text"></param>
        public delegate void SetTextCallback(string text);

        /// <summary>
        /// MEmoedit to write text in.
        /// </summary>
        MemoEdit traceOutputMemoEdit;

        /// <summary>
        /// Control into which the memeoedit belongs. Neede for invoke if called from other thread.
        /// </summary>
        Control parent;


        /// <summary>
        /// Method used for writing text to memo edit.
        /// </summary>
        public SetTextCallback WriteText { get; set; }

        /// <summary>
        /// Method that writes text into memoedit in a new line.
        /// </summary>
        public SetTextCallback WriteLineText { get; set; }

        /// <summary>
        /// Off by default. The constructor sets it to false.
        /// </summary>
        public bool SaveToFile { get; set; }

        /// <summary>
        /// Constructor of memoedit trace listener.
        /// </summary>
        /// <param name="traceOutputMemoEdit">MemoEdit to write text in.</param>
        /// <param name="parent">Control on which memoedit is placed.</param>
        public MemoTraceListener(MemoEdit traceOutputMemoEdit, Control parent)
        {
            this.traceOutputMemoEdit = traceOutputMemoEdit;
            this.parent = parent;
            SaveToFile = false;
        }

        /// <summary>
        /// Method called by trace for writing text in memoedit.
        /// </summary>
        /// <param name="message">Text to write into memoedit.</param>
        public override void Write(string message)
        {
            // Checked on every call, even on the UI thread where WriteText is not used, so it must
            // be set before any trace output arrives.
            GuardAgainst.ValueIsNull(WriteText, "WriteText");

            // Invoke is synchronous, so a tracing thread waits until the UI thread has run the
            // delegate. On that path only WriteText handles the message; this method neither
            // appends nor saves it itself.
            if (parent.InvokeRequired)
            {
                // write text in memoedit with invoke if called from other thread
                parent.Invoke(WriteText, message);
            }
            else
            {
                // write text in memoedit
                traceOutputMemoEdit.Append(message);
                WriteToSaveFile(message);
            }
        }

        /// <summary>
        /// Method called by trace for writing a line in memoedit.
        /// </summary>
        /// <param name="message">Text to write into memoedit.</param>
        public override void WriteLine(string message)
        {
            GuardAgainst.ValueIsNull(WriteLineText, "WriteLineText");

            // As in Write, text from other threads goes only through WriteLineText.
            if (parent.InvokeRequired)
            {
                // write text in memoedit in line (with new line) with invoke if called from other thread
                parent.Invoke(WriteLineText, message);
            }
            else
            {
                // write text in memoedit in line (with new line)
                traceOutputMemoEdit.AppendLine(message);

                // AppendLine adds the line break only in the memo, so the file text gets its own
                // CRLF to keep the same lines.
                WriteToSaveFile(string.Format("{0}\r\n", message));
            }
        }

        void WriteToSaveFile(string text)
        {
            if (SaveToFile)
            {
                // The path is rebuilt on each write. AppendAllText creates the file if it does not
                // exist.
                string savePath = string.Format("{0}\\traceLogFile.txt", ConfigurationStore.ConfigurationLocationPath(ConfigurationStoreType.Application, CreationFactory.Factory.GetInterfacedInstance<IProductInformation>()));
                File.AppendAllText(savePath, text);
            }
        }

    }
}
