/*
 * Shows license management for one product, picking its path from the license state that
 * ManageLicenseHelper reports when Initialize runs. In the CompleteTrial and ExpiredTrial states
 * it hands off to the quick-start wizard; in the Licensed state it embeds a ManageLicenseWizard in
 * the layout, for the Product read with GetData<Product>(). The wizard shares this control's
 * helper and receives a close callback, which flags it as halting and fires an event to remove the
 * Manage studio group. If the product has no available license changes, a warning is shown and
 * that callback runs at once. Finalization reaches the wizard only in the Licensed state, the only
 * state in which the wizard is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Services;
using static DorsaVo.Common.Services.CreationFactory;
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;
using DorsaVo.Common.Data;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Studio feature to manage the applications license settings
    /// </summary>
    [StudioUxFeature("LicenseManagerAllTrak", "LicenseManageAllTrakText", "Image.Common.Product.AllTrak", "RibbonPageLicensing", "RibbonPageGroupManage", 100, 
        ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data=Product.AllTrak)]
    [StudioUxFeature("LicenseManagerABSM", "LicenseManageABSMText", "Image.Common.Product.ABSM", "RibbonPageLicensing", "RibbonPageGroupManage", 100,
        ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data = Product.ABSM)]
    [StudioUxFeature("LicenseManagerABMC", "LicenseManageABCMText", "Image.Common.Product.ABMC", "RibbonPageLicensing", "RibbonPageGroupManage", 100,
       ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data = Product.ABMC)]
    [StudioUxFeature("LicenseManagerDesignLink", "LicenseManageDesignLinkText", "Image.Common.Product.DesignLink.Duct", "RibbonPageLicensing", "RibbonPageGroupManage", 303,
       ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data = Product.DesignLink)]
    [StudioUxFeature("LicenseManagerABCombo", "LicenseManageABComboText", "Image.Common.Product.AutobidCombo", "RibbonPageLicensing", "RibbonPageGroupManage", 100,
       ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data = Product.ABCombo)]
    [StudioUxFeature("LicenseManagerPD3D", "LicenseManagePD3DText", "Image.Common.Product.PD3D", "RibbonPageLicensing", "RibbonPageGroupManage", 100,
        ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data = Product.PD3D)]
    [StudioUxFeature("LicenseManagerDD3D", "LicenseManageDD3DText", "Image.Common.Product.DD3D", "RibbonPageLicensing", "RibbonPageGroupManage", 100,
        ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomLeft, Data = Product.DD3D)]


    public partial class ManageLicenseUserControl : StudioUxUserControlBase
    {
        /// <summary>
        /// Fired when a seat was returned, with a LicenseSeatChangedSources; the licensing ribbon
        /// is then rebuilt.
        /// </summary>
        public const string SeatChangedEventName = Brimeto.QuickLink.Core.QuickLinkEventTopicNames.RefreshLicenseUx;

        public ManageLicenseUserControl()
        {
            InitializeComponent();
        }

        #region Private Fields

        // Assigned first thing in Initialize and then handed to the wizard, so the control and the
        // wizard work through the same helper instance.
        private ManageLicenseHelper manageLicenseHelper;
        // Created only on the Licensed path, so it stays null in both trial states.
        private ManageLicenseWizard manageLicenseWizard;



        #endregion

        // Copied from the helper in Initialize; Finalization and CanLicenseFor both branch on it.
        public LicenseState LicenseState { get; set; }

        #region Overriden Functions

        /// <summary>
        /// Finalization call back function to perform finalization of this user control
        /// </summary>
        public override void Finalization()
        {
            base.Finalization();

            // Only Licensed is handled because the wizard exists only on that path; in trial
            // states manageLicenseWizard is null.
            switch (LicenseState)
            {
                case LicenseState.Licensed:
                    manageLicenseWizard.Finalization();
                    break;
            }
        }

        /// <summary>
        /// a Localisation interface.
        /// </summary>
        private ILocalization localization;
        public ILocalization Localization
        {
            get
            {
                // Resolved on first access and cached, so later reads reuse the same instance.
                if (localization == null)
                {
                    localization = Factory.GetInterfacedInstance<ILocalization>();
                }
                return localization;
            }
        }

        /// <summary>
        /// Initialization call back function to enable the initialization of this user control
        /// </summary>
        public override void Initialize()
        {
            manageLicenseHelper = Factory.Get<ManageLicenseHelper>();
            LicenseState = manageLicenseHelper.LicenseState;

            // Any state other than the two trial states and Licensed throws, with the state
            // formatted into the message.
            switch (LicenseState)
            {
                case LicenseState.CompleteTrial:
                case LicenseState.ExpiredTrial:             
                    ShowQuickStartWizard();
                    break;
                case LicenseState.Licensed:
                    Product product = GetData<Product>();
                    InitializeLicenseWizard(product);
                    break;
                default:
                    throw new InvalidOperationException(String.Format(Properties.Resources.LicenseStateNotAllowed, LicenseState));
            }
        }
        #endregion

        // Returns true when the helper lists at least one available change for the product, for
        // example 2 changes gives true and 0 gives false. It also returns false when the helper
        // returns no list or the list returns none for the product.
        private bool CanLicenseFor(Product product)
        {
            if (LicenseState == LicenseState.CompleteTrial)
                return true; // assume true for complete trial (where no license file exists)

            bool modsAvailable;
            // The out flag is not read; only the returned list decides the result.
            ProductAvailableChangesList productAvailableChangesList = manageLicenseHelper.GetAvailableChanges(string.Empty, out modsAvailable);

            List<ChangeItemBase> availableProductChanges = null;

            if (productAvailableChangesList != null)
                availableProductChanges = productAvailableChangesList.GetAvailableProductChanges(product);

            if (availableProductChanges != null)
                return availableProductChanges.Count > 0;
            return false;
        }


        /// <summary>
        /// initialize the license wizard
        /// </summary>
        private void InitializeLicenseWizard()
        {

            // The wizard gets the helper before it is placed or initialized, so its
            // Initialize(product) call can already use it.
            manageLicenseWizard = Factory.Get<ManageLicenseWizard>();
            manageLicenseWizard.ManageLicenseHelper = manageLicenseHelper;
           
            LayoutControlItem wizardItem = new LayoutControlItem();
            wizardItem.TextVisible = false;
            wizardItem.Control = manageLicenseWizard;

            wizardItem.Parent = rootLayoutGroup;
            // Placing the item to the left of the empty space item puts the wizard at the left
            // edge of the root group, while the empty item keeps the remaining width.
            wizardItem.Move(emptySpaceRight, InsertType.Left);
 
 
           
        }

        private void InitializeLicenseWizard(Product product)
        {
            // The base initialization runs only here, so the trial paths in Initialize never call
            // it.
            base.Initialize();
            InitializeLicenseWizard();

            // The callback is set before the wizard is initialized, so it is already in place by
            // the time the wizard starts.
            manageLicenseWizard.CloseWizard = () => { CloseWizard(); };

            manageLicenseWizard.Initialize(product);

            // The check runs after the wizard has been built and initialized, so on failure the
            // user sees the warning and the group is then removed through CloseWizard.
            if (!CanLicenseFor(product))
            {
                string errorMessage = Localization.Get<string>(Messages.Resources.ManageLicenseUserControl__LicenseNotAvailable, GetType());
                // The product fills the named placeholders of the localized message.
                QpMessageBox.ShowWarning(this, Localization.ResolveNamedFormatParameters(errorMessage, product));
                CloseWizard();
            }
        }

        private void CloseWizard()
        {
            // The wizard is flagged as halting before the event that removes the Manage group is
            // fired.
            manageLicenseWizard.Halting = true;
            EventBroker.Fire(this, EventBrokerEventType.RemoveStudioGroup, new EventBrokerArgs(PermanentManagementMenuGroups.Manage));
        }

        private void ShowQuickStartWizard()
        {
            // No license wizard is created on this path, which is why Finalization skips the trial
            // states.
            QuickStartWizardForm.LaunchQuickStartWizard(null);
        }

      
    }
}
