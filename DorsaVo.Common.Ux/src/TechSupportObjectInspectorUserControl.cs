/*
 * Shows any object read-only in a property grid for tech support. A caller either sets
 * InspectorObject and calls Initialize(), or passes the object to Initialize(object), which does
 * both steps.
 */
namespace DorsaVo.Common.Ux
{
    using DevExpress.XtraLayout;
    using DorsaVo.Common.Interface;
    using System.Windows.Forms;
    using DorsaVo.Common.Tools;
    using DevExpress.XtraVerticalGrid;

    public partial class TechSupportObjectInspectorUserControl : DevExpress.XtraEditors.XtraUserControl, IUserControl
    {
        public TechSupportObjectInspectorUserControl()
        {
            this.InitializeComponent();
        }

        #region IUserControl

        public void Finalization() { }

        public void Initialize()
        {
            // InspectorObject must be set before this call, because it is passed to
            // GuardAgainst.ArgumentIsNull before being bound.
            GuardAgainst.ArgumentIsNull(this.InspectorObject, "inspectorObject");
            this.propertyGrid.SelectedObject = this.InspectorObject;
            // BestFit sizes the grid to the rows just bound, so it has to follow the
            // SelectedObject assignment.
            this.propertyGrid.BestFit();
        }

        #endregion

        public object InspectorObject { get; set; }

        public void Initialize(object inspectorObject)
        {
            this.InspectorObject = inspectorObject;
            this.Initialize();
        }
    }
}
