// Stand-in for the DevExpress.XtraBars.Docking DockManager and DockPanel: panels are plain containers docked to a side of the managed form.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockPanel : Panel
    {
        public DockPanel() { Height = 200; Width = 200; }
    }

    public class DockManager : Component
    {
        public DockManager() { }
        public DockManager(IContainer container) { if (container != null) container.Add(this); }

        public ContainerControl Form { get; set; }

        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel panel = new DockPanel();
            // DockingStyle.Float gives a panel that fills the form here, unlike DevExpress, where
            // the panel floats.
            panel.Dock = dock == DockingStyle.Top ? DockStyle.Top : dock == DockingStyle.Bottom ? DockStyle.Bottom
                : dock == DockingStyle.Left ? DockStyle.Left : dock == DockingStyle.Right ? DockStyle.Right : DockStyle.Fill;
            if (Form != null) Form.Controls.Add(panel);
            return panel;
        }
    }
}
