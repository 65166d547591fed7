using DevExpress.LookAndFeel;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Security;
using System;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="UserLookAndFeel"/>.
    /// </summary>
    internal class LookAndFeelLayout : BaseLayout
    {
        /// <summary>
        /// Gets the name of the item parent.
        /// </summary>
        /// <param name="layoutName">Name of the layout.</param>
        /// <param name="childName">Child to parent-ise.</param>
        /// <returns>String to use as parent name or <see cref="String.Empty"/> if no parent required.</returns>
        internal static string GetItemParentName(string layoutName, string childName)
        {
            // The reverse of the form and ribbon helpers: the child name is kept only for the
            // general settings layout, matched case-insensitively. layoutName must not be null.
            if (layoutName.Equals(LayoutStore.GeneralApplicationSettingName,
                StringComparison.InvariantCultureIgnoreCase) == true)
            {
                // We're saving the layout in general application settings, we're going
                // to nest controls so they're all in one directory and the layout name is
                // overall clearer. Specify the current control name as "part of the layout".
                return childName;
            }
            else
            {
                // We're saving the control layout under a specific activity, parenting
                // controls to allow easier copying of the XML would be handy. However,
                // then the use cases for UxLayout change (particularly recovery of last
                // session, when a control is not part of the current activity).
                return string.Empty;
            }
        }

        /// <summary>
        /// Load the look and feel for the specified layout name.
        /// </summary>
        /// <param name="userLookAndFeel"><see cref="UserLookAndFeel"/> instance to load items within.</param>
        /// <param name="layoutName">Name of the layout to load on.
        /// Should be same as that used in <see cref="SaveLayout(UserLookAndFeel, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        public void LoadLayout(UserLookAndFeel userLookAndFeel, string layoutName, string parentName)
        {
            // LayoutStore.GetLastSessionSkinName loads through here with parent "LookAndFeel", so
            // a save meant to feed it must use that parent.
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().LastSessionName;
            }

            this.LoadItemLayout(layoutName, parentName, userLookAndFeel);
        }

        /// <summary>
        /// Save the look and feel for the specified layout name.
        /// </summary>
        /// <param name="userLookAndFeel"><see cref="UserLookAndFeel"/> instance to save items within.</param>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadLayout(UserLookAndFeel, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        public void SaveLayout(UserLookAndFeel userLookAndFeel, string layoutName, string parentName)
        {
            // A save into the initial layout is redirected to last session only on an exact,
            // case-sensitive name match.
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

            this.SaveItemLayout(layoutName, parentName, userLookAndFeel);
        }
    }
}
