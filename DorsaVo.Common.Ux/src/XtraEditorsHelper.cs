/*
 * Helpers for DevExpress editors in WinForms: committing or undoing the focused editor's pending
 * input, filling combo boxes with products or enum names, finding controls by name, copying a
 * control's text to the clipboard, and making and following hyperlink labels. PostControlChanges
 * and UndoChanges both start from ResolveActiveControl, which walks down nested containers to the
 * focused editor. Logging goes through EventBroker, and the image and notification services come
 * from CreationFactory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;


namespace DorsaVo.Common.Ux
{
    public static class XtraEditorsHelper
    {
        /// <summary>
        /// The editor is validated first, then EndCurrentEdit closes the pending edit on the
        /// binding manager for the first binding's source and member, and WriteValue pushes the
        /// control's value into the source; only the first binding is posted.
        /// </summary>
        public static void PostControlChanges(Control control)
        {
            control = ResolveActiveControl(control);

            if (control != null)
            {
                if (control is BaseEdit)
                {
                    (control as BaseEdit).DoValidate();
                }

                if (control.DataBindings.Count > 0)
                {
                    var bindingMember = control.DataBindings[0].BindingMemberInfo.BindingMember;
                    object dataSource;
                    try
                    {
                        dataSource = control.DataBindings[0].DataSource;
                        control.BindingContext[dataSource, bindingMember].EndCurrentEdit();
                        control.DataBindings[0].WriteValue();
                    }
                    catch (ObjectDisposedException e)
                    {
                        // A disposed binding manager is logged at Info level and swallowed, so
                        // posting changes on a closing form does not throw.
                        EventBroker.LogException("Binding manager is disposed in post changes", e, LoggerLevel.Info);
                    }
                }
            }
        }

        /// <summary>
        /// Follows ActiveControl down through each nested ContainerControl to the focused leaf
        /// control, and returns null when some container has no active control.
        /// </summary>
        public static Control ResolveActiveControl(Control control)
        {
            Control activeControl = control;
            while(activeControl is ContainerControl)
            {
                activeControl = (activeControl as ContainerControl).ActiveControl;
            }
            // A TextBoxMaskBox is replaced by its parent, so callers get the owning editor rather
            // than the inner text box.
            if (activeControl is TextBoxMaskBox)
            {
                activeControl = activeControl.Parent;
            }
                  
            return activeControl;
        }

        public static void UndoChanges(Control control)
        {
            control = ResolveActiveControl(control);
            if (control == null)
            {
                return;
            }
                      
            if (control is TextEdit)
            {
                (control as TextEdit).Undo();
            }
            else
            {
                // Other controls are undone through reflection when they expose a public
                // parameterless Undo method; otherwise the call is only logged.
                MethodInfo mi = control.GetType().GetMethod("Undo", new Type[] {});
                if (mi != null)
                {
                    object result = mi.Invoke(control, null);
                }
                else
                {
                    EventBroker.Log("No support for Undo within control.", LoggerLevel.Info);
                }
            }

            // The editor is validated again so its validation state matches the restored value.
            if (control is BaseEdit)
            {
                (control as BaseEdit).DoValidate();
            }

           
        }

        /// <summary>
        /// The list is cleared first; a null product list loads the full product list, otherwise
        /// items are built from the given products. The item whose Product equals the default is
        /// selected, otherwise the first item is; with no items, the selection is left as it is.
        /// </summary>
        public static void FillProductComboBox(ComboBoxEdit productComboBox, IList<Product> productList, Product defaultProduct)
        {
            ComboBoxItemCollection items = productComboBox.Properties.Items;
            items.Clear();
            List<ProductItem> pitems;
            if (productList == null)
            {
                pitems = DorsaVoProductHelper.GetProductList();
            }
            else
            {
                pitems = DorsaVoProductHelper.GetProductList(productList);
            }


            if (pitems.Count > 0)
            {
                ProductItem selectedItem = null;
                items.BeginUpdate();
                try
                {
                    foreach (var pitem in pitems)
                    {
                        // The comparison uses ==, and if several items match, the last one wins
                        // because selectedItem is overwritten.
                        if (defaultProduct == pitem.Product)
                        {
                            selectedItem = pitem;
                        }
                        items.Add(pitem);
                    }
                }
                finally
                {
                    items.EndUpdate();
                }
                if (selectedItem != null)
                {
                    productComboBox.SelectedItem = selectedItem;
                }
                else if (items.Count > 0)
                {
                    productComboBox.SelectedIndex = 0;
                }
            }
        }

   

        public static void FillProductComboBox(ComboBoxEdit productComboBox, Product defaultProduct)
        {
            FillProductComboBox(productComboBox, null, defaultProduct);
        }

        /// <summary>
        /// The guard rejects a type not assignable to Enum. Existing items are kept, and the new
        /// names are appended in the enum's declaration order rather than the order of enumValues.
        /// </summary>
        public static void FillEnumComboBox(ComboBoxEdit comboBox, Type enumType, IList enumValues, bool useSentenceText)
        {
            Tools.GuardAgainst.ArgumentIsNotAssignableFrom(enumType, typeof(Enum), "enumType");
            
            ComboBoxItemCollection items = comboBox.Properties.Items;
            items.BeginUpdate();
            try
            {
                var values = new List<string>();
               
                foreach(var value in enumValues)
                {
                    values.Add(value.ToString());
                }

                var enumNames = Enum.GetNames(enumType);
                foreach(var name in enumNames)
                {
                    // A value is kept only when its ToString equals a defined name, so duplicates
                    // in enumValues appear once, and strings such as a combined flags value "A, B"
                    // match no name and are dropped.
                    if(values.Contains(name))
                    {
                        if(useSentenceText)
                        {
                            items.Add(StringHelper.SentenceFromCamelCapped(name));
                        }
                        else
                        {
                            items.Add(name);
                        }
                    }
                }
                
            }
            finally
            {
                items.EndUpdate();
            }
            // The first item is selected whenever the list has any items, including items that
            // were there before this call.
            if (items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        public static void FillEnumComboBox(ComboBoxEdit comboBox, Type enumType)
        {
            Tools.GuardAgainst.ArgumentIsNotAssignableFrom(enumType, typeof(Enum), "enumType");
            FillEnumComboBox(comboBox, enumType, Enum.GetValues(enumType), false);
        }


        /// <summary>
        /// Searches all descendants by Name and returns the first match, or null when none is
        /// found; a match of another type makes the cast throw InvalidCastException.
        /// </summary>
        public static T FindFirstControl<T>(Control rootControl, string name) where T : Control
        {
            var foundControls = rootControl.Controls.Find(name, true);
            if (foundControls.Length == 0)
            {
                return null;
            }

            return (T)foundControls[0];
        }

        public static void CopyTextToClipboard(Object sender)
        {
            // A ToolTip property, when the sender has one, takes precedence over Text; a sender
            // with neither property copies nothing.
            PropertyInfo property = sender.GetType().GetProperty("ToolTip");
            if (property != null)
            {
                System.Windows.Forms.Clipboard.SetText(property.GetValue(sender, null).ToString());
            }
            else
            {
                property = sender.GetType().GetProperty("Text");
                if (property != null)
                {
                    System.Windows.Forms.Clipboard.SetText(
                      property.GetValue(sender, null).ToString());
                }
            }
        }

        public static void SetHyperLinkText(LabelControl label, string link)
        {
            label.AllowHtmlString = true;
            // The label's current text becomes the anchor text; for example, text "Help" with link
            // "x" gives <a href="x">Help</a>.
            label.Text = string.Format("<a href=\"{0}\">" + label.Text + "</a>", link);
            label.ForeColor = Color.Blue;
        }

        public static void GotoHyperLinkText(LabelControl label)
        {
            try
            {
                // The label's trimmed Text is passed to the shell, and any failure is shown as a
                // modal notification when that service is available, otherwise ignored.
                System.Diagnostics.Process.Start(label.Text.Trim());
            }
            catch (Exception ex)
            {
                INotification notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
                if (notification != null)
                {
                    notification.ShowModal(new ShowMessageEventArgs(ex.Message));
                }
            }
        }
    }
}
