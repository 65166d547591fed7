using DevExpress.Utils.Serializing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Handles the layouts (location/sizing) of the form/controls displaying data for user
    /// input for <see cref="IApplication">applications</see>.
    /// </summary>
    internal class LayoutStore
    {
        /// <summary>
        /// Used to register a layout with all general .NET settings, <see cref="DevExpress.LookAndFeel.UserLookAndFeel.SkinName"/>.
        /// </summary>
        public const string GeneralApplicationSettingName = "General Application Settings";

        /// <summary>
        /// <see cref="ILocalization"/> to obtain localized strings.
        /// </summary>
        private ILocalization localization;

        /// <summary>
        /// List of layouts that cannot be altered, by default the last session
        /// and the initial layout are not considered alterable.
        /// </summary>
        private List<string> layoutsThatCannotBeAltered = new List<string>();

        /// <summary>
        /// Initialises a new instance of <see cref="LayoutStore"/>.
        /// </summary>
        /// <param name="localization"><see cref="ILocalization"/> to obtain localized strings.</param>
        [Inject]
        public LayoutStore(ILocalization localization)
        {
            // Both names come from localization, so the folder names of the two protected layouts
            // may differ by UI language, and a layout saved under one language's name is not found
            // under another.
            this.localization = localization;
            this.LastSessionName = localization.Get<string>("lastSession", this.GetType());
            this.InitialLayoutName = localization.Get<string>("initial", this.GetType());

            // Prevent the last session or the initial layouts from being altered.
            this.LayoutsThatCannotBeAltered.Add(LastSessionName);
            this.LayoutsThatCannotBeAltered.Add(InitialLayoutName);

            // Ensure that the base path for the UI layout store exists.
            SystemIOHelper.CreateDirectory(GetLayoutBasePath(string.Empty));
        }

        /// <summary>
        /// Gets the name of the initial (readonly) layout.
        /// </summary>
        internal string InitialLayoutName { get; private set; }

        /// <summary>
        /// Gets the name of the layout saved on exit of the current application instance.
        /// </summary>
        internal string LastSessionName { get; private set; }

        /// <summary>
        /// Gets the list of layouts that cannot be altered, by default the last session
        /// and the initial layout are not considered alterable.
        /// </summary>
        public List<string> LayoutsThatCannotBeAltered
        {
            // Returns the live list rather than a copy, so names added by callers change what is
            // listed as protected.
            get { return layoutsThatCannotBeAltered; }
        }

        /// <summary>
        /// Gets the absolute base path of the specified layout.
        /// </summary>
        /// <param name="layoutName">Name of the layout to obtain the base path for.
        /// Can be null or <see cref="String.Empty"/>, in which case the base path of all layouts is returned.</param>
        /// <remarks>Does not check layout validity.</remarks>
        public string GetLayoutBasePath(string layoutName)
        {
            // A null or empty name yields the root folder that holds every layout.
            return BaseLayout.GetLayoutBasePath(layoutName);
        }

        /// <summary>
        /// Check if the specified layout exists.
        /// </summary>
        /// <param name="layoutName">Name of the layout to check if exists.</param>
        /// <returns>True if the layout exists, otherwise false.</returns>
        /// <remarks>Checks whether directory exists of name specified, but does not check layout validity.</remarks>
        public bool LayoutExists(string layoutName)
        {
            // True only means the layout folder exists; the item files inside may still be
            // missing.
            return BaseLayout.LayoutExists(layoutName);
        }

        /// <summary>
        /// Obtains the last <see cref="DevExpress.LookAndFeel.UserLookAndFeel.DefaultLookAndFeel"/>
        /// <see cref="DevExpress.LookAndFeel.UserLookAndFeel.SkinName"/>.
        /// </summary>
        /// <returns>Last skin name used.</returns>
        internal string GetLastSessionSkinName()
        {
            // A separate look-and-feel with no owner receives the saved settings, so the skin name
            // can be read without changing the application's own look-and-feel; it is disposed
            // before returning.
            using (var userLNF = new DevExpress.LookAndFeel.UserLookAndFeel(null))
            {
                LookAndFeelLayout layout = new LookAndFeelLayout();
                // Always reads the last-session layout under the fixed parent "LookAndFeel"; the
                // save must use the same layout and parent for the file to be found. If no file
                // exists, the new instance's default skin name is returned.
                layout.LoadLayout(userLNF, this.LastSessionName, "LookAndFeel");
                return userLNF.SkinName;
            }
        }

        /// <summary>
        /// Load the specified item(s) layout.
        /// </summary>
        /// <param name="layoutName">Name of layout that the item positions will be loaded from.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="items">Item instance to load.</param>
        internal void LoadLayout(string layoutName, string parentName, params object[] items)
        {
            // Ensure the layout name is valid.
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = this.LastSessionName;
            }

            // Each item is dispatched on its full type name, so a subclass of a listed type other
            // than XtraForm falls to the default case and is only logged.
            foreach (var item in items)
            {
                string typeString = GetTypeName(item);

                switch (typeString)
                {
                    case ("DevExpress.XtraEditors.SplitContainerControl"):
                        {
                            // Split containers load through BaseLayout's default
                            // RestoreLayoutFromXml method.
                            LoadSplitContainterControl(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.XtraEditors.XtraForm"):
                        {
                            LoadXtraForm(layoutName, parentName, item);
                            break;
                        }

                    // Both look-and-feel cases go through LookAndFeelLayout with parentName
                    // unchanged; GetItemParentName is not applied here.
                    case ("DevExpress.LookAndFeel.UserLookAndFeel"):
                        {
                            LoadLookAndFeel(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.LookAndFeel.DefaultLookAndFeel"):
                        {
                            // DefaultLookAndFeel is a component wrapper; the settings live in its
                            // LookAndFeel property, which is what gets loaded.
                            LoadLookAndFeel(layoutName, parentName, (item as DevExpress.LookAndFeel.DefaultLookAndFeel).LookAndFeel);
                            break;
                        }

                    case ("DevExpress.XtraBars.Ribbon.RibbonControl"):
                        {
                            LoadRibbonLayout(layoutName, parentName, item);
                            break;
                        }

                    // A group control is restored by invoking its public
                    // ShowLayoutDetails(string) with the layout file path; a type without that
                    // method is logged verbosely and skipped.
                    case ("DevExpress.XtraEditors.GroupControl"):
                        {
                            LoadItemLayout(layoutName, parentName, "ShowLayoutDetails", item);
                            break;
                        }

                    // Saved through SaveLayoutToXml, so read back through RestoreLayoutFromXml.
                    case ("DevExpress.XtraEditors.PanelControl"):
                    case ("DevExpress.XtraLayout.LayoutControl"):
                        {
                            LoadItemLayout(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.XtraEditors.TextEdit"):
                    case ("DevExpress.XtraEditors.ComboBoxEdit"):
                    case ("DevExpress.XtraEditors.CheckEdit"):
                    case ("DevExpress.XtraEditors.LookUpEdit"):
                    case ("DevExpress.XtraEditors.DateEdit"):
                    case ("DevExpress.XtraEditors.TimeEdit"):
                        {
                            // We only store the position/size of the control as part of the parent control layout, so we do not
                            // need to load them again here.

                            break;
                        }

                    // Unknown types are logged and skipped, so one unsupported item does not stop
                    // the remaining items from loading.
                    default:
                        {
                            // Log verbose message.
                            string message = "Item of type {0} not supported for layout loading";
                            message = string.Format(message, typeString);
                            EventBroker.Log(message, LoggerLevel.Verbose);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Save the specified item(s) layout.
        /// </summary>
        /// <param name="layoutName">Name of layout that the item positions will be saved to.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="items">Item instance to save.</param>
        internal void SaveLayout(string layoutName, string parentName, params object[] items)
        {
            // Ensure the layout name is valid.
            if (string.IsNullOrEmpty(layoutName))
            {
                // Default the layout name to last session.
                layoutName = this.LastSessionName;
            }

            // The same dispatch by full type name as in LoadLayout; a subclass other than XtraForm
            // is only logged.
            foreach (var item in items)
            {
                string typeString = GetTypeName(item);

                switch (typeString)
                {
                    case ("DevExpress.XtraEditors.SplitContainerControl"):
                        {
                            SaveSplitContainterControl(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.XtraEditors.XtraForm"):
                        {
                            SaveXtraForm(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.LookAndFeel.UserLookAndFeel"):
                        {
                            SaveLookAndFeel(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.LookAndFeel.DefaultLookAndFeel"):
                        {
                            SaveLookAndFeel(layoutName, parentName, (item as DevExpress.LookAndFeel.DefaultLookAndFeel).LookAndFeel);
                            break;
                        }

                    case ("DevExpress.XtraBars.Ribbon.RibbonControl"):
                        {
                            SaveRibbonLayout(layoutName, parentName, item);
                            break;
                        }

                    case ("DevExpress.XtraEditors.GroupControl"):
                        {
                            SaveItemLayout(layoutName, parentName, "HideLayoutDetails", item);
                            break;
                        }

                    // Each editor is saved to its own file via SaveLayoutToXml where its type has
                    // one; editors without it are logged verbosely and skipped.
                    case ("DevExpress.XtraEditors.TextEdit"):
                    case ("DevExpress.XtraEditors.ComboBoxEdit"):
                    case ("DevExpress.XtraEditors.CheckEdit"):
                    case ("DevExpress.XtraEditors.LookUpEdit"):
                    case ("DevExpress.XtraEditors.DateEdit"):
                    case ("DevExpress.XtraEditors.TimeEdit"):
                    case ("DevExpress.XtraEditors.PanelControl"):
                    case ("DevExpress.XtraLayout.LayoutControl"):
                        {
                            SaveItemLayout(layoutName, parentName, item);
                            break;
                        }

                    // Unsupported types are logged and skipped so the remaining items are still
                    // saved.
                    default:
                        {
                            // Log verbose message.
                            string message = "Item of type {0} not supported for layout saving";
                            message = string.Format(message, typeString);
                            EventBroker.Log(message, LoggerLevel.Verbose);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Get the type name used to select how an item must be handled.
        /// </summary>
        /// <param name="item">Item to return type name of.</param>
        /// <returns>Type name of <see cref="XtraForm"/> for any form derived from it, otherwise the type name of the item.</returns>
        private string GetTypeName(object item)
        {
            // A null item fails this test and then throws NullReferenceException at GetType below.
            if (item is DevExpress.XtraEditors.XtraForm)
            {
                // Every XtraForm subclass maps to one name, so a single case covers all forms.
                return typeof(DevExpress.XtraEditors.XtraForm).ToString();
            }
            else
            {
                // The full, namespace-qualified name is returned, and it must match the case
                // labels exactly.
                return item.GetType().ToString();
            }
        }

        /// <summary>
        /// Load the specified item layout.
        /// </summary>
        /// <param name="layoutName">Name of layout that the item positions will be loaded from.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item">Item instance to load.</param>
        private void LoadItemLayout(string layoutName, string parentName, object item)
        {
            // BaseLayout holds no state, so a fresh instance per call shares nothing between
            // items.
            BaseLayout layout = new BaseLayout();

            layout.LoadItemLayout(layoutName, parentName, item);
        }

        /// <summary>
        /// Load the specified item layout.
        /// </summary>
        /// <param name="layoutName">Name of layout that the item positions will be loaded from.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="methodName">Name of method in the item type used to load layout.</param>
        /// <param name="item">Item instance to load.</param>
        private void LoadItemLayout(string layoutName, string parentName, string methodName, object item)
        {
            BaseLayout layout = new BaseLayout();

            layout.LoadItemLayout(layoutName, parentName, methodName, item);
        }

        /// <summary>
        /// Load the look and feel for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load on.
        /// Should be same as that used in <see cref="SaveLookAndFeel(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="DevExpress.LookAndFeel.UserLookAndFeel"/> instance to load.</param>
        private void LoadLookAndFeel(string layoutName, string parentName, object item)
        {
            LookAndFeelLayout layout = new LookAndFeelLayout();

            layout.LoadLayout(item as DevExpress.LookAndFeel.UserLookAndFeel, layoutName, parentName);
        }

        /// <summary>
        /// Load the Ribbon layout for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load on.
        /// Should be same as that used in <see cref="SaveRibbonLayout(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="RibbonControl"/> instance to load.</param>
        private void LoadRibbonLayout(string layoutName, string parentName, object item)
        {
            // Can't load if the directory(layout) doesn't exist.
            if (!this.LayoutExists(layoutName))
            {
                // The missing folder is checked here as well as inside BaseLayout.LoadItemLayout,
                // so an absent layout never reaches the ribbon.
                return;
            }

            XtraRibbonLayout layout = new XtraRibbonLayout();

            layout.LoadLayout(item as RibbonControl, layoutName, parentName);
        }

        /// <summary>
        /// Load the split layout for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load on.
        /// Should be same as that used in <see cref="SaveSplitContainterControl(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="SplitContainerControl"/> instance to load.</param>
        private void LoadSplitContainterControl(string layoutName, string parentName, object item)
        {
            SplitContainerControlLayout layout = new SplitContainerControlLayout();

            layout.LoadLayout(item as SplitContainerControl, layoutName, parentName);
        }

        /// <summary>
        /// Load the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load on.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="XtraForm"/> instance to load items within.</param>
        private void LoadXtraForm(string layoutName, string parentName, object item)
        {
            // The direct cast throws InvalidCastException for a non-form; LoadLayout routes only
            // XtraForm instances here.
            XtraForm xtraForm = (XtraForm)item;

            XtraFormLayout layout = new XtraFormLayout();

            // Load will not be performed if the layout or its file doesn't exist.
            layout.LoadLayout(xtraForm, layoutName, parentName);
        }

        /// <summary>
        /// Save the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadItemLayout(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item">Item instance to save.</param>
        private void SaveItemLayout(string layoutName, string parentName, object item)
        {
            BaseLayout layout = new BaseLayout();

            layout.SaveItemLayout(layoutName, parentName, item);
        }

        /// <summary>
        /// Save the position of the specified item for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadItemLayout(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="methodName">Name of method in the item type used to save layout.</param>
        /// <param name="item">Item instance to save.</param>
        private void SaveItemLayout(string layoutName, string parentName, string methodName, object item)
        {
            BaseLayout layout = new BaseLayout();

            layout.SaveItemLayout(layoutName, parentName, methodName, item);
        }

        /// <summary>
        /// Save the look and feel for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadLookAndFeel(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="DevExpress.LookAndFeel.UserLookAndFeel"/> instance to save.</param>
        private void SaveLookAndFeel(string layoutName, string parentName, object item)
        {
            LookAndFeelLayout layout = new LookAndFeelLayout();

            layout.SaveLayout(item as DevExpress.LookAndFeel.UserLookAndFeel, layoutName, parentName);
        }

        /// <summary>
        /// Save the Ribbon layout for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadRibbonLayout(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="RibbonControl"/> instance to save.</param>
        private void SaveRibbonLayout(string layoutName, string parentName, object item)
        {
            XtraRibbonLayout layout = new XtraRibbonLayout();

            layout.SaveLayout(item as RibbonControl, layoutName, parentName);
        }

        /// <summary>
        /// Save the split layout for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadSplitContainterControl(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="SplitContainerControl"/> instance to save.</param>
        private void SaveSplitContainterControl(string layoutName, string parentName, object item)
        {
            SplitContainerControlLayout layout = new SplitContainerControlLayout();

            layout.SaveLayout(item as SplitContainerControl, layoutName, parentName);
        }

        /// <summary>
        /// Save the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.
        /// Should be same as that used in <see cref="LoadXtraForm(string, string, object)"/>.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="XtraForm"/> instance to save items within.</param>
        private void SaveXtraForm(string layoutName, string parentName, object item)
        {
            // The direct cast throws for a non-form; SaveLayout routes only XtraForm instances
            // here.
            XtraForm xtraForm = (XtraForm)item;

            // Restore the window state to normal if currently minimized.
            if (xtraForm.WindowState == FormWindowState.Minimized)
            {
                // A minimised window reports off-screen bounds, so it is set back to Normal before
                // its bounds are written; this also makes the window reappear on screen during the
                // save.
                xtraForm.WindowState = FormWindowState.Normal;
            }

            XtraFormLayout layout = new XtraFormLayout();

            layout.SaveLayout(item as XtraForm, layoutName, parentName);
        }
    }
}
