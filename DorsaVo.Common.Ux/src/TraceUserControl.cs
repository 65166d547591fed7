/*
 * Mirrors System.Diagnostics Trace output into a read-only memo. Initialize registers a named
 * MemoTraceListener whose write callbacks append text to the memo, and Finalization unregisters
 * and disposes it. Initialize must run before Finalization or the save-to-file toggle, since both
 * use the listener it creates.
 */
namespace DorsaVo.Common.Ux
{
    using System;
    using System.Diagnostics;
    using DevExpress.XtraEditors;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Tools.Ux.Extensions;

    public partial class TraceUserControl : XtraUserControl, IUserControl
    {
        /// <summary>
        /// The shared name lets Initialize and Finalization find this listener in the process-wide
        /// Trace.Listeners collection.
        /// </summary>
        private const string traceListenerName = "DorsaVoMemoTraceListener";
        private MemoTraceListener traceListener = null;

        [Inject()]
        public TraceUserControl()
        {
            InitializeComponent();
        }

        #region IUserControl

        public void Finalization()
        {
            Trace.Listeners.Remove(traceListenerName);
            this.traceListener.Dispose();
        }

        public void Initialize()
        {
            // Removing by name first stops a repeated Initialize from registering two listeners
            // that would both write to the memo.
            Trace.Listeners.Remove(traceListenerName);

            this.traceListener = new MemoTraceListener(this.traceOutputMemoEdit, this);
            this.traceListener.WriteLineText = new MemoTraceListener.SetTextCallback(WriteLineText);
            this.traceListener.WriteText = new MemoTraceListener.SetTextCallback(WriteText);
            this.traceListener.Name = traceListenerName;

            Trace.Listeners.Add(this.traceListener);
        }

        #endregion

        private void WriteLineText(string text) 
        {
            this.traceOutputMemoEdit.AppendLine(text);
        }

        private void WriteText(string text)
        {
            this.traceOutputMemoEdit.Append(text);
        }

        private void clearTextButton_Click(object sender, EventArgs e)
        {
            // Only the memo text is cleared; the listener and its save-to-file setting stay as
            // they are.
            this.traceOutputMemoEdit.Text = String.Empty;
        }

        private void saveToFileCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.traceListener.SaveToFile = this.saveToFileCheckEdit.Checked;
        }
    }
}
