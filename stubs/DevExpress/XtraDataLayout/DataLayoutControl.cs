// Stand-in for the DevExpress.XtraDataLayout.DataLayoutControl: a layout control that makes a bound editor item for each field of its data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace DevExpress.XtraDataLayout
{
    public class DataLayoutControl : LayoutControl
    {
        private object dataSource;
        private readonly Dictionary<Control, KeyValuePair<string, string>> bound = new Dictionary<Control, KeyValuePair<string, string>>();
        // The editors are bound through this source, which follows DataSource: Mono keeps a removed binding
        // writing to the item it was bound to, so a binding made to an earlier source would still write there.
        private readonly BindingSource source = new BindingSource();

        /// <summary>The list or object the editors are bound to; the editors follow its current item.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource == value) return;
                dataSource = value;
                Rebind();
            }
        }

        /// <summary>
        /// DataMember is only stored here. Fields and bindings always come from DataSource itself,
        /// while the DevExpress control uses DataMember to pick the list inside the source to bind
        /// to.
        /// </summary>
        public string DataMember { get; set; }

        /// <summary>Adds an item with a bound editor for every field of the data source that has none yet.</summary>
        public void RetrieveFields()
        {
            if (dataSource == null) return;
            BeginUpdate();
            try
            {
                HashSet<string> present = new HashSet<string>();
                foreach (BaseLayoutItem item in Items)
                {
                    LayoutControlItem controlItem = item as LayoutControlItem;
                    if (controlItem != null && controlItem.Control != null && controlItem.Control.DataBindings.Count > 0)
                        present.Add(controlItem.Control.DataBindings[0].BindingMemberInfo.BindingField);
                }
                foreach (PropertyDescriptor property in FieldsOf(dataSource))
                {
                    if (present.Contains(property.Name)) continue;
                    BaseEdit editor = CreateEditor(property);
                    if (editor == null) continue;
                    editor.Name = property.Name + editor.GetType().Name;
                    AddBinding(editor, "EditValue", property.Name);
                    LayoutControlItem item = new LayoutControlItem { Name = "ItemFor" + property.Name, Text = Caption(property), Control = editor };
                    Controls.Add(editor);
                    Root.AddItem(item);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>The fields an editor can show: simple-typed, browsable, not the persistence library's own, limited by DisplayableProperties when the source has them.</summary>
        private static List<PropertyDescriptor> FieldsOf(object source)
        {
            List<PropertyDescriptor> fields = new List<PropertyDescriptor>();
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(source);
            string displayable = null;
            System.Reflection.PropertyInfo info = source.GetType().GetProperty("DisplayableProperties");
            if (info != null && info.PropertyType == typeof(string)) displayable = info.GetValue(source, null) as string;
            List<string> allowed = string.IsNullOrEmpty(displayable) ? null : new List<string>(Array.ConvertAll(displayable.Split(';', ','), name => name.Trim()));
            foreach (PropertyDescriptor property in properties)
            {
                if (!property.IsBrowsable || !IsSimple(property.PropertyType)) continue;
                if (allowed != null && !allowed.Contains(property.Name)) continue;
                if (allowed == null && property.ComponentType != null && (property.ComponentType.Namespace ?? string.Empty).StartsWith("DevExpress")) continue;
                fields.Add(property);
            }
            return fields;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(TimeSpan) || typeof(Image).IsAssignableFrom(type);
        }

        private static BaseEdit CreateEditor(PropertyDescriptor property)
        {
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            BaseEdit editor;
            if (type == typeof(bool)) editor = new CheckEdit();
            else if (type == typeof(DateTime)) editor = new DateEdit();
            else if (typeof(Image).IsAssignableFrom(type)) editor = new PictureEdit();
            else if (type.IsEnum)
            {
                ComboBoxEdit combo = new ComboBoxEdit();
                foreach (object value in Enum.GetValues(type)) combo.Properties.Items.Add(value);
                editor = combo;
            }
            else if (type != typeof(char) && (type.IsPrimitive || type == typeof(decimal))) editor = new SpinEdit();
            else editor = new TextEdit();
            if (property.IsReadOnly) editor.Properties.ReadOnly = true;
            return editor;
        }

        private static string Caption(PropertyDescriptor property)
        {
            if (!string.IsNullOrEmpty(property.DisplayName) && property.DisplayName != property.Name) return property.DisplayName;
            return Regex.Replace(property.Name, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }

        private void AddBinding(Control control, string propertyName, string field)
        {
            bound[control] = new KeyValuePair<string, string>(propertyName, field);
            if (dataSource != null && ListBindingHelper.GetListItemProperties(dataSource).Find(field, false) != null)
            {
                if (source.DataSource != dataSource) source.DataSource = dataSource;
                control.DataBindings.Add(new Binding(propertyName, source, field, true));
            }
        }

        /// <summary>Binds every bound editor of the layout to the new data source.</summary>
        private void Rebind()
        {
            List<Control> controls = new List<Control>();
            foreach (BaseLayoutItem item in Items)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                Control control = controlItem == null ? null : controlItem.Control;
                if (control == null) continue;
                if (control.DataBindings.Count > 0)
                {
                    Binding binding = control.DataBindings[0];
                    bound[control] = new KeyValuePair<string, string>(binding.PropertyName, binding.BindingMemberInfo.BindingField);
                }
                if (!bound.ContainsKey(control)) continue;
                control.DataBindings.Clear();
                controls.Add(control);
            }
            source.DataSource = dataSource;
            foreach (Control control in controls) AddBinding(control, bound[control].Key, bound[control].Value);
        }
    }
}
