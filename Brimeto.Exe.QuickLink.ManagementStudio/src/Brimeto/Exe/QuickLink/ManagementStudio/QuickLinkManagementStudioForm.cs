/*
 * Main window of a ribbon-based management application. It builds ribbon navigation from
 * UxNavigation, keeps one feature control at a time in workspacePanel, and shows where the user is
 * in a header strip that can swap to a busy spinner. Load fills the ribbon, restores the saved
 * layout and sets license-dependent buttons. Shown then runs later setup: the wait indicator,
 * status captions, the start page and closing the splash. So handlers that can fire before Shown
 * check waitIndicator for null. Event-broker subscriptions react to hub, license and system events
 * by refreshing the status bar or ribbon. Values other parts of the program read, such as the
 * current feature and license data, go through the shared IState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using EmbeddedResourceCodec;
using Microsoft.Win32;
using DorsaVo.Common.Security;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Constants;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using ButtonStyle = DevExpress.XtraBars.BarButtonStyle;

namespace Brimeto.Exe.QuickLink.ManagementStudio
{
    [IsApplicationMainForm]
    public class QuickLinkManagementStudioForm : QpRibbonForm
    {
        /// <summary>
        /// Key under which the ribbon and form layout are saved and loaded. It is also assigned as
        /// the form's Name in InitializeComponent.
        /// </summary>
        private const string uxLayoutFormText = "QuickLinkManagementStudioForm";
        private readonly IButtonImages buttonImages;
        private readonly IQuickLinkClientCommunicationsManager clientCommunications;
        private readonly CursorStack cursorStack;
        private readonly UxLayoutManager layoutManager;
        private readonly ILocalization localization;
        private readonly ILogger logger;
        private readonly INotification notifications;
        private readonly IProductInformation productInformation;
        private readonly IState state;
        private readonly ISuperTip superTip;
        private readonly SystemWatcher systemWatcher;
        /// <summary>
        /// The feature most recently opened in the workspace. NavigateToFeature swaps it briefly
        /// while a launch-method feature runs, then restores it.
        /// </summary>
        private IStudioUxFeature currentFeature;
        /// <summary>
        /// The control now hosted in workspacePanel, or null when none is open. Together with
        /// currentFeature it decides whether a ribbon click is a repeat of the open screen.
        /// </summary>
        private IStudioUserControl currentFeatureUx;
        /// <summary>
        /// Set while the ribbon is being rebuilt, so ribbon_SelectedPageChanging does not rebuild
        /// again when the rebuild itself changes the selected page.
        /// </summary>
        private bool disableOnRibbonPageChange;
        /// <summary>
        /// Listener endpoint text built by SetListenerCaptions. SetServerInfoCaption puts it into
        /// the tooltip as whatever the last SetListenerCaptions call stored.
        /// </summary>
        private string listenerInfoText;
        /// <summary>
        /// Backing field for the lazy ManageLicenseHelper property. Setting it to null makes the
        /// next property read fetch a new instance from the factory.
        /// </summary>
        private ManageLicenseHelper manageLicenseHelper;
        private UxNavigation navigation;
        /// <summary>
        /// Null until the form is Shown. Every use except the one in the Shown handler checks for
        /// null first.
        /// </summary>
        private ReferenceCountEnabled waitIndicator;
        private IContainer components;
        private RibbonControl ribbon;
        private RibbonStatusBar ribbonStatusBar;
        private PanelControl workspacePanel;
        private DefaultLookAndFeel defaultLookAndFeel;
        private AlertControl alertControl;
        private BarStaticItem ServerInfoText;
        private BarStaticItem licenceTypeText;
        private BarStaticItem customerIdText;
        private PanelControl whereAreWePanel;
        private PictureBox whereAreWeImage;
        private LabelControl whereAreWeLabel;
        private BarButtonItem exitButton;
        private ApplicationMenu applicationMenu;
        private BarButtonItem throwUnhandledExceptionButton;
        private BarStaticItem webServiceText;
        private PanelControl debugColorPanel;
        private ProgressPanel waitIndicatorPanel;

        /// <summary>
        /// All dependencies come from the caller. Only UxLayoutManager, SystemWatcher and
        /// CursorStack are created here. UxNavigation is created later, in Load.
        /// </summary>
        public QuickLinkManagementStudioForm(
            IState state,
            ILocalization localization,
            ILogger logger,
            IButtonImages buttonImages,
            ISuperTip superTip,
            IProductInformation productInformation,
            IQuickLinkClientCommunicationsManager clientCommunications,
            INotification notifications)
        {
            // Runs first so that every control used below already exists.
            InitializeComponent();
            systemWatcher = new SystemWatcher();
            whereAreWeLabel.Text = string.Empty;
            cursorStack = new CursorStack(this);
            this.clientCommunications = clientCommunications;
            this.state = state;
            this.logger = logger;
            this.superTip = superTip;
            this.productInformation = productInformation;
            this.localization = localization;
            this.buttonImages = buttonImages;
            this.notifications = notifications;
            // Connects the injected notification service to this form's alert control so ShowAlert
            // calls have somewhere to appear.
            notifications.Initialize(this, alertControl);
            // Replaces the ribbon icon set in InitializeComponent with the large image from the
            // image service.
            ribbon.ApplicationIcon = (Bitmap) buttonImages.GetImage(Images.QuickLinkIcon, ButtonImageSize.Large);
            Text = productInformation.FullName;
            layoutManager = CreationFactory.Factory.Get<UxLayoutManager>();
            // Seeds the shared state with false so later readers find the key already present.
            state.SetState(Constants.StarterImageClicked, false);
            // The spinner starts enabled but hidden, and the feature image starts shown;
            // ChangeWaitIndicator later swaps the two.
            waitIndicatorPanel.Enabled = true;
            waitIndicatorPanel.Visible = false;
            whereAreWeImage.Visible = true;
        }

        /// <summary>
        /// Called from the Shown handler, after layout is final, so it copies the image's actual
        /// bounds.
        /// </summary>
        private void InitializeWaitIndicator()
        {
#pragma warning disable 618,612
            waitIndicator = new ReferenceCountEnabled(OnEnableWaitIndicator, OnDisableWaitIndicator);
#pragma warning restore 618,612
            // Places the spinner exactly over the feature image, so swapping their visibility
            // shows one in the other's place.
            waitIndicatorPanel.Height = whereAreWeImage.Height;
            waitIndicatorPanel.Width = whereAreWeImage.Width;
            waitIndicatorPanel.Top = whereAreWeImage.Top;
            waitIndicatorPanel.Left = whereAreWeImage.Left;
        }

        /// <summary>
        /// Shows either the spinner or the feature image, never both. The count argument is not
        /// used here.
        /// </summary>
        private void ChangeWaitIndicator(bool enabled, int count)
        {
            waitIndicatorPanel.Visible = enabled;
            whereAreWeImage.Visible = !enabled;
            // Pumps the message queue so the swap is painted before the caller's work continues on
            // the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }

        private void OnDisableWaitIndicator(int count)
        {
            ChangeWaitIndicator(false, count);
        }

        private void OnEnableWaitIndicator(int count)
        {
            ChangeWaitIndicator(true, count);
        }
        /// <summary>
        /// Provides for defering initialization of this helper until it is first used.
        /// </summary>
        public ManageLicenseHelper ManageLicenseHelper
        {
            // Created on first read rather than in the constructor. The same instance is returned
            // until SendHubEventNotification sets the field back to null.
            get
            {
                if (manageLicenseHelper == null)
                {
                    manageLicenseHelper = CreationFactory.Factory.Get<ManageLicenseHelper>();
                }
                return manageLicenseHelper;
            }
        }

        public SplashBase Splash { get; set; }

        /// <summary>
        /// e.Data must be a bool, or the cast throws. True shows a non-modal warning alert; false
        /// shows a modal warning whose text gets the wait time filled in. The handler always
        /// returns true.
        /// </summary>
        [EventSubscriber("QuickLink.HubIsOffline.TimerEnabled", IsBackground = true)]
        public bool HubIsOfflineTimerEventHandler(object sender, string eventTopic, EventBrokerArgs e)
        {
            if ((bool) e.Data)
            {
                notifications.ShowAlert(new ShowMessageEventArgs(this,
                                                                 localization.GetFormatedString(Constants.AlertEnableMessage,
                                                                                                GetType()),
                                                                 MessageType.Warning));
            }
            else
            {
                // Inserted into the localized format string; for example, "{0}" in the message
                // becomes "15".
                const double offlineWaitTimeSeconds = 15d;
                notifications.ShowModal(new ShowMessageEventArgs(this,
                                                                 string.Format(localization.GetFormatedString(Constants.AlertDisableMessage, GetType()),
                                                                               offlineWaitTimeSeconds),
                                                                 MessageType.Warning));
            }
            return true;
        }

        /// <summary>
        /// e.Data must be a string naming a feature. Null or non-string data, and names
        /// UxNavigation does not know, are logged and return false. A known name returns true after
        /// NavigateToFeature runs.
        /// </summary>
        [EventSubscriber("QuickLink.ManagementStudio.JumpToFeature", IsBackground = true)]
        public bool JumpToFeature(object sender, string eventTopic, EventBrokerArgs e)
        {
            if (e.Data != null)
            {
                if (e.Data.GetType() == typeof(string))
                {
                    IStudioUxFeature feature = navigation.GetFeature(e.Data.ToString());
                    if (feature == null)
                    {
                        logger.Log(string.Format("JumpToFeature - Unknown feature {0}", e.Data), LoggerLevel.Error);
                        return false;
                    }
                    // The open screen is closed before navigating, but navigation proceeds even if
                    // it refuses; NavigateToFeature then tries to close a refusing screen again.
                    if (currentFeatureUx != null)
                    {
                        if (CloseFeature(currentFeatureUx))
                        {
                            currentFeatureUx = null;
                        }
                    }
                    NavigateToFeature(feature);
                    return true;
                }
            }
            logger.Log(Constants.EventArgsDataMustBeADorsaVoProductSeriesName, LoggerLevel.Error);
            return false;
        }

        /// <summary>
        /// Removes the product-based ribbon items, lets the UI repaint, then rebuilds them and
        /// reapplies license visibility.
        /// </summary>
        [EventSubscriber("QuickLink.RefreshLicenseUx", IsBackground = true)]
        public bool RefreshLicenseUx(object sender, string eventTopic, EventBrokerArgs e)
        {
            navigation.ClearProductBasedUx(ribbon);
            System.Windows.Forms.Application.DoEvents();
            ResetLicencingNavigation();
            return true;
        }

        /// <summary>
        /// e.Data must be a bool: true calls Enable and false calls Disable. Before Shown creates
        /// the indicator, the event is ignored but still reported as handled.
        /// </summary>
        [EventSubscriber("QuickLink.ShowWaitForm", IsBackground = true)]
        public bool ShowWaitForm(object sender, string eventTopic, EventBrokerArgs e)
        {
            if (waitIndicator == null)
            {
                return true;
            }
            if ((bool) e.Data)
            {
                waitIndicator.Enable();
            }
            else
            {
                waitIndicator.Disable();
            }
            return true;
        }

        /// <summary>
        /// One handler for four topics. Only a hub-name change clears the stored server key, so
        /// SetServerInfoCaption then falls back to asking clientCommunications for the hub name.
        /// </summary>
        [EventSubscriber("QuickLink.HubNameChanged", IsBackground = true)]
        [EventSubscriber("Common.System.PowerModeChange", IsBackground = true)]
        [EventSubscriber("Common.System.NetworkAddressChanged", IsBackground = true)]
        [EventSubscriber("Common.System.NetworkAvailabilityChanged", IsBackground = true)]
        public bool RefreshStatus(object sender, string eventTopic, EventBrokerArgs e)
        {
            if (eventTopic == Event.HubNameChanged)
            {
                state.RemoveState(State.ServerPublicKey);
            }
            RefreshStatus();
            return true;
        }

        [EventSubscriber("QuickLink.ReturnToStartPage", IsBackground = true)]
        public bool ReturnToStartPage(object sender, string eventTopic, EventBrokerArgs e)
        {
            ShowStartPage();
            return true;
        }

        /// <summary>
        /// Only HubEventInfo data is accepted; anything else is logged and returns false. Prepaid
        /// enable and disable events become a user message. ForceRefreshLicenseUi rebuilds the
        /// license view. Any other HubEvent value returns true and does nothing.
        /// </summary>
        [EventSubscriber("QuickLink.HubEventNotification", IsBackground = true)]
        public bool SendHubEventNotification(object sender, string eventTopic, EventBrokerArgs e)
        {
            if (e.Data != null)
            {
                if (e.Data.GetType() == typeof (HubEventInfo))
                {
                    var info = e.Data as HubEventInfo;
                    if (info.HubEvent == HubEvent.EnablePrepaidFeatures || info.HubEvent == HubEvent.DisablePrepaidFeatures)
                    {
                        EventBroker.Fire(this, Event.ShowMessageToUser,
                                         new EventBrokerArgs(new
                                                             ShowMessageEventArgs(
                                                             string.Format("{0}", HubEventHelper.DisplayName(info.HubEvent)),
                                                             "Detected License Event on QuickLink.",
                                                             MessageType.Information)));
                    }
                    else if (info.HubEvent == HubEvent.ForceRefreshLicenseUi)
                    {
                        // Cached license values are removed first, so later reads of them do not
                        // see the old license.
                        state.RemoveState(State.LicenseHandleHash);
                        state.RemoveState(State.LicLeaseType);
                        ManagementStudioClientManager.Singleton.RequestAllServerNotifications();
                        // Dropping the helper here makes SetRibbonForLicenseState, just below,
                        // read license state from a newly fetched helper.
                        manageLicenseHelper = null;
                        SetRibbonForLicenseState();
                        RefreshStatus();
                    }
                    return true;
                }
            }
            logger.Log("Expecting HubEventInfo", LoggerLevel.Error);
            return false;
        }

        /// <summary>
        /// Re-broadcasts the message as ShowMessageToUser, then shows it as an alert. Data that is
        /// not IShowMessageEventArgs turns into null and is passed on as null.
        /// </summary>
        [EventSubscriber("Common.Alert.Show", IsBackground = true)]
        public bool ShowAlertMessage(object sender, string eventTopic, EventBrokerArgs e)
        {
            IShowMessageEventArgs showMessageEventArgs = e.Data as IShowMessageEventArgs;
            EventBroker.Fire(this, Event.ShowMessageToUser, new EventBrokerArgs(showMessageEventArgs));
            notifications.ShowAlert(showMessageEventArgs);
            return true;
        }

        /// <summary>
        /// true maps to Always and false to Never. No other visibility value is used.
        /// </summary>
        private static void SetItemVisiblity(BarItem item, bool visible)
        {
            item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Returns false, leaving the control in place, when given null or when the control's
        /// CanClose refuses. Otherwise it detaches the control from the panel, runs its
        /// Finalization, releases it from the factory and disposes it, in that order.
        /// </summary>
        private bool CloseFeature(IStudioUserControl featureToClose)
        {
            bool closed = false;
            if (featureToClose != null)
            {
                if (featureToClose.CanClose())
                {
                    featureToClose.Parent = null;
                    featureToClose.Finalization();
                    CreationFactory.Factory.Release(featureToClose);
                    featureToClose.Dispose();
                    featureToClose = null;
                    closed = true;
                }
            }
            return closed;
        }

        /// <summary>
        /// Handles the logic of how to display the license type and customer number.
        /// </summary>
        private void DisplayLicenseInformation()
        {
            // An unlicensed product shows the enum name split into words. A licensed one shows the
            // stored UniLicenseType if present. If neither case applies, the caption keeps its
            // previous text.
            if (ManageLicenseHelper.LicenseState == LicenseState.Unlicensed)
            {
                licenceTypeText.Caption =
                    string.Format(localization.Get<string>(Constants.LicenceTypeText, GetType()),
                                  StringHelper.SentenceFromCamelCapped(ManageLicenseHelper.LicenseState.ToString()));
            }
            else if (state.Contains(DorsaVo.Common.Constants.UniLicenseType))
            {
                UniLicenseType licenseType = state.GetState<UniLicenseType>(DorsaVo.Common.Constants.UniLicenseType);
                licenceTypeText.Caption = string.Format(localization.Get<string>(Constants.LicenceTypeText, GetType()), licenseType);
            }
            // With no full customer number in state, the caption shows "Unknown" in place of the
            // number.
            if (state.Contains(State.FullCustomerNumber))
            {
                customerIdText.Caption =
                    string.Format(localization.Get<string>(Constants.CustomerID, GetType()),
                                  state.GetState<CustomerNumber>(State.FullCustomerNumber));
            }
            else
            {
                customerIdText.Caption = string.Format(localization.Get<string>(Constants.CustomerID, GetType()), "Unknown");
            }
        }

        /// <summary>
        /// Close raises FormClosing, which saves the layout.
        /// </summary>
        private void exitButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same as the three-argument overload with an empty overlay name.
        /// </summary>
        private void InitializeDefaultButtonProperties(string buttonImageName, BarButtonItem button)
        {
            InitializeDefaultButtonProperties(buttonImageName, string.Empty, button);
        }

        private void InitializeDefaultButtonProperties(string buttonImageName, string buttonOverlayName, BarButtonItem button)
        {
            buttonImages.ApplyImageToControl(buttonImageName, buttonOverlayName, button);
            superTip.ApplyMinimalSuperTip(buttonImageName, buttonOverlayName, button);
        }

        /// <summary>
        /// Registers the debug flag with a default of false before reading it, so the read always
        /// has a value. The exception-test button stays hidden unless the flag is set.
        /// </summary>
        private void InitializeTestingButtons()
        {
            IDebugTestingManager debugTestingManager = CreationFactory.Factory.GetInterfacedInstance<IDebugTestingManager>();
            debugTestingManager.Register(Constants.ThrowUnhandledException, false);
            if (debugTestingManager.Get<bool>(Constants.ThrowUnhandledException))
            {
                throwUnhandledExceptionButton.Visibility = BarItemVisibility.Always;
                InitializeDefaultButtonProperties(Images.UnhandledException, throwUnhandledExceptionButton);
            }
            else
            {
                throwUnhandledExceptionButton.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Resolves a static method by reflection and calls it with one argument: feature.Data if
        /// set, otherwise the clicked bar item. When navigation comes from code, that item is null.
        /// If the method is not found, nothing happens. Any exception, which reflection wraps in
        /// TargetInvocationException, is logged and the start page is shown.
        /// </summary>
        private void LaunchFeature(BarItem barItem, IStudioUxFeature feature)
        {
            MethodInfo launchMethod = UxNavigation.GetLaunchMethod(feature.FeatureType, feature.LaunchMethod);
            if (launchMethod != null)
            {
                try
                {
                    // For example, a feature with no Data opened from a ribbon click passes the
                    // BarButtonItem itself.
                    object data = feature.Data ?? barItem;
                    object result = launchMethod.Invoke(null, new[] {data});
                }
                catch (Exception ex)
                {
                    logger.LogException(string.Format("Method {0} LaunchMethod Failed.", feature.InternalName), ex, LoggerLevel.Error);
                    ShowStartPage();
                }
            }
        }

        private void NavigateToFeature(IStudioUxFeature feature)
        {
            NavigateToFeature(null, feature);
        }

        /// <summary>
        /// The wait indicator is enabled before the work and disabled in finally, so each Enable is
        /// matched even when navigation throws.
        /// </summary>
        private void NavigateToFeature(BarItem barItem, IStudioUxFeature feature)
        {
            if (feature.ShowWait)
            {
                if (waitIndicator != null)
                {
                    waitIndicator.Enable();
                }
            }
            try
            {
                // Features with a launch method run outside the workspace. currentFeature points
                // at them only during the call and is restored afterwards, so the open screen
                // stays current.
                if (!string.IsNullOrEmpty(feature.LaunchMethod))
                {
                    IStudioUxFeature oldFeature = currentFeature;
                    currentFeature = feature;
                    try
                    {
                        state.SetState(State.StudioUxFeatureState, currentFeature);
                        LaunchFeature(barItem, feature);
                    }
                    finally
                    {
                        currentFeature = oldFeature;
                    }
                    return;
                }

                // A screen that refuses to close blocks the new one, and the old screen stays
                // shown.
                if (currentFeatureUx != null)
                {
                    if (CloseFeature(currentFeatureUx))
                    {
                        OpenFeature(feature);
                    }
                }
                else
                {
                    OpenFeature(feature);
                }
            }
            finally
            {
                if (feature.ShowWait)
                {
                    if (waitIndicator != null)
                    {
                        waitIndicator.Disable();
                    }
                }
            }
        }

        /// <summary>
        /// Clicks on items with no feature are ignored. A click on the feature already open,
        /// matched by InternalName, does nothing, so the screen is not rebuilt.
        /// </summary>
        private void NavigationItemClick(object sender, ItemClickEventArgs e)
        {
            IStudioUxFeature feature = UxNavigation.GetBarItemFeature(e.Item);
            if (feature != null)
            {
                if ((currentFeatureUx == null) || (string.Compare(feature.InternalName, currentFeature.InternalName) != 0))
                {
                    NavigateToFeature(e.Item, feature);
                }
            }
        }

        /// <summary>
        /// currentFeature is set before the overload runs because the overload reads it for the
        /// header and the control's Feature.
        /// </summary>
        private void OpenFeature(IStudioUxFeature feature)
        {
            currentFeature = feature;
            // The factory builds the control from the feature's type. The cast throws if that type
            // is not an IStudioUserControl.
            currentFeatureUx = (IStudioUserControl) CreationFactory.Factory.Get(feature.FeatureType);
            OpenFeature(currentFeatureUx);
        }

        /// <summary>
        /// A null control returns before the header or shared state are touched.
        /// </summary>
        private void OpenFeature(IStudioUserControl featureToOpen)
        {
            if (featureToOpen == null)
            {
                return;
            }
            currentFeatureUx.Feature = currentFeature;
            whereAreWeImage.Image = currentFeature.GetImage(ButtonImageSize.Large);
            whereAreWeLabel.Text = currentFeature.GetText();
            // Initialize runs before Parent is set, so the control is ready before it appears in
            // the workspace.
            featureToOpen.Initialize();
            featureToOpen.Parent = workspacePanel;
            // Other parts of the program read the open feature from shared state.
            state.SetState(State.StudioUxFeatureState, currentFeature);
        }

        /// <summary>
        /// Runs once from Load. A wait cursor is pushed and always popped in finally.
        /// </summary>
        private void PopulateUx()
        {
            cursorStack.PushWait();
            try
            {
                // Stops page-change events raised while the ribbon is built from rebuilding the
                // product-based items again.
                disableOnRibbonPageChange = true;
                navigation.Populate(ribbon);
                try
                {
                    navigation.InitializeUx(ribbon, NavigationItemClick);
                }
                catch (Exception ex)
                {
                    // A failed navigation setup is logged and startup continues with whatever was
                    // built.
                    logger.LogException(string.Format("Could not initialize navigation"), ex);
                }
                finally
                {
                    disableOnRibbonPageChange = false;
                }
                InitializeTestingButtons();
                // Tech-support features start hidden. Ctrl+F7 shows them.
                ToggleTechSupportFeatureVisibility(false);
                // When this local-machine registry flag is set, the DependencyMatrix button
                // becomes a checked toggle that starts down, and shared state records it as
                // visible.
                if (RegistryHelper.Get<bool>(RegistryHive.LocalMachine, ApplicationConstants.ApplicationsRootSubKeyPath,
                                             ApplicationConstants.ShowDebugFeatures))
                {
                    BarButtonItem dependencyMatrix = UxNavigation.GetFeatureButton(ribbon, "DependencyMatrix");
                    dependencyMatrix.ButtonStyle = ButtonStyle.Check;
                    state.SetState(State.DependencyMatrixVisibleSetting, true);
                    dependencyMatrix.Down = true;
                }
            }
            finally
            {
                cursorStack.Pop();
            }
        }

        /// <summary>
        /// Stops system monitoring and saves the ribbon and form layout under the same key used by
        /// LoadLayout.
        /// </summary>
        private void quickLinkManagementStudioForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            systemWatcher.StopWatching();
            layoutManager.SaveLayout(uxLayoutFormText, ribbon, this);
            layoutManager.Close(defaultLookAndFeel);
        }

        /// <summary>
        /// Opens help at the topic of the current feature.
        /// </summary>
        private void QuickLinkManagementStudioForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CreationFactory.Factory.GetInterfacedInstance<IHelp>().ShowHelpByTopicID(this, currentFeature.HelpContextID);
        }

        /// <summary>
        /// Only Ctrl on its own counts, because Modifiers must equal Control exactly; Ctrl+Shift+B
        /// does nothing. KeyPreview lets the form see these keys before child controls. Unlisted
        /// keys stay unhandled.
        /// </summary>
        private void QuickLinkManagementStudioForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                bool handled = true;
                switch (e.KeyCode)
                {
                    case Keys.B:
                        EventBroker.Fire(this, Event.BackupButtonAccessed, new EventBrokerArgs(null));
                        break;

                    case Keys.F7:
                        ToggleTechSupportFeatureVisibility();
                        break;

                    case Keys.F8:
                        EventBroker.Fire(this, Event.EventManagementFormRequested, new EventBrokerArgs(null));
                        break;

                    default:
                        handled = false;
                        break;
                }
                e.Handled = handled;
            }
        }

        /// <summary>
        /// Order matters: navigation must exist before PopulateUx, and the ribbon must be populated
        /// before LoadLayout restores it and SetRibbonForLicenseState looks up its buttons. Splash
        /// must already be assigned.
        /// </summary>
        private void quickLinkManagementStudioForm_Load(object sender, EventArgs e)
        {
            systemWatcher.StartWatching();
            navigation = CreationFactory.Factory.Get<UxNavigation>();
            Splash.EnqueueStatusText(localization.Get<string>(Constants.PopulatingMenus, GetType()));
            PopulateUx();
            Splash.EnqueueStatusText(string.Empty);
            layoutManager.Load(defaultLookAndFeel);
            layoutManager.LoadLayout(uxLayoutFormText, ribbon, this);
           SetRibbonForLicenseState();

            // Subscribes, or replaces an existing subscription, for backup and restore progress
            // across the combined product flags.
            var progressRequestPayload = new ProgressRequestPayload()
                                           {
                                               Option = BackupRestoreAgentSubscriberOption.SubscribeOrReplace,
                                               Product = DorsaVo.Common.Interface.Product.QuickLink_LUS | DorsaVo.Common.Interface.Product.DorsaVo_v3 | DorsaVo.Common.Interface.Product.Quickway,
                                               SourceLocation = null,
                                           };
            // The message is sent fire-and-forget with no response required. Its result and result
            // text are not read.
            var quickLinkMessage = new QuickLinkMessage<ProgressRequestPayload>(progressRequestPayload,
                                                                                109,
                                                                                151,
                                                                                DorsaVo.Common.Interface.MustRespondType.DoNotCare,
                                                                                new MessageVector(MessageVectorEnum.FireForget));
            string resultText;
            var result = clientCommunications.SendMessage(quickLinkMessage, out resultText);

        }

        /// <summary>
        /// Runs after Load. The listener text is built before SetServerInfoCaption copies it into
        /// the tooltip. The start page opens before license captions are set, and the splash closes
        /// last.
        /// </summary>
        private void quickLinkManagementStudioForm_Shown(object sender, EventArgs e)
        {
            InitializeWaitIndicator();
            SetListenerCaptions();
            Splash.EnqueueStatusText(localization.Get<string>(Constants.StartingClientManager, GetType()));
            // Seeds the stored server key with the hub name, which SetServerInfoCaption reads.
            state.SetState(State.ServerPublicKey, ManagementStudioClientManager.Singleton.GetHubName());
            SetServerInfoCaption();
            Splash.EnqueueStatusText(string.Empty);
            state.SetState(State.CurrentThemeName, defaultLookAndFeel.LookAndFeel.SkinName);
            ShowStartPage();
            Splash.EnqueueStatusText(localization.Get<string>(Constants.SettingUpUx, GetType()));
            DisplayLicenseInformation();
            exitButton.Caption = localization.GetFormatedString(Constants.ExitHint, GetType());
            buttonImages.ApplyImageToControl(Images.ExitLarge, exitButton);
            // A second INotification from the factory is connected to the same alert control.
            INotification notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
            notification.Initialize(this, alertControl);
            ManagementStudioClientManager.Singleton.RequestAllServerNotifications();
            if (Splash != null)
            {
                Splash.Close();
            }
            // Resets the wait indicator once startup navigation is done, so the header shows the
            // feature image.
            waitIndicator.Clear();
        }

        /// <summary>
        /// Refreshes all three status bar areas. The tooltip uses listenerInfoText as it was before
        /// SetListenerCaptions runs here.
        /// </summary>
        private void RefreshStatus()
        {
            SetServerInfoCaption();
            DisplayLicenseInformation();
            SetListenerCaptions();
        }

        /// <summary>
        /// Rebuilds the product-based ribbon items and then reapplies the license-dependent
        /// visibility to them.
        /// </summary>
        private void ResetLicencingNavigation()
        {
            navigation.InitializeProductBasedUx(ribbon, NavigationItemClick);
            SetRibbonForLicenseState();
        }

        /// <summary>
        /// Pops the wait cursor pushed by ribbon_SelectedPageChanging; the two handlers work as a
        /// pair.
        /// </summary>
        private void ribbon_SelectedPageChanged(object sender, EventArgs e)
        {
            cursorStack.Pop();
        }

        /// <summary>
        /// Each page change pushes a wait cursor. Switching to the File tab also rebuilds the
        /// product-based items, unless a rebuild is already running.
        /// </summary>
        private void ribbon_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {
            cursorStack.PushWait();
            if (!disableOnRibbonPageChange && (string.Compare(e.Page.Name, ApplicationConstants.RibbonFileTabName) == 0))
            {
                disableOnRibbonPageChange = true;
                try
                {
                    navigation.InitializeProductBasedUx(ribbon, NavigationItemClick);
                    SetRibbonForLicenseState();
                }
                finally
                {
                    disableOnRibbonPageChange = false;
                }
            }
        }

        private void SetListenerCaptions()
        {
            if (clientCommunications.ListenerEndPoint.Address.Equals(IPAddress.None))
            {
                listenerInfoText = string.Format(localization.Get<string>(Constants.ListenerEndpoint, GetType()),
                                                 new IPEndPoint(IPAddress.Loopback, clientCommunications.ListenerEndPoint.Port));
            }
            else
            {
                listenerInfoText = string.Format(localization.Get<string>(Constants.ListenerEndpoint, GetType()),
                                                 clientCommunications.ListenerEndPoint);
            }
        }

        /// <summary>
        /// Licensed: License group shown, License button hidden, Unlicense and Startup shown.
        /// Unlicensed: group hidden, License shown, Unlicense and Startup hidden. Any other state:
        /// group and License hidden, Unlicense shown, Startup hidden. Missing buttons are skipped.
        /// </summary>
        private void SetRibbonForLicenseState()
        {
            // No plug-in may register a License feature; then there is no License group to set.
            IStudioUxFeature licenseFeature = navigation.GetFeature("License");
            LicenseState licenseState = ManageLicenseHelper.LicenseState;
            var group = licenseFeature == null ? null : ribbon.GetGroupByName(licenseFeature.GetRibbonGroupName());
            if (group != null)
            {
                group.Visible = licenseState == LicenseState.Licensed;
            }
            BarButtonItem licenseButton = UxNavigation.GetFeatureButton(ribbon, "License");
            if (licenseButton != null)
            {
                switch (licenseState)
                {
                    case LicenseState.Unlicensed:
                        licenseButton.Visibility = BarItemVisibility.Always;
                        break;

                    default:
                        licenseButton.Visibility = BarItemVisibility.Never;
                        break;
                }
            }

            licenseButton = UxNavigation.GetFeatureButton(ribbon, "Unlicense");
            if (licenseButton != null)
            {
                if (licenseState == LicenseState.Unlicensed)
                {
                    licenseButton.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    licenseButton.Visibility = BarItemVisibility.Always;
                }
            }

            licenseButton = UxNavigation.GetFeatureButton(ribbon, "Startup");
            if (licenseButton != null)
            {
                switch (licenseState)
                {
                    case LicenseState.Licensed:
                        licenseButton.Visibility = BarItemVisibility.Always;
                        break;

                    default:
                        licenseButton.Visibility = BarItemVisibility.Never;
                        break;
                }
            }
        }

        /// <summary>
        /// The caption uses the stored server key, falling back to the hub name. The tooltip lists
        /// the server endpoint, a heading with "  key - value" lines when the web service returned
        /// any properties, a blank line and the listener text.
        /// </summary>
        private void SetServerInfoCaption()
        {
            string serverInformation = state.GetState<string>(State.ServerPublicKey);
            if (string.IsNullOrEmpty(serverInformation))
            {
                serverInformation = clientCommunications.GetHubName();
            }
            ServerInfoText.Caption = string.Format(localization.GetFormatedString(Constants.RouterIdentification, GetType()), serverInformation);

            var builder = new StringBuilder();
            builder.AppendLine(string.Format(localization.GetFormatedString(Constants.EndpointFormat, GetType()),
                                             clientCommunications.ServerEndPoint));
            var infoProps = new KeyValueInformation<string>();
            WebService service;
            // Fills infoProps and reports which web service is in use. That result also drives the
            // label and colour strip.
            ManagementStudioClientManager.Singleton.GetWebServiceInformation(infoProps, out service);
            SetWebServiceLabel(service);
            if (infoProps.Count > 0)
            {
                builder.AppendLine(localization.Get<string>(Constants.ServerInformationHeading, GetType()));
                foreach (string key in infoProps.Keys)
                {
                    string info;
                    if (infoProps.TryGetValue(key, out info))
                    {
                        builder.AppendLine(string.Format("  {0} - {1}", key, info));
                    }
                }
            }
            builder.AppendLine();
            builder.AppendLine(listenerInfoText);
            SuperToolTip superTipData = superTip.GetSuperTip(localization.GetFormatedString(Constants.ConnectionStatus, GetType()), null, builder.ToString(),
                                                        buttonImages.GetImage(Images.HubEvent, ButtonImageSize.Large),
                                                        SuperTipCommonFooter.None);
            ServerInfoText.SuperTip = superTipData;
        }

        /// <summary>
        /// Internal hides the label and the red strip at the bottom of the form. Any other value
        /// shows both, with the enum name as the caption.
        /// </summary>
        private void SetWebServiceLabel(WebService webService)
        {
            if (webService == WebService.Internal)
            {
                webServiceText.Visibility = BarItemVisibility.Never;
                debugColorPanel.Visible = false;
            }
            else
            {
                webServiceText.Visibility = BarItemVisibility.Always;
                debugColorPanel.Visible = true;
                webServiceText.Caption = webService.ToString();
            }
        }

        /// <summary>
        /// Goes through NavigateToFeature, so a screen that refuses to close keeps the start page
        /// from opening.
        /// </summary>
        private void ShowStartPage()
        {
            NavigateToFeature(navigation.GetStartPage());
        }

        /// <summary>
        /// True unless at least one tech-support item is set to Never. A ribbon with no
        /// tech-support items counts as visible.
        /// </summary>
        private bool TechSupportFeaturesAreVisible()
        {
            bool visibility = true;
            IStudioUxFeature feature = null;
            foreach (BarItem barItem in ribbon.Manager.Items)
            {
                feature = UxNavigation.GetBarItemFeature(barItem);
                if (feature == null)
                {
                    continue;
                }
                if (!feature.TechSupportFeature)
                {
                    continue;
                }
                if (barItem.Visibility != BarItemVisibility.Never)
                {
                    continue;
                }
                visibility = false;
                break;
            }
            return visibility;
        }

        private void throwUnhandledExceptionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            throw new InvalidProgramException(Messages.ThrowUnhandledException,
                                              new InvalidOperationException(Messages.InitialInvalidOperationException));
        }

        /// <summary>
        /// If any tech-support item is hidden, all are shown; otherwise all are hidden.
        /// </summary>
        private void ToggleTechSupportFeatureVisibility()
        {
            ToggleTechSupportFeatureVisibility(!TechSupportFeaturesAreVisible());
        }

        /// <summary>
        /// Sets each tech-support item, then shows or hides ribbon groups to match their visible
        /// items, records the hidden flag in state and broadcasts the new visibility.
        /// </summary>
        private void ToggleTechSupportFeatureVisibility(bool visible)
        {
            IStudioUxFeature feature = null;
            foreach (BarItem barItem in ribbon.Manager.Items)
            {
                feature = UxNavigation.GetBarItemFeature(barItem);
                if (feature == null)
                {
                    continue;
                }
                if (feature.TechSupportFeature)
                {
                    SetItemVisiblity(barItem, visible);
                }
            }
            if (visible)
            {
                XtraBarsHelper.ShowRibbonPageGroupsWithVisibleItems(ribbon);
            }
            else
            {
                XtraBarsHelper.HideRibbonPageGroupsWithNoVisibleItems(ribbon);
            }
            state.SetState(State.HideTechSupportFeaturesState, !visible);
            EventBroker.Fire(this, Event.UndoKeyPressed, new EventBrokerArgs(visible));
        }

        /// <summary>
        /// Double-clicking the spinner calls Clear on the wait indicator. Startup calls the same
        /// thing at the end of Shown.
        /// </summary>
        private void waitIndicatorPanel_DoubleClick(object sender, EventArgs e)
        {
            if (waitIndicator != null)
            {
                waitIndicator.Clear();
            }
        }

        /// <summary>
        /// layoutManager is disposed here as well as the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (layoutManager != null)
                {
                    layoutManager.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Controls added later are docked first, so the docked ribbon,
        /// status bar, header and red strip take their space before the Fill workspace takes what
        /// is left. KeyPreview and the event hookups for Load, Shown, FormClosing, help and KeyUp
        /// are set here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            ribbon = new RibbonControl();
            applicationMenu = new ApplicationMenu(components);
            exitButton = new BarButtonItem();
            ServerInfoText = new BarStaticItem();
            licenceTypeText = new BarStaticItem();
            customerIdText = new BarStaticItem();
            throwUnhandledExceptionButton = new BarButtonItem();
            webServiceText = new BarStaticItem();
            ribbonStatusBar = new RibbonStatusBar();
            workspacePanel = new PanelControl();
            defaultLookAndFeel = new DefaultLookAndFeel(components);
            alertControl = new AlertControl(components);
            whereAreWePanel = new PanelControl();
            waitIndicatorPanel = new ProgressPanel();
            whereAreWeImage = new PictureBox();
            whereAreWeLabel = new LabelControl();
            debugColorPanel = new PanelControl();
            ((ISupportInitialize) ribbon).BeginInit();
            ((ISupportInitialize) applicationMenu).BeginInit();
            ((ISupportInitialize) workspacePanel).BeginInit();
            ((ISupportInitialize) whereAreWePanel).BeginInit();
            whereAreWePanel.SuspendLayout();
            ((ISupportInitialize) whereAreWeImage).BeginInit();
            ((ISupportInitialize) debugColorPanel).BeginInit();
            SuspendLayout();
            // 
            // ribbon
            // 
            ribbon.ApplicationButtonDropDownControl = applicationMenu;
            ribbon.ApplicationButtonText = null;
            ribbon.ApplicationIcon = Properties.Resources.QLMgtRibbonIcon;
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new BarItem[]
                                      {
                                          ribbon.ExpandCollapseItem,
                                          ServerInfoText,
                                          licenceTypeText,
                                          customerIdText,
                                          exitButton,
                                          throwUnhandledExceptionButton,
                                          webServiceText
                                      });
            ribbon.Location = new Point(0, 0);
            ribbon.MaxItemId = 10;
            ribbon.Name = ResourceStrings.ReadString(4565);
            ribbon.PageHeaderItemLinks.Add(throwUnhandledExceptionButton);
            ribbon.Size = new Size(865, 49);
            ribbon.StatusBar = ribbonStatusBar;
            ribbon.SelectedPageChanging += ribbon_SelectedPageChanging;
            ribbon.SelectedPageChanged += ribbon_SelectedPageChanged;
            // 
            // applicationMenu
            // 
            applicationMenu.ItemLinks.Add(exitButton);
            applicationMenu.MenuDrawMode = MenuDrawMode.SmallImagesText;
            applicationMenu.Name = ResourceStrings.ReadString(4578);
            applicationMenu.Ribbon = ribbon;
            // 
            // exitButton
            // 
            exitButton.Caption = ResourceStrings.ReadString(4609);
            exitButton.Id = 6;
            exitButton.Name = ResourceStrings.ReadString(4618);
            exitButton.ItemClick += exitButton_ItemClick;
            // 
            // ServerInfoText
            // 
            ServerInfoText.Caption = ResourceStrings.ReadString(4639);
            ServerInfoText.Id = 1;
            ServerInfoText.Name = ResourceStrings.ReadString(4662);
            ServerInfoText.TextAlignment = StringAlignment.Near;
            // 
            // licenceTypeText
            // 
            licenceTypeText.Caption = Constants.LicenceTypeText;
            licenceTypeText.Id = 3;
            licenceTypeText.Name = ResourceStrings.ReadString(4691);
            licenceTypeText.TextAlignment = StringAlignment.Near;
            // 
            // customerIdText
            // 
            customerIdText.Caption = ResourceStrings.ReadString(4722);
            customerIdText.Id = 4;
            customerIdText.Name = ResourceStrings.ReadString(4741);
            customerIdText.TextAlignment = StringAlignment.Near;
            // 
            // throwUnhandledExceptionButton
            // 
            throwUnhandledExceptionButton.Caption = ResourceStrings.ReadString(4770);
            throwUnhandledExceptionButton.Id = 8;
            throwUnhandledExceptionButton.Name = ResourceStrings.ReadString(4833);
            throwUnhandledExceptionButton.ItemClick += throwUnhandledExceptionButton_ItemClick;
            // 
            // webServiceText
            // 
            webServiceText.Alignment = BarItemLinkAlignment.Right;
            webServiceText.Caption = ResourceStrings.ReadString(4892);
            webServiceText.Id = 9;
            webServiceText.Name = ResourceStrings.ReadString(4895);
            webServiceText.TextAlignment = StringAlignment.Near;
            webServiceText.Visibility = BarItemVisibility.Never;
            // 
            // ribbonStatusBar
            // 
            ribbonStatusBar.ItemLinks.Add(ServerInfoText);
            ribbonStatusBar.ItemLinks.Add(customerIdText);
            ribbonStatusBar.ItemLinks.Add(licenceTypeText);
            ribbonStatusBar.ItemLinks.Add(webServiceText);
            ribbonStatusBar.Location = new Point(0, 723);
            ribbonStatusBar.Name = ResourceStrings.ReadString(4924);
            ribbonStatusBar.Ribbon = ribbon;
            ribbonStatusBar.ShowSizeGrip = false;
            ribbonStatusBar.Size = new Size(865, 31);
            // 
            // workspacePanel
            // 
            workspacePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            workspacePanel.Dock = DockStyle.Fill;
            workspacePanel.Location = new Point(0, 92);
            workspacePanel.Name = ResourceStrings.ReadString(4955);
            workspacePanel.Size = new Size(865, 626);
            workspacePanel.TabIndex = 2;
            // 
            // defaultLookAndFeel
            // 
            defaultLookAndFeel.LookAndFeel.SkinName = ResourceStrings.ReadString(4984);
            defaultLookAndFeel.LookAndFeel.Style = LookAndFeelStyle.Flat;
            defaultLookAndFeel.LookAndFeel.UseWindowsXPTheme = true;
            // 
            // whereAreWePanel
            // 
            whereAreWePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            whereAreWePanel.Controls.Add(whereAreWeImage);
            whereAreWePanel.Controls.Add(waitIndicatorPanel);
            whereAreWePanel.Controls.Add(whereAreWeLabel);
            whereAreWePanel.Dock = DockStyle.Top;
            whereAreWePanel.Location = new Point(0, 49);
            whereAreWePanel.Name = ResourceStrings.ReadString(4995);
            whereAreWePanel.Size = new Size(865, 43);
            whereAreWePanel.TabIndex = 5;
            // 
            // waitIndicatorPanel
            // 
            waitIndicatorPanel.Appearance.BackColor = Color.Transparent;
            waitIndicatorPanel.Appearance.Options.UseBackColor = true;
            waitIndicatorPanel.AppearanceCaption.Font = new Font(ResourceStrings.ReadString(1437), 12F);
            waitIndicatorPanel.AppearanceCaption.Options.UseFont = true;
            waitIndicatorPanel.AppearanceDescription.Font = new Font(ResourceStrings.ReadString(1437), 8.25F);
            waitIndicatorPanel.AppearanceDescription.Options.UseFont = true;
            waitIndicatorPanel.Description = ResourceStrings.ReadString(5026);
            waitIndicatorPanel.Location = new Point(177, 6);
            waitIndicatorPanel.Name = ResourceStrings.ReadString(5031);
            waitIndicatorPanel.ShowCaption = false;
            waitIndicatorPanel.Size = new Size(32, 32);
            waitIndicatorPanel.TabIndex = 3;
            waitIndicatorPanel.UseWaitCursor = true;
            waitIndicatorPanel.DoubleClick += waitIndicatorPanel_DoubleClick;
            // 
            // whereAreWeImage
            // 
            whereAreWeImage.BackColor = Color.Transparent;
            whereAreWeImage.Location = new Point(4, 4);
            whereAreWeImage.Margin = new Padding(0);
            whereAreWeImage.MaximumSize = new Size(34, 34);
            whereAreWeImage.MinimumSize = new Size(34, 34);
            whereAreWeImage.Name = ResourceStrings.ReadString(5068);
            whereAreWeImage.Size = new Size(34, 34);
            whereAreWeImage.SizeMode = PictureBoxSizeMode.CenterImage;
            whereAreWeImage.TabIndex = 2;
            whereAreWeImage.TabStop = false;
            // 
            // whereAreWeLabel
            // 
            whereAreWeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            whereAreWeLabel.Appearance.Font = new Font(ResourceStrings.ReadString(5099), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            whereAreWeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            whereAreWeLabel.Location = new Point(44, 4);
            whereAreWeLabel.Name = ResourceStrings.ReadString(5112);
            whereAreWeLabel.Size = new Size(818, 35);
            whereAreWeLabel.TabIndex = 1;
            whereAreWeLabel.Text = ResourceStrings.ReadString(5143);
            // 
            // debugColorPanel
            // 
            debugColorPanel.Appearance.BackColor = Color.Red;
            debugColorPanel.Appearance.Options.UseBackColor = true;
            debugColorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            debugColorPanel.Dock = DockStyle.Bottom;
            debugColorPanel.Location = new Point(0, 718);
            debugColorPanel.Margin = new Padding(0);
            debugColorPanel.MaximumSize = new Size(0, 5);
            debugColorPanel.MinimumSize = new Size(0, 5);
            debugColorPanel.Name = ResourceStrings.ReadString(5170);
            debugColorPanel.Size = new Size(865, 5);
            debugColorPanel.TabIndex = 8;
            debugColorPanel.Visible = false;
            // 
            // QuickLinkManagementStudioForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            ClientSize = new Size(865, 754);
            Controls.Add(workspacePanel);
            Controls.Add(debugColorPanel);
            Controls.Add(whereAreWePanel);
            Controls.Add(ribbonStatusBar);
            Controls.Add(ribbon);
            KeyPreview = true;
            MinimumSize = new Size(875, 755);
            Name = uxLayoutFormText;
            Ribbon = ribbon;
            StatusBar = ribbonStatusBar;
            Text = "";
            FormClosing += quickLinkManagementStudioForm_FormClosing;
            Load += quickLinkManagementStudioForm_Load;
            Shown += quickLinkManagementStudioForm_Shown;
            HelpRequested += QuickLinkManagementStudioForm_HelpRequested;
            KeyUp += QuickLinkManagementStudioForm_KeyUp;
            ((ISupportInitialize) ribbon).EndInit();
            ((ISupportInitialize) applicationMenu).EndInit();
            ((ISupportInitialize) workspacePanel).EndInit();
            ((ISupportInitialize) whereAreWePanel).EndInit();
            whereAreWePanel.ResumeLayout(false);
            ((ISupportInitialize) whereAreWeImage).EndInit();
            ((ISupportInitialize) debugColorPanel).EndInit();
            ResumeLayout(false);
        }
    }
}
