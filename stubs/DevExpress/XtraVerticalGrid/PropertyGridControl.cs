// Stand-in for DevExpress.XtraVerticalGrid.PropertyGridControl on the WinForms PropertyGrid.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridOptionsBehavior
    {
        private readonly PropertyGridControl owner;
        private bool editable = true;
        internal PropertyGridOptionsBehavior(PropertyGridControl owner) { this.owner = owner; }

        /// <summary>False shows the values read-only.</summary>
        public bool Editable
        {
            get { return editable; }
            set { editable = value; owner.ApplyEditable(); }
        }
    }

    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        private object selectedObject;

        public PropertyGridControl()
        {
            OptionsBehavior = new PropertyGridOptionsBehavior(this);
            ToolbarVisible = false;
            HelpVisible = false;
        }

        public PropertyGridOptionsBehavior OptionsBehavior { get; private set; }

        public new object SelectedObject
        {
            get { return selectedObject; }
            set { selectedObject = value; ApplyEditable(); }
        }

        internal void ApplyEditable()
        {
            if (selectedObject == null) { base.SelectedObject = null; return; }
            base.SelectedObject = OptionsBehavior.Editable ? selectedObject : new ReadOnlyView(selectedObject);
        }

        public void BestFit() { Refresh(); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows an object's properties read-only.</summary>
        private sealed class ReadOnlyView : CustomTypeDescriptor
        {
            private readonly object target;
            public ReadOnlyView(object target) : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target)) { this.target = target; }

            public override PropertyDescriptorCollection GetProperties() { return GetProperties(null); }

            public override PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
            {
                PropertyDescriptorCollection properties = attributes == null ? TypeDescriptor.GetProperties(target) : TypeDescriptor.GetProperties(target, attributes);
                PropertyDescriptor[] result = new PropertyDescriptor[properties.Count];
                for (int i = 0; i < properties.Count; i++)
                    result[i] = TypeDescriptor.CreateProperty(properties[i].ComponentType, properties[i], new ReadOnlyAttribute(true));
                return new PropertyDescriptorCollection(result);
            }

            public override object GetPropertyOwner(PropertyDescriptor pd) { return target; }
        }
    }
}
