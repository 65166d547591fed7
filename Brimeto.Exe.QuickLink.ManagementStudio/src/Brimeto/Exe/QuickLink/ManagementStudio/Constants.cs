// Stands in for the missing key classes of the studio program: localization keys, state names, event topics, ribbon names, image names and registry names the main form and start-up use.
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using DorsaVo.Common.Interface;

namespace Brimeto.Exe.QuickLink.ManagementStudio
{
    /// <summary>
    /// Keys of the main form: localization keys of its texts (kept in this program's resources),
    /// a state name, a debug testing key and one log text.
    /// </summary>
    internal static class Constants
    {
        /// <summary>{0} the seconds until the program closes.</summary>
        public const string AlertDisableMessage = "HubOnlineMessage";
        public const string AlertEnableMessage = "HubOfflineTimerEnabledMessage";
        public const string ConnectionStatus = "HubStatusText";
        /// <summary>{0} the customer number.</summary>
        public const string CustomerID = "CustomerNumber";
        /// <summary>{0} the hub's end point.</summary>
        public const string EndpointFormat = "QuickLinkServerIP";
        public const string EventArgsDataMustBeADorsaVoProductSeriesName = "The event data must be the name of a feature.";
        public const string ExitHint = "ExitManagementStudio";
        /// <summary>{0} the licence type.</summary>
        public const string LicenceTypeText = "LicenseType";
        /// <summary>{0} the listener's end point.</summary>
        public const string ListenerEndpoint = "ListeningIP";
        public const string PopulatingMenus = "PopulatingRibbon";
        /// <summary>{0} the hub name.</summary>
        public const string RouterIdentification = "QuickLinkServerName";
        public const string ServerInformationHeading = "QuickLinkWebService";
        public const string SettingUpUx = "ObtainingLicenseInformation";
        public const string StarterImageClicked = "StarterImageClicked";
        public const string StartingClientManager = "ObtainingServerInformation";
        public const string ThrowUnhandledException = "ThrowUnhandledException";
    }

    /// <summary>
    /// Localization keys of the start-up texts.
    /// </summary>
    internal static class LocalStrings
    {
        public const string ApplicationShutdownCaption = "ManagementStudio";
        /// <summary>{0} the configuration file, {1} the product name.</summary>
        public const string ClientConfigurationFileHiddenOrReadOnly = "HiddenOrReadOnlyFileError";
        public const string SplashStatusLaunchMessage = "CreatingUserInterface";
    }

    /// <summary>
    /// Texts of the exception the testing button throws.
    /// </summary>
    internal static class Messages
    {
        public const string ThrowUnhandledException = "Unhandled exception thrown for testing.";
        public const string InitialInvalidOperationException = "Invalid operation thrown for testing.";
    }

    /// <summary>
    /// Event topics the main form fires and compares.
    /// </summary>
    internal static class Event
    {
        public const string BackupButtonAccessed = "BackupButtonAccessed";
        public const string EventManagementFormRequested = "EventManagementFormRequested";
        public const string HubNameChanged = QuickLinkEventTopicNames.HubNameChanged;
        /// <summary>
        /// A message shown to the user is also kept in the message store.
        /// </summary>
        public const string ShowMessageToUser = QuickLinkEventTopicNames.AddToMessageStore;
        public const string UndoKeyPressed = "UndoKeyPressed";
    }

    /// <summary>
    /// Ribbon page and group names the navigation places by hand.
    /// </summary>
    internal static class RibbonNames
    {
        public const string PageTools = RibbonPageNames.Tools;
        public const string GroupBackup = RibbonPageGroupNames.BackupRestore;
        /// <summary>
        /// The group that holds the skin gallery.
        /// </summary>
        public const string GroupInformation = RibbonPageGroupNames.Skinning;
    }

    /// <summary>
    /// Names of the images the main form shows.
    /// </summary>
    internal static class Images
    {
        public const string ExitLarge = ButtonImageConstants.Exit;
        public const string HubEvent = ButtonImageConstants.Plug;
        public const string QuickLinkIcon = ButtonImageConstants.ProductQuickLink;
        public const string UnhandledException = ButtonImageConstants.BugRed;
    }

    /// <summary>
    /// Registry names and the name of the ribbon page whose selection rebuilds the product
    /// features.
    /// </summary>
    internal static class ApplicationConstants
    {
        public const string ApplicationsRootSubKeyPath = @"SOFTWARE\Brimeto\Applications";
        public const string ShowDebugFeatures = "ShowDebugFeatures";
        /// <summary>
        /// The product features (the licence managers) sit on the Licensing page.
        /// </summary>
        public const string RibbonFileTabName = RibbonPageNames.Licensing;
    }

    /// <summary>
    /// State names the main form and the navigation use.
    /// </summary>
    internal static class State
    {
        public const string CurrentThemeName = CommonStateNames.CurrentSkinName;
        public const string DependencyMatrixVisibleSetting = "DependencyMatrixVisibleSetting";
        /// <summary>
        /// The customer number the communications manager keeps when it connects.
        /// </summary>
        public const string FullCustomerNumber = "Shared.BrimetoCustomerNumber";
        public const string HideTechSupportFeaturesState = "HideTechSupportFeaturesState";
        public const string LicenseHandleHash = "LicenseHandleHash";
        public const string LicLeaseType = "LicLeaseType";
        public const string ServerPublicKey = "ServerPublicKey";
        public const string StudioUxFeatureState = ManagementStudioStateNames.CurrentStudioUxFeature;
    }

    internal static class StateTags
    {
        /// <summary>
        /// Where the communications manager keeps the products that use QuickLink.
        /// </summary>
        public const string ProductListUsingQuickLink = "Client.Communications.ProductListWhichUseQuickLink";
    }

    internal static class DatabaseStateIds
    {
        public const string ApplicationProduct = "ApplicationProduct";
    }
}

namespace DorsaVo.Common
{
    internal static class Constants
    {
        /// <summary>
        /// Where the licence type is kept when the studio connects or the licence changes.
        /// </summary>
        public const string UniLicenseType = "Legacy.Launch.LicenseType";
    }
}
