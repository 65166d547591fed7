using DevExpress.LookAndFeel;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Security;
using System;
using DorsaVo.Common.Tools.Ux;
using System.Xml;
using System.IO;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="UserLookAndFeel"/>.
    /// Keeps the skin name per layout as JSON, in a file with an ".xml" extension.
    /// </summary>
    public class LookAndFeelLayout : BaseLayout
    {
        /// <summary>
        /// Used whenever no readable saved skin exists.
        /// </summary>
        public const string DefaultSkinName = "Office 2007 Blue";
        private const string ItemName = "LookAndFeelLayout";

        public string SkinName { get; set; }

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

            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, ItemName, ".xml");
            // A missing layout or file falls back to the default skin, and so does unreadable
            // content after it is logged.
            if (!LayoutExists(layoutName) || !File.Exists(fileName))
                userLookAndFeel.SkinName = DefaultSkinName;
            else
            {
                try
                {
                    LookAndFeelLayout l = JsonConvert.DeserializeObject<LookAndFeelLayout>(StringHelper.ReadFromFile(fileName));
                    userLookAndFeel.SkinName = l.SkinName;
                }
                catch (Exception x)
                {
                    EventBroker.LogException(string.Format("Error when trying to read : {0}", fileName), x);
                    userLookAndFeel.SkinName = DefaultSkinName;
                }
            }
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

             string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, ItemName, ".xml");
            if (string.IsNullOrEmpty(fileName))
                return;

            // The old file goes first, so a failed write leaves no file and the next load falls
            // back to the default skin.
            if (File.Exists(fileName))
                File.Delete(fileName);

            LookAndFeelLayout l = new LookAndFeelLayout();
            l.SkinName = userLookAndFeel.SkinName;
            string json = JsonConvert.SerializeObject(l, Newtonsoft.Json.Formatting.None);
            bool success = StringHelper.SaveToFile(fileName, json);
        }
    }
}
