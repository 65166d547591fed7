using DevExpress.XtraBars.Ribbon;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="RibbonControl"/> form displays.
    /// Layout class which can store and restore the state of a <see cref="RibbonControl" />.
    /// </summary>
    [Serializable]
    public class XtraRibbonLayout : BaseLayout
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraRibbonLayout"/> class.
        /// </summary>
        public XtraRibbonLayout()
        {
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the ribbon is minimized.
        /// </summary>
        /// <value><c>true</c> if the ribbon is minimized; otherwise, <c>false</c>.</value>
        public bool Minimized { get; set; }


        /// <summary>
        /// Gets or sets the location of the Quick Access Toolbar on the page header.
        /// </summary>
        /// <value>The location of the toolbar on the page header.</value>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        #endregion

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
            if (layoutName.Equals(LayoutStore.GeneralApplicationSettingName,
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
        public void LoadLayout(RibbonControl ribbon, string layoutName, string parentName)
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

            // Restores the ribbon's own flags first, then the item layouts of the toolbar and of
            // the bar manager, all under the same layout and parent names.
            DeserializeRibbon(ribbon, layoutName, parentName);
            LoadItemLayout(layoutName, parentName, ribbon.Toolbar);
            LoadItemLayout(layoutName, parentName, ribbon.Manager);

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
        public void SaveLayout(RibbonControl ribbon, string layoutName, string parentName)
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

            // Mirrors LoadLayout step for step, so each part written here has a matching read in
            // the load.
            SerializeRibbon(ribbon, layoutName, parentName);
            SaveItemLayout(layoutName, parentName, ribbon.Toolbar);
            SaveItemLayout(layoutName, parentName, ribbon.Manager);
        }

        #region Private Methods

        /// <summary>
        /// Only ToolbarLocation and Minimized are read back from the JSON file. A blank file name
        /// or a missing file leaves the ribbon unchanged.
        /// </summary>
        private void DeserializeRibbon( RibbonControl ribbon, string layoutName, string parentName )
        {
            string fileName = GetLayoutFileName(BaseLayout.Purpose.Save, layoutName, parentName, GetItemName(ribbon), ".json");
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            if (!File.Exists(fileName))
            {
                return;
            }
            string json = StringHelper.ReadFromFile(fileName);
            // The file holds a serialized XtraRibbonLayout, so only the two ribbon properties are
            // copied from the result onto the ribbon.
            XtraRibbonLayout layout = JsonConvert.DeserializeObject<XtraRibbonLayout>(json);
            ribbon.ToolbarLocation = layout.ToolbarLocation;
            ribbon.Minimized = layout.Minimized;
        }

        /// <summary>
        /// A new instance is serialized instead of this one, and only the two ribbon flags are
        /// copied into it. State held on this instance never reaches the file.
        /// </summary>
        private void SerializeRibbon( RibbonControl ribbon, string layoutName, string parentName )
        {
            string fileName = GetLayoutFileName(BaseLayout.Purpose.Save, layoutName, parentName, GetItemName(ribbon), ".json");
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // An existing file is deleted first, so nothing from an earlier save is left in it.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            XtraRibbonLayout layout = new XtraRibbonLayout();
            layout.ToolbarLocation = ribbon.ToolbarLocation;
            layout.Minimized = ribbon.Minimized;
            // Formatting.None writes compact single-line JSON, which is enough because only two
            // values are stored.
            var json = JsonConvert.SerializeObject(layout, Formatting.None );
            StringHelper.SaveToFile(fileName, json);
        }

        #endregion
    }
}
