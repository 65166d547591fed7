using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DorsaVo.Common.Interface;
using static DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using System.Linq;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using System.Diagnostics;

namespace Brimeto.Exe.QuickLink.ManagementStudio
{
    /// <summary>
    /// This class contains all logic for using the DorsaVo back office features
    /// to locate and organize access points for running activities within the
    /// application.
    /// </summary>
    public class UxNavigation
    {
        /// <summary>
        /// This is the button image handler factory used for displaying icons on buttons.
        /// The loaded images are loaded from the application xml configuration file.
        /// </summary>
        /// <remarks>
        /// This is a shared resource so it should only be accessed/written through the
        /// lock helpers.
        /// </remarks>
        private readonly IButtonImages buttonImages;
        /// <summary>
        /// This is the common dispatcher for all client server calls. This reference
        /// should be an interface reference and not creating within this class since
        /// it could require an instance to itself.
        /// </summary>
        private readonly IQuickLinkClientCommunicationsManager clientCommunications;
        /// <summary>
        /// This is the internal generic ui based feature list that is containing the
        /// attributes that define the user interface settings and the data.
        /// </summary>
        /// <remarks>
        /// This list is populated in the <see cref="GatherUxData()"/> call.
        /// </remarks>
        private readonly List<StudioUxFeature> featureList;
        /// <summary>
        /// This is the localization helper class based on the current culture to use for
        /// string localization operations.
        /// </summary>
        private readonly ILocalization localization;
        /// <summary>
        /// This is the message logger for debug, trace, and application messaging.
        /// </summary>
        /// <remarks>
        /// The internet logger can be enabled/disable but should never be null it
        /// should always be initialized.
        /// </remarks>
        private readonly ILogger logger;
        /// <summary>
        /// This is the shared application wide state manager for persisting state
        /// between sessions.
        /// </summary>
        private readonly IState state;
        /// <summary>
        /// This is the internal cache for the list of products that use DorsaVo
        /// back office services so they can be filtered from the UX.
        /// </summary>
        private QuickLinkProductList productsThatUseQuickLink;

        /// <summary>
        /// This constructor is called when the UX navigation helper class is created.
        /// </summary>
        /// <param name="logger">This is the logging helper for info and debug.</param>
        /// <param name="localization">This is the culture localization helper.</param>
        /// <param name="buttonImages">
        /// This is the button images helper for look and feel consistency.
        /// </param>
        /// <param name="state">This is the application persisted state.</param>
        /// <param name="clientCommunications">
        /// This is the DorsaVo client server helper.
        /// </param>
        public UxNavigation(ILogger logger, ILocalization localization, IButtonImages buttonImages,
                            IState state, IQuickLinkClientCommunicationsManager clientCommunications)
        {
            // All five dependencies are stored without null checks, so a null argument only
            // surfaces later when a method first uses it.
            this.clientCommunications = clientCommunications;
            this.logger = logger;
            this.state = state;
            this.localization = localization;
            this.buttonImages = buttonImages;
            // The feature list starts empty and is filled only by Populate, so GetFeature and
            // GetStartPage return null until Populate has run.
            featureList = new List<StudioUxFeature>();
        }

        /// <summary>
        /// This method will get the feature for a specific ribbon item. If the ribbon
        /// item does not have a feature stored within it then null is returned.
        /// </summary>
        /// <param name="barItem">
        /// This is the bar ribbon item to get the feature from.
        /// </param>
        /// <returns>
        /// This will return the DorsaVo back office feature stored within the
        /// bar item's tag. If the item does not have a valid tag or the tag is
        /// not the correct type then null is returned.
        /// </returns>
        internal static IStudioUxFeature GetBarItemFeature(BarItem barItem)
        {
            var data = barItem.Tag;
            // The type test keeps foreign tags from causing a cast exception; any object
            // implementing IStudioUxFeature is accepted, not only StudioUxFeature.
            if (data != null && typeof(IStudioUxFeature).IsAssignableFrom(data.GetType()))
            {
                return (IStudioUxFeature)data;
            }
            return null;
        }

