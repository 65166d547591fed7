using System;
using System.IO;
using DevExpress.XtraBars.Ribbon;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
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

        #region Public Methods

        /// <summary>
        /// Loads the state of the <paramref name="ribbon" /> from a file system location.
        /// </summary>
        /// <param name="ribbon">The ribbon to restore.</param>
        /// <param name="layoutName">Name of the layout.</param>
        /// <param name="parentName">Name of the parent.</param>
        public void LoadLayout( RibbonControl ribbon, string layoutName, string parentName )
        {
            // Restores the ribbon's own flags first, then the item layouts of the toolbar and of
            // the bar manager, all under the same layout and parent names.
            DeserializeRibbon(ribbon, layoutName, parentName);
            LoadItemLayout(layoutName, parentName, ribbon.Toolbar);
            LoadItemLayout(layoutName, parentName, ribbon.Manager);
        }

        /// <summary>
        /// Saves the state of the <paramref name="ribbon" /> to a file system location.
        /// </summary>
        /// <param name="ribbon">The ribbon to persist.</param>
        /// <param name="layoutName">Name of the layout.</param>
        /// <param name="parentName">Name of the parent.</param>
        public void SaveLayout( RibbonControl ribbon, string layoutName, string parentName )
        {
            // Mirrors LoadLayout step for step, so each part written here has a matching read in
            // the load.
            SerializeRibbon(ribbon, layoutName, parentName);
            SaveItemLayout(layoutName, parentName, ribbon.Toolbar);
            SaveItemLayout(layoutName, parentName, ribbon.Manager);
        }

        #endregion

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
