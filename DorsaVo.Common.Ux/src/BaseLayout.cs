using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using System;
using System.Linq;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to handle loading and saving layouts for .NET controls.
    /// </summary>
    public class BaseLayout
    {
        /// <summary>
        /// Denotes the purpose of <see cref="BaseLayout.GetLayoutFileName(BaseLayout.Purpose, string, string, string, string)"/>.
        /// </summary>
        internal enum Purpose
        {
            /// <summary>
            /// File name is being obtained for purposes of saving a layout.
            /// </summary>
            Save = 0,
            /// <summary>
            /// File name is being obtained for purposes of loading an existing layout.
            /// </summary>
            Load = 1
        }

        /// <summary>
        /// Gets the name of the item in the XML scenario.
        /// </summary>
        /// <param name="item">Item to obtain name of.</param>
        /// <returns>Name of the item, or its type name if it has no name.</returns>
        internal string GetItemName(object item)
        {
            // When there is no string Name property or it is empty, the type name is used, so two
            // unnamed items of the same type share one layout file.
            string itemName = null;

            bool hasItemNameProperty = TryGetItemName(item, "Name", out itemName);

            if (string.IsNullOrEmpty(itemName))
            {
                // Name not set or property name not exist, use the type name.
                itemName = item.GetType().Name;
            }

            return itemName;
        }

        /// <summary>
        /// Gets the absolute path of where the <paramref name="layoutName"/> can be saved to/loaded from.
        /// </summary>
        /// <param name="layoutName">Name of the layout.</param>
        /// <returns>Absolute path of the directory that the layout can be stored in.</returns>
        /// <remarks>Files stored within this directory assist in the definition of a complete layout.</remarks>
        internal static string GetLayoutBasePath(string layoutName)
        {
            // Write files to an application data specific location.
            string dirName = PathHelper.CombinePaths( false, new string[]{
                    DorsaVoProductHelper.UxLayoutPath(CreationFactory.Factory.GetInterfacedInstance<IProductInformation>().Product),
                    layoutName});

            // Example: with layoutName "Main" the result is the product's layout root combined
            // with "Main". The product is resolved through the factory on every call, so
            // IProductInformation must be registered.
            return dirName;
        }

        /// <summary>
        /// Gets the absolute path of where the layout settings file can be saved to/loaded from.
        /// </summary>
        /// <param name="purpose">Purpose the file name is being obtained for.
        /// <see cref="Purpose"/>.</param>
        /// <param name="layoutName">Name of the layout.</param>
        /// <param name="parentName">Name of the parent of the item the layout applies to.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="itemName">Name of the item the layout applies to.</param>
        /// <param name="extension">Extension (excluding wildcard) of file name.</param>
        /// <returns>Absolute path of the file that the layout can be stored in.</returns>
        internal string GetLayoutFileName(Purpose purpose, string layoutName, string parentName, string itemName, string extension)
        {
            string layoutBasePath = GetLayoutBasePath(layoutName);

            string formatString = "{0}.{1}";
                       
            // Example: layout "Main", parent "MainForm" and item "splitMain" give
            // <root>\Main\MainForm\splitMain.layout.xml.
            string itemPath = PathHelper.CombinePaths(false, new string[] { layoutBasePath, parentName, itemName });
            // The extension is appended after a dot, so callers pass it without a leading dot.
            string path = string.Format(formatString,itemPath, extension);

            // Only saving creates folders; a load path is built without touching the disk.
            if (purpose == Purpose.Save)
            {
                // The directory needs to exist in order to save the layout.xml file.
                string folderName = System.IO.Path.GetDirectoryName(path);

                if (!System.IO.Directory.Exists(folderName))
                {
                    // Only InvalidOperationException is caught here; any other exception from
                    // CreateDirectory reaches the caller.
                    try
                    {
                        SystemIOHelper.CreateDirectory(folderName);
                    }                    
                    catch (InvalidOperationException e)
                    {
                        // Layout is not critical for complete functionality,
                        // log message, continue.
                        ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                        EventBroker.LogException(
                            string.Format("Unable to create layout folder '{0}'", folderName),
                            e,
                            LoggerLevel.Medium);

                        // The user is told through OnShowMessage; the empty path set next makes
                        // SaveItemLayout skip writing.
                        EventBroker.Fire(this, "OnShowMessage", new EventBrokerArgs(
                            new ShowMessageEventArgs(FormHelper.GetMainForm(),
                                string.Format(localization.Get<string>("userLayoutSaveDirectoryErrorMessage", this.GetType()), folderName))));

                        // Ensure that layouts are never written to.
                        path = string.Empty;

                    }

                }
            }

            // Empty only when the save folder could not be created; a load path is returned even
            // when the file does not exist.
            return path;
        }

        /// <summary>
        /// Check if the specified layout name exists.
        /// </summary>
        /// <param name="layoutName">Name of the layout to check if exists.</param>
        /// <returns>True if a directory with the layout name exists, otherwise false.</returns>
        /// <remarks>This method does not validate whether loading the layout will succeed.</remarks>        
        internal static bool LayoutExists(string layoutName)
        {
            return System.IO.Directory.Exists(GetLayoutBasePath(layoutName));
        }

        /// <summary>
        /// Load the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load from.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="object"/> instance to load.</param>
        internal void LoadItemLayout(string layoutName, string parentName, object item)
        {
            LoadItemLayout(layoutName, parentName, "RestoreLayoutFromXml", item);
        }

        /// <summary>
        /// Load the position of all items for the specified layout name using the specified method.
        /// </summary>
        /// <param name="layoutName">Name of the layout to load from.</param>
        /// <param name="parentName">Name of parent of the item to load layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item"><see cref="object"/> instance to load.</param>
        /// <param name="methodName">Name of method in the item type used to load layout.</param>
        internal void LoadItemLayout(string layoutName, string parentName, string methodName, object item)
        {
            // Checked first, so no reflection or path work is done for a missing layout.
            if (!LayoutExists(layoutName))
            {
                return;
            }

            string itemName = GetItemName(item);

            // Obtain method to load layout from.
            System.Reflection.MethodInfo getMethod = item.GetType().GetMethod(methodName, new Type[] { typeof(string) });
            // Only a public method taking exactly one string parameter matches; overloads with
            // other parameters are ignored.
            System.Reflection.MethodInfo method = getMethod;

            if (method == null)
            {
                // Log as verbose - we process all edits/combos in the same way, but not all
                // have a RestoreLayoutFromXml method.
                EventBroker.Log(string.Format("Unable to locate {0} method", methodName), LoggerLevel.Verbose);
                return;
            }

            // Obtain the absolute path of where the layout configuration will be loaded from.
            string layoutXmlFilePath = this.GetLayoutFileName(Purpose.Load, layoutName, parentName, itemName, "layout.xml");

            if (!string.IsNullOrEmpty(layoutXmlFilePath))
            {
                // A missing file leaves the item as it is. Any exception thrown by the invoked
                // method arrives wrapped in TargetInvocationException.
                if (System.IO.File.Exists(layoutXmlFilePath))
                {
                    // Pass the absolute filename to the method.
                    object result = method.Invoke(item, new object[] { layoutXmlFilePath });
                }
            }
        }

        /// <summary>
        /// Save the position of all items for the specified layout name.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="item">Item instance to save.</param>
        internal void SaveItemLayout(string layoutName, string parentName, object item)
        {
            SaveItemLayout(layoutName, parentName, "SaveLayoutToXml", item);
        }

        /// <summary>
        /// Save the position of the specified item for the specified layout name using the specified method.
        /// </summary>
        /// <param name="layoutName">Name of the layout to save on.</param>
        /// <param name="parentName">Name of parent of the item to save layout for.
        /// Can be <see cref="String.Empty"/> or null.</param>
        /// <param name="methodName">Name of method in the item type used to save layout.</param>
        /// <param name="item">Item instance to save.</param>
        internal void SaveItemLayout(string layoutName, string parentName, string methodName, object item)
        {
            // No LayoutExists check on save, since GetLayoutFileName creates the folder for
            // Purpose.Save.
            string itemName = GetItemName(item);

            // Obtain method to save layout from.
            System.Reflection.MethodInfo getMethod = item.GetType().GetMethod(methodName, new Type[] { typeof(string) });
            System.Reflection.MethodInfo method = getMethod;

            if (method == null)
            {
                // Log as verbose - we process all edits/combos in the same way, but not all
                // have a SaveLayoutToXml method.
                EventBroker.Log(string.Format("Unable to locate {0} method", methodName), LoggerLevel.Verbose);
                return;
            }

            // Obtain the absolute path of where the layout configuration will be saved to.
            string layoutXmlFilePath = this.GetLayoutFileName(Purpose.Save, layoutName, parentName, itemName, "layout.xml");

            // An empty path means the folder could not be created and the user was already told,
            // so the item is not saved.
            if (!string.IsNullOrEmpty(layoutXmlFilePath))
            {
                // Pass the absolute filename to the method.
                object result = method.Invoke(item, new object[] { layoutXmlFilePath });
            }
        }

        /// <summary>
        /// Get an item name for the serialized <paramref name="item"/>
        /// </summary>
        /// <param name="item">Item to get name of.</param>
        /// <param name="propertyName">Name of property hat can potentially return a string name.</param>
        /// <param name="itemName">Item name.</param>
        /// <returns>True if item name was obtained, otherwise false (<paramref name="itemName"/> will be null).</returns>
        private bool TryGetItemName(object item, string propertyName, out string itemName)
        {
            // itemName stays null on every failure path, so GetItemName falls back to the type
            // name.
            itemName = null;

            var propertyInfo = item.GetType().GetProperty(propertyName);

            if (propertyInfo != null)
            {
                // A Name property of any non-string type is treated as if there were no name.
                if (propertyInfo.PropertyType != typeof(string))
                {
                    return false;
                }

                itemName = propertyInfo.GetValue(item, null) as string;
                return true;
            }

            return false;
        }
    }
}
