using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DorsaVo.Common.Services;
using DorsaVo.Common.Security;
using DorsaVo.Common.Interface;
using System;
using DorsaVo.Common.Tools.Ux;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="SplitContainerControl"/> display controls.
    /// Keeps one splitter position per layout and parent as JSON.
    /// </summary>
    [Serializable]
    public class SplitContainerControlLayout : BaseLayout
    {
        public SplitContainerControlLayout() : base()
        { }

        public int SplitterPosition { get; set; }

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

            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(splitContainerControl), ".xml");
            // With no file the splitter stays where it is. Content that can't be parsed throws to
            // the caller, with no fallback.
            if (!File.Exists(fileName))
                return;
            SplitContainerControlLayout l = JsonConvert.DeserializeObject<SplitContainerControlLayout>(StringHelper.ReadFromFile(fileName));
            splitContainerControl.SplitterPosition = l.SplitterPosition;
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

            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(splitContainerControl), ".xml");
            // The old file is removed before writing, so a failed write leaves no stale position.
            if (File.Exists(fileName))
                File.Delete(fileName);

            SplitContainerControlLayout l = new SplitContainerControlLayout();
            l.SplitterPosition = splitContainerControl.SplitterPosition;
            bool success = StringHelper.SaveToFile(fileName, JsonConvert.SerializeObject(l, Newtonsoft.Json.Formatting.None));
        }
    }
}
