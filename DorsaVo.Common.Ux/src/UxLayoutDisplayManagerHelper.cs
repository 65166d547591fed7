using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DorsaVo.Common.Tools.Ux;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Provides static helper methods to register/de-register event
    /// handler methods with a control and to size layout items.
    /// </summary>
    public static class UxLayoutDisplayManagerHelper
    {
        /// <summary>
        /// Registers an event handler method to call when the control displaying the data
        /// for the specified layout item of <paramref name="dataLayoutControl"/> is left.
        /// </summary>
        /// <param name="fieldName"><see cref="LayoutControlItem.FieldName"/> of layout item.
        /// Can be "." if the layout item has no field associated with it (i.e. for grid controls).</param>
        /// <param name="dataLayoutControl"><see cref="DataLayoutControl"/> containing the layout item with
        /// the specified field name.</param>
        /// <param name="eventHandler">Event handler method to call
        /// when the layout item control is left.</param>
        public static void SetControlLeave(string fieldName, DataLayoutControl dataLayoutControl, EventHandler eventHandler)
        {
            // Null when no layout item of the control has this field name; nothing is registered
            // or removed then.
            Control control = XtraLayoutHelper.GetControlByFieldName(fieldName, dataLayoutControl);
            if (control != null)
            {
                if (eventHandler != null)
                {
                    control.Leave += eventHandler;
                }
                else
                {
                    // De-register event handler.
                    control.Leave -= eventHandler;

                }
            }
        }

        /// <summary>
        /// Sets a layout item with a <see cref="BaseEdit"/> control with a maximum list of characters.
        /// </summary>
        /// <param name="item"><see cref="LayoutControlItem"/> to set.</param>
        /// <param name="maxLength">Maximum number of characters.</param>
        public static void SetLayoutControlMaxSize(LayoutControlItem item, int maxLength)
        {
            // A zero or negative maxLength leaves both the layout item and the editor unchanged.
            if (maxLength > 0)
            {
                // Where we use non fixed width fonts we may need to compensate
                // for the average width manually.
                int approxCharWidth = StringUxHelper.GetApproximateCharacterWidthForFont(item.Control.Font);

                // Use multiplications of the approx char with to allow a
                // little extra room.
                int minCharWidth = 5 * approxCharWidth; // Allow min. of 5 chars.
                // Example: with an approximate character width of 7 pixels and maxLength 20, the
                // maximum width is 140 and the minimum width is 35.
                int maxCharWidth = maxLength * approxCharWidth;

                // Handles .TextEdit, .ComboBoxEdit, .DateTimeEdit, .ImageEdit
                // Obtains the inner properties object of the specific control
                // type and sets the MaxLength.
                // Thereby setting the MaxLength property of each of the control
                // types instead of duplication the MaxLength property three
                // times here (once for TextEdit).
                if (item.Control is BaseEdit)
                {
                    var baseEdit = item.Control as BaseEdit;

                    // Only the maximum width grows for a combo; the minimum stays at five
                    // characters.
                    if (baseEdit is ComboBoxEdit)
                    {
                        var comboBoxEdit = baseEdit as ComboBoxEdit;

                        for (int i = 0; i < comboBoxEdit.Properties.Buttons.Count; i++)
                        {
                            // Each editor button adds one control height to the width; e.g. two
                            // buttons on a 20-pixel-high combo add 40 to the maximum.
                            maxCharWidth += comboBoxEdit.Height;
                        }
                    }

                    // Obtain the "Properties" property from the BaseEdit type.
                    object propertyValue = baseEdit;

                    // The Properties lookup is by name and RepositoryItem return type; if none is
                    // found, MaxLength is sought on the editor itself.
                    var propertyInfo = propertyValue.GetType().GetProperty("Properties", typeof(RepositoryItem));

                    if (propertyInfo != null)
                    {
                        propertyValue = propertyInfo.GetValue(baseEdit, null);
                    }

                    // The inner properties object has a MaxLength property.
                    // Not all controls will have this (i.e. GridControl.)
                    var maxLengthInfo = propertyValue.GetType().GetProperty("MaxLength");

                    // Editors with no MaxLength on their properties object still receive the width
                    // constraints below.
                    if (maxLengthInfo != null)
                    {
                        // maxLength is passed as a boxed int, so a MaxLength property of another
                        // type makes SetValue throw.
                        maxLengthInfo.SetValue(propertyValue, maxLength, null);
                    }

                    // Ensure that the size of the control in the layout item.
                    baseEdit.AutoSizeInLayoutControl = true;
                }

                // Specify the size constraint types, use the maximum values to
                // determine item sizing.
                item.SizeConstraintsType = SizeConstraintsType.Custom;

                // The layout item height is currently always the same as the
                // control height, so only override the width.
                int controlHeight = item.Control.Height;

                // Min and max use the control's current height, so only the width can vary between
                // them.
                item.ControlMaxSize = new System.Drawing.Size(maxCharWidth, controlHeight);
                item.ControlMinSize = new System.Drawing.Size(minCharWidth, controlHeight);

                // Up to DevExpress 13.2.6 item.SizeConstraintsType = SizeConstraintsType.Default;
                // leads to the Height and Control Height properties taking precedence over
                // the Maximum and Minimum Control Size properties. It is therefore necessary
                // to always specify the size constraints as Custom when setting the maximum
                // size.
            }
        }
    }
}
