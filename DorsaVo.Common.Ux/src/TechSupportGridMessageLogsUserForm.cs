/*
 * Shows a list of logging entries in a form filled by a single grid control. The first Initialize
 * call creates that control, docks it, gives it colour pairs for four log levels and two memo
 * fields, then keeps it for reuse. Every Initialize call reloads the entries and reapplies the
 * date format, caption and alignment. CreateSpinEdit hands off to the same control, so it only
 * works after Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class TechSupportGridMessageLogsUserForm : QpXtraForm
    {
        /// <summary>
        /// Null until the first Initialize call, and set back to null by Dispose.
        /// </summary>
        TechSupportGridUserControl logUserControl;

        public TechSupportGridMessageLogsUserForm()
        {
            InitializeComponent();
        }

        public SpinEdit CreateSpinEdit(string text, int minValue, int maxValue, int defaultValue)
        {
            // Throws through the guard when Initialize has not yet created the control.
            GuardAgainst.ValueIsNull(logUserControl, "logUserControl");
            return logUserControl.CreateSpinEdit(text, minValue, maxValue, defaultValue);
        }

        public void Initialize(List<LoggingEntry> logs)
        {
            // Later calls skip this block, so the row styles and memo fields are set once per
            // control.
            if (logUserControl == null)
            {
                logUserControl = CreationFactory.Factory.Get<TechSupportGridUserControl>();
                logUserControl.Parent = this;
                logUserControl.Dock = DockStyle.Fill;
                // Each call links a level's text name to a colour pair.
                logUserControl.SetRowStyle(Color.Red, Color.White, eLogLevel.CRITICAL.ToString());
                logUserControl.SetRowStyle(Color.Pink, Color.Black, eLogLevel.ERROR.ToString());
                logUserControl.SetRowStyle(Color.Yellow, Color.Black, eLogLevel.WARNING.ToString());
                logUserControl.SetRowStyle(Color.LightBlue, Color.Black, eLogLevel.INFOS.ToString());

                logUserControl.MemoFieldNames = new List<string>
                 {
                     "ExceptionDetails",
                     "AdditionalData"
                 };
            }

            // Column settings follow the load and are reapplied on every call.
            logUserControl.Initialize(logs);
            // The format adds milliseconds after the seconds.
            logUserControl.SetColumnDisplayFormat("UtcMessageDate", DevExpress.Utils.FormatType.DateTime, "dd/MM/yyyy HH:mm:ss fff");
            logUserControl.SetColumnCaption("UtcMessageDate", "Date");
            logUserControl.SetColumnAlignment("MessageLogLevelValue", HorzAlignment.Near);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Setting the field to null afterwards makes CreateSpinEdit's guard fail again.
                if (logUserControl != null)
                {
                    logUserControl.Dispose();
                    logUserControl = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TechSupportGridMessageLogsUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "TechSupportGridMessageLogsUserForm";
            this.ShowInTaskbar = false;
            this.Text = "Logs";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
