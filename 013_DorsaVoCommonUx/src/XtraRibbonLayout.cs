using DevExpress.XtraBars.Ribbon;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="RibbonControl"/> form displays.
    /// </summary>
    internal class XtraRibbonLayout : BaseLayout
    {
        /// <summary>
        /// Gets the name of the item parent.
        /// </summary>
        /// <param name="layoutName">Name of the layout.</param>
        /// <param name="childName">Child to parent-ise.</param>
        /// <returns>String to use as parent name or <see cref="String.Empty"/> if no parent required.</returns>
        internal static string GetItemParentName(string layoutName, string childName)
        {
            // layoutName must not be null. The general settings layout, matched
            // case-insensitively, gets no parent folder; any other layout nests under the child
            // name.
            if (layoutName.Equals(LayoutHelper.GeneralApplicationSettingName,
                StringComparison.InvariantCultureIgnoreCase) == false)
            {
                return childName;
            }
            else
            {
                // General application setting, no parent required.
                return string.Empty;
            }
        }

        /// <summary>
        /// Load the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load on.
        /// Should be same as that used in <see cref="SaveLayout(RibbonControl, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="ribbon"><see cref="RibbonControl"/> instance.</param>
        internal void LoadLayout(RibbonControl ribbon, string layoutName, string parentName)
        {

            // No folder check is made here; LoadItemLayout returns early when the layout folder is
            // missing.
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().LastSessionName;
            }

            // LoadItemLayout() checks that the layout and its xml file exist,
            // otherwise no layout will be loaded from disk.
            this.LoadItemLayout(layoutName, parentName, ribbon);

            // Logged after loading, so the values reflect the ribbon as restored.
            EventBroker.Log(string.Format("Restore Ribbon={0}, X={1}, Y={2}, Width={3}, Height={4}",
                ribbon.Name,
                ribbon.Left,
                ribbon.Top,
                ribbon.Width,
                ribbon.Height),
                LoggerLevel.Verbose);
        }

        /// <summary>
        /// Save the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadLayout(RibbonControl, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="ribbon"><see cref="RibbonControl"/> instance.</param>
        internal void SaveLayout(RibbonControl ribbon, string layoutName, string parentName)
        {
            // Logged before the layout name is redirected, so the entry does not show which layout
            // is written.
            EventBroker.Log(string.Format("Save Ribbon={0}, X={1}, Y={2}, Width={3}, Height={4}",
                ribbon.Name,
                ribbon.Left,
                ribbon.Top,
                ribbon.Width,
                ribbon.Height),
                LoggerLevel.Verbose);

            // Saving into the initial layout is redirected only on an exact, case-sensitive name
            // match.
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().LastSessionName;
            }
            else if (layoutName == CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().InitialLayoutName)
            {
                // The initial layout is read only, it should not be altered,
                // save the latest session layout instead.
                layoutName = CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().LastSessionName;
            }

            this.SaveItemLayout(layoutName, parentName, ribbon);
        }
    }
}
