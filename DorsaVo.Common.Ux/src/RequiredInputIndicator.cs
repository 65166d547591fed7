/*
 * Decorates, undecorates or hides the captions of the layout items that host given controls inside
 * a LayoutControl. Each method finds the item for every control with GetItemByControl and changes
 * it only when it is a LayoutControlItem. For any other or missing item it writes a debug log
 * entry and moves on to the next control. Add marks an item as required with a localized image at
 * the right of its caption and a hand-type icon tooltip. Remove clears that image and tooltip
 * again.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// This helper class helps to add or remove required controls from controls.
    /// </summary>
    public static class RequiredInputIndicator
    {
        public static void Add(LayoutControl layoutControl, params Control[] controls)
        {
            // Resolved once per call before the loop and used for both the marker image and the
            // tooltip text of every item.
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

            foreach (Control control in controls)
            {
                BaseLayoutItem baseItem = layoutControl.GetItemByControl(control);

                if (baseItem != null && baseItem is LayoutControlItem)
                {
                    var item = baseItem as LayoutControlItem;

                    item.Image = localization.Get<Image>("dorsavo.data.datacontrols.image.required.png", typeof(RequiredInputIndicator));
                    item.ImageAlignment = ContentAlignment.MiddleRight;
                    item.ImageToTextDistance = 2;
                    item.TextToControlDistance = 2;

                    // An item with hidden text gets a one-space caption whose width equals the
                    // image width, so the image has a text area to sit in without adding a visible
                    // label. For example, a 16-pixel-wide image yields a text area 16 pixels wide.
                    if (!item.TextVisible)
                    {
                        item.TextAlignMode = TextAlignModeItem.CustomSize;
                        item.TextSize = new Size(item.Image.Width, 0);
                        item.Text = " ";
                        item.TextVisible = true;
                    }

                    item.OptionsToolTip.EnableIconToolTip = true;
                    item.OptionsToolTip.IconToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
                    item.OptionsToolTip.IconToolTip = localization.Get<string>("dorsavo.data.datacontrols.validationHint", typeof(RequiredInputIndicator));
                }
                else
                {
                    EventBroker.Log(@"Bad usage of RequiredInputIndicator. Control not foud in layout control.", LoggerLevel.Debug);
                }
            }
        }

        public static void Remove(LayoutControl layoutControl, params Control[] controls)
        {
            foreach (Control control in controls)
            {
                BaseLayoutItem baseItem = layoutControl.GetItemByControl(control);

                if (baseItem != null && baseItem is LayoutControlItem)
                {
                    var item = baseItem as LayoutControlItem;

                    // Only the image and icon tooltip are cleared. Text settings that Add changed
                    // for hidden-caption items remain, so such an item keeps its one-space caption
                    // area.
                    item.Image = null;
                    item.OptionsToolTip.EnableIconToolTip = false;
                }
                else
                {
                    EventBroker.Log(@"Bad usage of RequiredInputIndicator. Control not foud in layout control.", LoggerLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Sets only TextVisible to false. Calling it before Add on the same control makes Add take
        /// its hidden-text branch.
        /// </summary>
        public static void HideControlText(LayoutControl layoutControl, params Control[] controls)
        {
            foreach (Control control in controls)
            {
                BaseLayoutItem baseItem = layoutControl.GetItemByControl(control);

                if (baseItem != null && baseItem is LayoutControlItem)
                {
                    var item = baseItem as LayoutControlItem;

                    item.TextVisible = false;
                }
                else
                {
                    EventBroker.Log(@"Bad usage of RequiredInputIndicator. Control not foud in layout control.", LoggerLevel.Debug);
                }
            }
        }
    }
}
