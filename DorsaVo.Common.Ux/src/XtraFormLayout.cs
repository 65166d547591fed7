using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DorsaVo.Common.Services;
using DorsaVo.Common.Security;
using DorsaVo.Common.Interface;
using System;
using System.Linq;
using System.Windows.Forms;
using DorsaVo.Common.Tools.Ux;
using System.Drawing;
using DevExpress.XtraBars;
using System.IO;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for <see cref="XtraForm"/> form displays.
    /// Keeps a form's location, size and window state per layout as JSON.
    /// </summary>
    [Serializable]
    public class XtraFormLayout : BaseLayout
    {
        public XtraFormLayout() : base() { }

        public Point Location { get; set; }
        public Size Size { get; set; }
        public FormWindowState WindowState { get; set; }

        /// <summary>
        /// Gets the name of the item parent.
        /// </summary>
        /// <param name="layoutName">Name of the layout.</param>
        /// <param name="childName">Child to parent-ise.</param>
        /// <returns>String to use as parent name or <see cref="String.Empty"/> if no parent required.</returns>
        internal static string GetItemParentName(string layoutName, string childName)
        {
            // layoutName must not be null, as Equals is called on it. The case-insensitive match
            // on the general settings name drops the parent folder; any other layout uses the
            // child name as parent.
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
        /// <param name="layoutName">Name of the layout to load on.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="form"><see cref="XtraForm"/> instance to load items within.</param>
        public void LoadLayout(XtraForm form, string layoutName, string parentName)
        {
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = CreationFactory.Factory.GetInterfacedInstance<LayoutStore>().LastSessionName;
            }

            // LoadItemLayout() checks that the layout and its xml file exist,
            // otherwise no layout will be loaded from disk.
            this.LoadItemLayout(layoutName, parentName, form);

            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(form), ".xml");
            // If the layout or its file is missing, the form keeps its current bounds.
            if (LayoutExists(layoutName) && File.Exists(fileName))
            {
                XtraFormLayout l = JsonConvert.DeserializeObject<XtraFormLayout>(StringHelper.ReadFromFile(fileName));
                // Location and size are applied before the window state.
                form.Location = l.Location;
                form.Size = l.Size;
                form.WindowState = l.WindowState;
                // A form saved minimized is restored as Normal so it doesn't reopen hidden.
                if (form.WindowState == FormWindowState.Minimized)
                    form.WindowState = FormWindowState.Normal;
                // If the saved top-left corner isn't on any screen, the form is moved to the primary
                // screen.
                if (!ScreenHelper.FormTopLeftIsOnScreen(form))
                    ScreenHelper.PlaceFormOnPrimaryScreen(form);
            }

            // Logged after loading, so the values show the bounds actually applied.
            EventBroker.Log(string.Format("Restore Form={0}, X={1}, Y={2}, Width={3}, Height={4}, Window State={5}",
                form.Name,
                form.RestoreBounds.Left,
                form.Left,
                form.Width,
                form.Height,
                form.WindowState),
                LoggerLevel.Verbose);
        }

        /// <summary>
        /// Save the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadLayout(XtraForm, string, string)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="form"><see cref="XtraForm"/> instance to save items within.</param>
        public void SaveLayout(XtraForm form, string layoutName, string parentName)
        {
            // Logged before the layout name is redirected; the log records bounds only, not the
            // target layout.
            EventBroker.Log(string.Format("Save Form={0}, X={1}, Y={2}, Width={3}, Height={4}, Window State={5}",
                form.Name,
                form.RestoreBounds.Left,
                form.Left,
                form.Width,
                form.Height,
                form.WindowState),
                LoggerLevel.Verbose);

            // The initial layout name is compared exactly and case-sensitively, so a name
            // differing only in case is written to directly.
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

            this.SaveItemLayout(layoutName, parentName, form);

            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(form), ".xml");
            if (string.IsNullOrEmpty(fileName))
                return;

            // The old file is removed before writing, so a failed write leaves no stale bounds.
            if (File.Exists(fileName))
                File.Delete(fileName);

            XtraFormLayout l = new XtraFormLayout();
            l.WindowState = form.WindowState;
            l.Location = form.Location;
            l.Size = form.Size;
            StringHelper.SaveToFile(fileName, JsonConvert.SerializeObject(l, Newtonsoft.Json.Formatting.None));
        }
    }
}
