/*
 * Static helpers for finding controls in a DevExpress LayoutControl and reading their values.
 * Controls are found by walking the layout items, keeping only control items that hold a control.
 * The field-name lookup is the core of the helpers, and the typed lookup, item lookup and value
 * reader are all built on it. The file also makes hidden controls get created, and finds the
 * tabbed group that holds a layout item.
 */
namespace DorsaVo.Common.Ux
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;
    using System;
    using System.Windows.Forms;

    public static class XtraLayoutHelper
    {
        /// <summary>
        /// Returns the first control of type T in the order of the layout's Items collection, or
        /// null when none matches.
        /// </summary>
        public static T GetFirstControlOfType<T>(LayoutControl layoutControl) where T : Control
        {
            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                Control c;
                if (!(item is LayoutControlItem)) continue;
                if ((item as LayoutControlItem).Control == null) continue;
                c = (item as LayoutControlItem).Control;
                if (!(c is T)) continue;
                return c as T;
            }
            return null;
        }

        /// <summary>
        /// A control with data bindings is matched only by the member of its first binding, and its
        /// Name is not checked. An unbound control is matched by Name. Both comparisons ignore
        /// case, the first match wins, and null means no match.
        /// </summary>
        public static Control GetControlByFieldName(string fieldName, LayoutControl layoutControl)
        {
            Control rvalue = null;
            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                if (!(item is LayoutControlItem)) continue;
                if ((item as LayoutControlItem).Control == null) continue;
                Control c = (item as LayoutControlItem).Control;
                if (c.DataBindings.Count > 0)
                {
                    if (string.Compare(c.DataBindings[0].BindingMemberInfo.BindingMember, fieldName, true) != 0) continue;
                    rvalue = c;
                    break;
                }
                else
                {
                    if (string.Compare(c.Name, fieldName, true) != 0) continue;
                    rvalue = c;
                    break;                    
                }
            }

            return rvalue;

        }

       
        public static T GetControlByFieldName<T>(string fieldName, LayoutControl layoutControl) where T : Control
        {
            // Returns null when no control matches. A control of another type is logged through
            // EventBroker before the InvalidOperationException is thrown.
            Control c = XtraLayoutHelper.GetControlByFieldName(fieldName, layoutControl);
            if (c == null) return null;
            if (c is T) return (T)c;

            InvalidOperationException ioex = new InvalidOperationException(string.Format("{0} is not of type {1}", typeof(T), c.GetType()));
            EventBroker.LogException(ioex.Message, ioex);
            throw ioex;
        }
        
        public static LayoutControlItem GetItemByFieldName(string fieldName, LayoutControl layoutControl)
        {
            // Returns the layout item that holds the matched control, or null when no control
            // matches.
            Control c = XtraLayoutHelper.GetControlByFieldName(fieldName, layoutControl);
            if (c != null)
                return layoutControl.GetItemByControl(c);
            return null;
        }


        public static T GetFieldValue<T>(string fieldName, LayoutControl layoutControl)
        {
            object rvalue;
            Control gc = XtraLayoutHelper.GetControlByFieldName(fieldName, layoutControl);
            // A bool read from a CheckEdit uses its Checked state. A string is the control's Text.
            // Any other type is converted from the Text through ConverterHelper.
            if (gc is CheckEdit && typeof(T) == typeof(bool))
                rvalue = (gc as CheckEdit).Checked;
            else if (typeof(T) == typeof(string))
                rvalue = gc.Text;
            else
                ConverterHelper.Convert(typeof(string), gc.Text, typeof(T), out rvalue);
            return (T)rvalue;
        }




        /// <summary>
        /// This method forces the hidden controls to be drawn, so that they can be accessed.    
        /// </summary>
        public static void ForceHiddenControlInitialization(LayoutControl layoutControl)
        {
            // Every control in a layout item is made visible and has CreateControl called, so that
            // its handle and child controls exist before code reads them.
            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                if (!(item is LayoutControlItem)) continue;
                Control control = ((LayoutControlItem)item).Control;
                if (control == null) continue;
                control.Visible = true;
                control.CreateControl();
            }
        }
        
        public static TabbedGroup GetTabbedControlGroup(BaseLayoutItem item)
        {
            LayoutGroup group;
            // The search starts at the item itself when it is a group, or else at its parent. It
            // walks up the parents and returns the first tabbed group found, or null at the root.
            if (item is LayoutGroup)
            {
                group = item as LayoutGroup;
            }
            else
            {
                group = item.Parent;
            }
            while (group != null)
            {
                if (group.ParentTabbedGroup != null)
                    return group.ParentTabbedGroup;
                group = group.Parent;
            }
            return null;
        }
       
    }
}
