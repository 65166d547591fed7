using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DorsaVo.Common.Services;
using DorsaVo.Common.Security;
using DorsaVo.Common.Interface;
using System;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="SplitContainerControl"/> display controls.
    /// </summary>
    internal class SplitContainerControlLayout : BaseLayout
    {
        /// <summary>
        /// Load the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load on.
        /// Should be same as that used in <see cref="SaveLayout(SplitContainerControl, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="splitContainerControl"><see cref="SplitContainerControl"/> instance to load items within.</param>
        public void LoadLayout(SplitContainerControl splitContainerControl, string layoutName, string parentName)
        {
            // An empty name means last session, resolved from the factory's LayoutStore at call
            // time.
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().LastSessionName;
            }

            // parentName is used as given; split containers get no general-settings parent
            // handling.
            this.LoadItemLayout(layoutName,
                parentName,
                splitContainerControl);
        }

        /// <summary>
        /// Save the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadLayout(SplitContainerControl, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="splitContainerControl"><see cref="SplitContainerControl"/> instance to save items within.</param>
        public void SaveLayout(SplitContainerControl splitContainerControl, string layoutName, string parentName)
        {
            // Saving into the initial layout is redirected to last session only on an exact,
            // case-sensitive match.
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

            this.SaveItemLayout(layoutName,
                parentName,
                splitContainerControl);
        }
    }
}
