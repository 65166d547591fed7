/*
 * Builds and owns a trace output user control, placed either directly in a given parent control or
 * in a new bottom dock panel that the dock-manager overload creates before delegating to the
 * control overload. Dispose calls Finalization on the user control, then disposes it and the
 * panel.
 */
using System;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Manages the usercontrol that shows trace output.
    /// </summary>
    public class TraceListenerManager : IDisposable
    {

        DockPanel traceDockingPanel;

        TraceUserControl traceUserControl;

        /// <summary>
        /// Null unless the dock-manager overload of Initialize has run.
        /// </summary>
        public DockPanel DockPanel { get { return traceDockingPanel; } }

        public void Dispose()
        {
            // Each object is checked for null, so Dispose works after either Initialize overload
            // or neither.
            if (traceUserControl != null)
            {
                traceUserControl.Finalization();
                traceUserControl.Dispose();
            }

            if (traceDockingPanel != null)
            {
                traceDockingPanel.Dispose();
            }
        }

        public void Initialize(Control parent)
        {
            traceUserControl = new TraceUserControl();
            traceUserControl.Parent = parent;
            traceUserControl.Dock = DockStyle.Fill;
            traceUserControl.Initialize();
        }

        public void Initialize(DevExpress.XtraBars.Docking.DockManager dockManager)
        {
            traceDockingPanel = dockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Bottom);
            traceDockingPanel.Text = "Trace window";

            // The user control fills the new panel.
            Initialize(traceDockingPanel);
        }
    }
}