        /// <summary>
        /// This method will search the specified ribbon control for the supplied
        /// DorsaVo back office feature internal name.
        /// </summary>
        /// <param name="ribbon">This is the target ribbon to search.</param>
        /// <param name="internalName">This is the back office feature internal name.</param>
        /// <returns>
        /// If the feature is found the associated ribbon button will be returned or
        /// if the feature is not found then null will be returned.
        /// </returns>
        internal static BarButtonItem GetFeatureButton(RibbonControl ribbon, string internalName)
        {
            foreach (BarItem item in ribbon.Items)
            {
                // Gallery items and buttons without a feature tag are skipped, so only feature
                // buttons can ever match.
                if (item is BarButtonItem && item.Tag is IStudioUxFeature)
                {
                    // This name match is case sensitive, unlike GetFeature, so a name that differs
                    // only in case is treated as a different feature and may get a second button.
                    if ((item.Tag as IStudioUxFeature).InternalName == internalName)
                    {
                        return item as BarButtonItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This method searches the specified type for the named static method and
        /// makes sure that it meets the required signature for the launch method to
        /// kickoff a feature launch.
        /// </summary>
        /// <param name="type">This is the type to exam for the method.</param>
        /// <param name="launchMethodName">
        /// This is the launch method name to search for.
        /// </param>
        /// <returns>
        /// This will return the method if it's found and meets the signature
        /// requirements. If it can't be found or doesn't meet requirements then
        /// null is returned.
        /// </returns>
        internal static MethodInfo GetLaunchMethod(Type type, string launchMethodName)
        {
            // The launch method must be public, static, return void and take exactly one parameter
            // of type object; the name match is case sensitive. The first match wins when several
            // overloads share the name.
            return type.GetMethods(BindingFlags.Static | BindingFlags.Public)
                    .Where(method => method.IsStatic &&
                                     string.Compare(launchMethodName, method.Name, false) == 0 &&
                                     method.ReturnType == typeof(void) &&
                                     method.GetParameters().Count() == 1 &&
                                     method.GetParameters().First().ParameterType == typeof(object)).FirstOrDefault();
        }

        /// <summary>
        /// This method will clear the ribbon of only product based activities. An 
        /// example would be Brimeto Asset Suite or DorsaVo LPS, they will be 
        /// removed from the ribbon.
        /// </summary>
        /// <param name="ribbon">This is the ribbon to remove the entries from.</param>
        internal void ClearProductBasedUx(RibbonControl ribbon)
        {
            // The cached product list and the persisted state entry are dropped before the
            // refetch, so the list comes straight from the server and not from stale state.
            productsThatUseQuickLink = null;
            state.RemoveState(StateTags.ProductListUsingQuickLink);
            productsThatUseQuickLink = clientCommunications.GetProductListWhichUseQuickLink();

            List<BarItem> itemsToRemove = new List<BarItem>();
            // Items are collected first and removed afterwards because removing from ribbon.Items
            // while enumerating it would invalidate the enumerator.
            foreach (BarItem item in ribbon.Items)
            {
                // make sure it has valid data and it is of the correct type
                var feature = GetBarItemFeature(item);
                if (feature == null)
                {
                    continue;
                }
                if (feature.Data == null)
                {
                    continue;
                }
                // Only buttons whose feature data is a Product are removed; features with no data
                // or other data stay on the ribbon.
                if (feature.Data is Product)
                {
                    itemsToRemove.Add(item);
                }
            }

            // remove the unused entries
            foreach (BarItem item in itemsToRemove)
            {
                ribbon.Items.Remove(item);
            }
        }

        /// <summary>
        /// This method gathers a specific feature attribute object by name.
        /// </summary>
        /// <param name="featureInternalName">
        /// This is the name of the feature attribute object to search for coming from
        /// one of 2 sources, the program executable itself or an external product
        /// plug-in DLL covered with the same process.
        /// </param>
        /// <returns>
        /// This will return the UX feature attribute object that matches the supplied
        /// name or null if it is not found.
        /// </returns>
        internal IStudioUxFeature GetFeature(string featureInternalName)
        {
            foreach (StudioUxFeature feature in featureList)
            {
                // This lookup ignores case, so "Backup" and "backup" resolve to the same feature.
                if (string.Compare(featureInternalName, feature.InternalName, true) == 0)
                {
                    return feature;
                }
            }
            return null;
        }

        /// <summary>
        /// This method returns the application start page if one is available from the 
        /// feature list.  If the start page is not found then the first feature is
        /// returned, or null if there are no features.
        /// </summary>
        internal IStudioUxFeature GetStartPage()
        {
            IStudioUxFeature firstFeature = null;

            // The feature list is already sorted by StudioUxFeatureComparer, so "first" means
            // first in sort order. With two start pages the earlier one in that order wins.
            foreach (StudioUxFeature feature in featureList)
            {
                // save off the first feature that can be found for a default
                // if the start page is not found
                if (firstFeature == null)
                {
                    firstFeature = feature;
                }
                
                // check to see if this is the start page.  If so then return it.
                if (feature.IsStartPage == true)
                {
                    return feature;
                }
            }

            // start page not found, return the first feature that was found to be the default
            return firstFeature;
        }

        /// <summary>
        /// This method builds the DorsaVo back office integrated user experience
        /// development UX for collecting launchable activity information and plugin
        /// product help files.
        /// </summary>
        /// <param name="ribbon">
        /// This is the Microsoft Office 2007 style ribbon used for all DorsaVo
        /// back office UX development.
        /// </param>
        /// <param name="itemClickHandler">
        /// This is the click handler that will be hooked up to each of the ribbon's
        /// items in the UX development and customization.
        /// </param>
        internal void InitializeProductBasedUx(RibbonControl ribbon, ItemClickEventHandler itemClickHandler)
        {
            // The product list is fetched only when nothing is cached, so calling
            // ClearProductBasedUx first forces a fresh list.
            if (productsThatUseQuickLink == null)
            {
                productsThatUseQuickLink = clientCommunications.GetProductListWhichUseQuickLink();
            }

            foreach (IStudioUxFeature feature in featureList)
            {
                if (feature.Data == null)
                {
                    continue;
                }
                // Only product features are handled here; InitializeUx covers all the others, so
                // between them each feature is placed once.
                if (feature.Data is Product == false)
                {
                    continue;
                }
                if (ProductUsesQuickLink((Product)feature.Data) == false)
                {
                    continue;
                }
                // A button that already exists is skipped, which keeps repeated calls from adding
                // duplicate product buttons.
                if (GetFeatureButton(ribbon, feature.InternalName) != null)
                {
                    continue;
                }
                InitializeRibbonItems(ribbon, itemClickHandler, feature);
            }
        }

        /// <summary>
        /// This method builds the DorsaVo back office integrated user experience
        /// development UX for collecting launchable activity information and plugin
        /// product help files.
        /// </summary>
        /// <param name="ribbon">
        /// This is the Microsoft Office 2007 style ribbon used for all DorsaVo
        /// back office UX development.
        /// </param>
        /// <param name="itemClickHandler">
        /// This is the click handler that will be hooked up to each of the ribbon's
        /// items in the UX development and customization.
        /// </param>
        internal void InitializeUx(RibbonControl ribbon, ItemClickEventHandler itemClickHandler)
        {
            foreach (IStudioUxFeature feature in featureList)
            {
                // Product features are left out here and are added only by
                // InitializeProductBasedUx, once the server has confirmed the product.
                if (feature.Data != null && feature.Data is Product)
                {
                    continue;
                }
                InitializeRibbonItems(ribbon, itemClickHandler, feature);
            }

            // The skin gallery is added after the feature buttons, so its group is created last,
            // unless a feature already created a Tools page and Information group with the same
            // localized text.
            InitSkinning(ribbon);
        }

        /// <summary>
        /// This method will clear the ribbon pages and the feature list and then
        /// gather the UX data again.
        /// </summary>
        internal void Populate(RibbonControl ribbon)
        {
            // Clearing the pages alone leaves the ribbon items in place; only the ribbon pages and
            // the feature list are reset before the rescan.
            ribbon.Pages.Clear();
            featureList.Clear();
            GatherUxData();
        }

        /// <summary>
        /// This method will locate a ribbon page using the specified name. If the
        /// page is not found it is added to the ribbon and returned.
        /// </summary>
        /// <param name="ribbon">This is the target ribbon object.</param>
        /// <param name="feature">
        /// This is the specific feature object, if this value is given then the ribbon
        /// page name should not be specified.
        /// </param>
        /// <param name="pageName">
        /// This is the specific ribbon page name, if this value is given then the ribbon
        /// page object should not be given.
        /// </param>
        /// <returns>
        /// This will return a valid ribbon page object or null on an error case.
        /// </returns>
        private static RibbonPage GetRibbonPage(RibbonControl ribbon, IStudioUxFeature feature, string pageName)
        {
            RibbonPage page = null;
            foreach (RibbonPage temp in ribbon.Pages)
            {
                // Pages are matched by their displayed, localized text with a case-sensitive
                // comparison, not by Name, so two features with the same page text share one page.
                if (string.Compare(temp.Text, pageName) == 0)
                {
                    page = temp;
                    break;
                }
            }

            if (page == null)
            {
                page = new RibbonPage(pageName);
                if (feature == null)
                {
                    page.Name = pageName;
                }
                else
                {
                    // The page Name takes the feature's unlocalized page key, while the displayed
                    // text is the localized name.
                    page.Name = feature.RibbonPage;
                }
                int pageIndex = ribbon.Pages.Add(page);
            }
            return page;
        }

        /// <summary>
        /// This method will get a ribbon page group based on a specific page name.
        /// If the caption is not found then a new container is created and added
        /// to the ribbon within the page.
        /// </summary>
        /// <param name="page">
        /// This is the page that will conatin the group with the specified caption
        /// name.
        /// </param>
        /// <param name="groupCaption">
        /// This is the ribbon page group caption text to search for and add.
        /// </param>
        /// <param name="groupName">
        /// This is the ribbon page group internal/unique name to search for and add.
        /// </param>
        /// <returns>
        /// This will return a valid ribbon page group object or null on an error
        /// case.
        /// </returns>
        private static RibbonPageGroup GetRibbonPageGroup(RibbonPage page, string groupCaption, string groupName)
        {
            RibbonPageGroup group = null;
            foreach (RibbonPageGroup temp in page.Groups)
            {
                // Groups are also matched by caption text only; groupName is set only when a new
                // group is created and is never compared.
                if (string.Compare(temp.Text, groupCaption) == 0)
                {
                    group = temp;
                    break;
                }
            }
            if (group == null)
            {
                group = new RibbonPageGroup(groupCaption);
                group.Name = groupName;
                // The caption button is turned off because these groups have no options dialog to
                // open.
                group.ShowCaptionButton = false;
                page.Groups.Add(group);
            }
            return group;
        }

        /// <summary>
        /// This method simple creates a new ribbon button and adds it to the specified
        /// ribbon group incasing the specifics of interfacing with the ribbon button.
        /// </summary>
        /// <param name="ribbon">This is the target ribbon.</param>
        /// <param name="group">This is the target ribbon page group.</param>
        /// <param name="featureName">This is the button caption name.</param>
        /// <param name="itemClickHandler">
        /// This is the ribbon button click handler to stick on the button.
        /// </param>
        /// <param name="feature">
        /// This is the DorsaVo back office feature data attirbute associated with
        /// the button.
        /// </param>
        /// <returns>
        /// This will return a valid ribbon button object or null on an error case.
        /// </returns>
        private BarButtonItem CreateButton(RibbonControl ribbon,
                                           RibbonPageGroup group,
                                           string featureName,
                                           ItemClickEventHandler itemClickHandler,
                                           IStudioUxFeature feature)
        {
            BarButtonItem item = new BarButtonItem(ribbon.Manager, featureName);
            item.Caption = featureName;
            buttonImages.ApplyImageToControl(feature.ImageName,
                                             feature.ImageOverlayName,
                                             feature.OverlayPosition,
                                             item);
            item.RibbonStyle = feature.RibbonStyle;
            // The feature is stored in Tag; GetBarItemFeature and GetFeatureButton rely on that to
            // map a button back to its feature.
            item.Tag = feature;
            item.ItemClick += itemClickHandler;
            BarItemLink link = group.ItemLinks.Add(item);
            return item;
        }

        /// <summary>
        /// This method will gather all the UX enabled objects with all products inside
        /// and plugins. It will use reflection and attributes for the process based on
        /// the assumption that all objects must reside within an assembly located where
        /// the main EXE is located.
        /// </summary>
        private void GatherUxData()
        {
            Trace.WriteLine("Beginning scan for studio plug-ins.");
            // Every assembly file next to the executable is scanned, so any DLL placed in that
            // folder can add features to the ribbon.
            List<FileInfo> assemblies = DirectoryEngine.Execute(
                "*" + DirectoryEngine.DotNetAssemblyFile, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            
            // add the main EXE since it's not within the directory list
            assemblies.Insert(0, new FileInfo(Assembly.GetExecutingAssembly().Location));
            
            // add a reference to an object located inside the quick link client
            // library because many of the items launched from the studio are
            // located there.
            assemblies.Add(new FileInfo(
                Assembly.GetAssembly(typeof(BroadcastMessageUserControl)).Location));

            // search all the assemblies for all the types that are contained within 
            // them and locate the UX entries; the client library also lies beside the EXE, so
            // each path is scanned once
            foreach (string fileName in assemblies.Select(file => file.FullName).Distinct())
            {
                // LoadFile throws on a file that is not a valid managed assembly, and GetTypes can
                // also throw, so one bad DLL stops the whole scan.
                Assembly assem = Assembly.LoadFile(fileName);
                if (assem != null)
                {
                    GatherUxData(assem);
                }
            }
            // Group orders must be assigned before sorting, because the comparer presumably uses
            // RibbonPageGroupOrder.
            SetPageGroupSort();
            featureList.Sort(new StudioUxFeatureComparer());
        }

        /// <summary>
        /// This method will set the ribbon page group and ribbon page group order.
        /// </summary>
        /// <param name="pageName">The ribbon page.</param>
        /// <param name="pageGroupName">The ribbon page group.</param>
        /// <param name="order">The ribbon page group order.</param>
        private void SetPageGroupSort(string pageName, string pageGroupName, UxOrder order)
        {

            // Page and group names are compared without regard to case, so the override also
            // reaches features whose names differ only in case.
            var data = from f in featureList
                       where
                        string.Compare(f.RibbonPage, pageName, true) == 0 &&
                        string.Compare(f.RibbonPageGroup, pageGroupName, true) == 0
                       select f;


            foreach (IStudioUxFeature item in data)
            {
                item.RibbonPageGroupOrder = order;
            }
        }

        /// <summary>
        /// This method will set the ordering of the ribbon page groups.
        /// </summary>
        private void SetPageGroupSort()
        {
            // The Backup group on the Tools page is given order Seventy, which sets its position
            // relative to the other groups in the sort.
            SetPageGroupSort(RibbonNames.PageTools, RibbonNames.GroupBackup, UxOrder.Seventy);
        }

        /// <summary>
        /// This method will gather all the user interface settings and appropiate
        /// objects to populate the ribbon control with easy to use buttons and settings
        /// for launching all activities available both inside the main menu and all
        /// plugins.
        /// </summary>
        /// <param name="assembly">
        /// This is the assembly that contains a number of types/classes to scan for
        /// the user interface tagged attribute settings.
        /// </param>
        private void GatherUxData(Assembly assembly)
        {
            GuardAgainst.ArgumentIsNull(assembly, "assembly");
            Type[] types = assembly.GetTypes();
            for (int index = 0; index < types.Length; index++)
            {
                Type type = types[index];
                GatherUxData(assembly, type);
            }
        }

        /// <summary>
        /// This method will attempt to gather a UX attribute setting from the supplied
        /// type. It will build a new feature object and populate the meta data based
        /// on the type.
        /// </summary>
        /// <param name="assembly">This is the container for the type.</param>
        /// <param name="type">This is the type to exam.</param>
        private void GatherUxData(Assembly assembly, Type type)
        {
            // A class can carry several feature attributes, and each one becomes its own feature;
            // inherited attributes are ignored because the second argument is false.
            List<StudioUxFeatureAttribute> attributes = ReflectionHelper.GetAllAttributes<StudioUxFeatureAttribute>(type, false);
            foreach (StudioUxFeatureAttribute attribute in attributes)
            {
                // The attribute's Feature object is changed in place before it is copied into the
                // new feature instance, so validation sees the real type and assembly.
                attribute.Feature.Assembly = assembly;
                attribute.Feature.FeatureType = type;
                StudioUxFeature feature = Factory.Get<StudioUxFeature>();
                feature.Assign(attribute.Feature);
                // Features that fail validation are logged and dropped, so the scan continues with
                // the remaining attributes.
                if (Validate(feature) == false)
                {
                    continue;
                }
                featureList.Add(feature);
            }
        }

        /// <summary>
        /// This method will create a ribbon entry based on the specified studio ux
        /// feature object.
        /// </summary>
        /// <param name="ribbon">This is the ribbon to add the button to.</param>
        /// <param name="itemClickHandler">
        /// This is the click event handler for the ribbon button.
        /// </param>
        /// <param name="feature">
        /// This is the source feature used to fill out the ribbon settings.
        /// </param>
        private void InitializeRibbonItems(RibbonControl ribbon, ItemClickEventHandler itemClickHandler,
                                           IStudioUxFeature feature)
        {
            string ribbonPageName = feature.GetRibbonPageText();
            string ribbonGroupName = feature.GetRibbonPageGroupText();
            string featureName = feature.GetText();
            RibbonPage page = GetRibbonPage(ribbon, feature, ribbonPageName);
            RibbonPageGroup group = GetRibbonPageGroup(
                page, ribbonGroupName, StudioUxFeature.GetRibbonGroupName(feature.RibbonPage,
                                                                          feature.RibbonPageGroup));
            BarButtonItem item = CreateButton(ribbon, group, featureName, itemClickHandler, feature);
        }

        /// <summary>
        /// This method will setup the resource skinning palate for all resource management
        /// within the studio.
        /// </summary>
        private void InitSkinning(RibbonControl ribbon)
        {
            string ribbonPageName = StudioUxFeatureHelper.GetLocalizedString(RibbonNames.PageTools, typeof(RibbonPageNames));
            string ribbonGroupName = StudioUxFeatureHelper.GetLocalizedString(RibbonNames.GroupInformation, typeof(RibbonPageNames));
            RibbonPage page = GetRibbonPage(ribbon, null, ribbonPageName);
            RibbonPageGroup group = GetRibbonPageGroup(
                page, ribbonGroupName, StudioUxFeature.GetRibbonGroupName(RibbonNames.PageTools, RibbonNames.GroupInformation));
            RibbonGalleryBarItem skinGallery = new RibbonGalleryBarItem(ribbon.Manager);
            BarItemLink skinGalleryLink = group.ItemLinks.Add(skinGallery);
            FormSkinningTools.InitializeSkinning(true);
            FormSkinningTools.AddSkinsToRibbonGallery(skinGallery, buttonImages, localization);
        }

        /// <summary>
        /// This method is used to determine if the supplied product (customer product)
        /// is allowed to make DorsaVo back office web service calls.
        /// </summary>
        /// <param name="product">
        /// This is the product ID to check for valid uses a DorsaVo server web service
        /// connection.
        /// </param>
        private bool ProductUsesQuickLink(Product product)
        {
            // With no product list, every product counts as not using the service, so no product
            // buttons are added.
            if (productsThatUseQuickLink == null)
            {
                return false;
            }
            return productsThatUseQuickLink.ContainsProduct(product);
        }

        /// <summary>
        /// This method performs standard state and reflection validation on a studio UX
        /// feature object.
        /// </summary>
        /// <param name="feature">This is the feature object to check.</param>
        private bool Validate(IStudioUxFeature feature)
        {
            bool publicLaunch = string.IsNullOrEmpty(feature.LaunchMethod) == false;
            bool userControl = typeof(IStudioUserControl).IsAssignableFrom(feature.FeatureType);
            // A feature is accepted only if it names a launch method or its type implements
            // IStudioUserControl.
            if (publicLaunch == false && userControl == false)
            {
                logger.Log("Attribute tagged classes must implement the Brimeto.QuickLink.Core.UxIStudioUserControl"
                    + " in order to be recognized by the UI.", LoggerLevel.Error);
                return false;
            }
            if (ValidateLaunchMethod(feature) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method validates that the specified method meets the DorsaVo back
        /// office ux object launches required structure.
        /// </summary>
        /// <param name="feature">
        /// This is the feature to validate for the appropiate launch method setting
        /// and the launch method for access level.
        /// </param>
        private bool ValidateLaunchMethod(IStudioUxFeature feature)
        {
            // When no launch method is named, this check passes, and the feature relies on being a
            // user control.
            if (string.IsNullOrEmpty(feature.LaunchMethod) == false)
            {
                MethodInfo method = GetLaunchMethod(feature.FeatureType, feature.LaunchMethod);
                if (method == null)
                {
                    logger.Log(string.Format("Cannot locate method name {0} " +
                                                "protected static void {0}(object owner)" +
                                                " on the object {1}, add method or remove LaunchMethod feature setting.",
                                                feature.LaunchMethod, feature.FeatureType.Name), LoggerLevel.Error);
                    return false;
                }
            }
            return true;
        }
    }
}
