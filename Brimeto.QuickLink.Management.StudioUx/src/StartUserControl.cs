/*
 * Builds the studio start page: a DevExpress layout holding a quick-start group with a header
 * label, a button and an instructions label, plus a hub status control that is added at
 * construction. Initialize fills in the localized text and the image. It shows the group only for
 * a Site license read from shared state and initializes the hub status. The first time it runs
 * under a Site license, it sets a state flag and fires the setup-license event. Event-broker
 * subscriptions toggle the group, re-check the license and refresh the hub status. Finalization
 * hands the hub status back to CreationFactory.
 */
#pragma warning disable 0618
namespace Brimeto.QuickLink.Management.StudioUx
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Brimeto.QuickLink.Client;
    using Brimeto.QuickLink.Core;
    using Brimeto.QuickLink.Core.Ux;
    using Brimeto.QuickLink.Client.Ux;

    using DorsaVo.Common.Ux;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;

    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    #endregion

    /// <summary>
    /// The start user control.
    /// </summary>
    [StudioUxFeatureAttribute(
        "StartPage", 
        "StartPageText", 
        "Image.Common.Window", 
        "RibbonPageHome", 
        "RibbonPageGroupStart", 
        289, 
        ImageOverlayName = "Overlay.Common.Go", 
        IsStartPage = true)]
    public class StartUserControl : StudioUxUserControlBase
    {
        #region Fields

        private readonly IQuickLinkClientCommunicationsManager clientConnection;
        private readonly CursorStack cursorStack;

        // User control for viewing hub status
        private HubStatusUserControl hubStatus;
        /// <summary>
        /// Non-null once the hub status control has been placed; AddHubStatus checks it so a second
        /// call adds nothing.
        /// </summary>
        private LayoutControlItem hubStatusLayoutItem;

        // References to various services
        private readonly IButtonImages images;
        private readonly ILocalization localization;
        private readonly ILogger logger;
        private readonly IState state;

        private IContainer components;

        /// <summary>
        /// Designer tree: layoutControl's root is rootLayoutGroup, which holds buttonLayoutGroup,
        /// which holds quickStartLayoutGroup; the hub status item is added to the root group at
        /// runtime.
        /// </summary>
        private LayoutControl layoutControl;
        private LayoutControlGroup rootLayoutGroup;
        private LayoutControlGroup buttonLayoutGroup;

        private SimpleButton quickStartButton;
        private LayoutControlGroup quickStartLayoutGroup;
        private LayoutControlItem quickStartButtonLayoutItem;
        private LabelControl quickStartInstructionsLabel;
        private LayoutControlItem quickStartInstructionsLayoutItem;
        private EmptySpaceItem quickStartButtonEmptySpace;

        private SimpleLabelItem startHereLabel;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartUserControl"/> class.
        /// </summary>
        /// <param name="clientConnection">
        /// The client connection.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        /// <param name="images">
        /// The images.
        /// </param>
        /// <param name="localization">
        /// The localization.
        /// </param>
        /// <param name="state">
        /// The state.
        /// </param>
        public StartUserControl(
            IQuickLinkClientCommunicationsManager clientConnection,
            ILogger logger,
            IButtonImages images,
            ILocalization localization,
            IState state)
        {
            // The designer controls must exist first, because AddControls adds an item to
            // rootLayoutGroup and moves it relative to quickStartLayoutGroup.
            this.InitializeComponent();

            this.cursorStack = new CursorStack(this);

            this.logger = logger;
            this.images = images;
            this.localization = localization;
            this.clientConnection = clientConnection;
            this.state = state;

            this.AddControls();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The finalization.
        /// </summary>
        public override void Finalization()
        {
            // hubStatus is assigned only in AddHubStatus during construction, so Finalization
            // depends on that having succeeded; the child is finalized and released before the
            // base class runs.
            this.hubStatus.Finalization();

            CreationFactory.Factory.Release(this.hubStatus);

            base.Finalization();
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        public override void Initialize()
        {
            // Localized text is looked up by the "Text.StartPanel" key together with this
            // control's type.
            this.quickStartInstructionsLabel.Text = this.localization.GetFormatedString("Text.StartPanel", this.GetType());

            Image quickStartImage = this.images.GetImage("Collated", "Image.WizardNavigation.GetStarted32", DorsaVo.Common.Interface.ButtonImageSize.Large);
            this.quickStartButton.Image = quickStartImage;

            // Same "UniLicenceType" state key that SetQuickStartVisibility reads; the value is
            // kept for the first-run check below.
            UniLicenseType licenseType = this.state.GetState<UniLicenseType>("UniLicenceType");

            this.SetQuickStartVisibility();

            this.hubStatus.Initialize();

            base.Initialize();

            // Flag false and Site: the flag is set, then the event fires, so later Initialize
            // calls do not reopen it. Flag false and any other license: nothing happens and the
            // flag stays false, so a later Initialize under a Site license still fires.
            if (!this.state.GetState<bool>(StaticStateKeys.QuickStartWizardHasOpenedStateKey) && licenseType == UniLicenseType.Site)
            {
                this.state.SetState(StaticStateKeys.QuickStartWizardHasOpenedStateKey, true);

                this.ShowQuickStartWizard();
            }
        }

        /// <summary>
        /// The refresh license ux.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventTopic">
        /// The event topic.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The refresh license ux.
        /// </returns>
        [EventSubscriber("QuickLink.RefreshLicenseUx", IsBackground = true)]
        public bool RefreshLicenseUx(object sender, string eventTopic, EventBrokerArgs e)
        {
            // Re-reads the license from state, so the quick-start group follows license changes
            // after the page has loaded.
            this.SetQuickStartVisibility();

            return true;
        }

        private void SetQuickStartVisibility()
        {
            UniLicenseType licenseType = this.state.GetState<UniLicenseType>("UniLicenceType");

            // Only Site shows the group; every other license value hides it.
            if (licenseType == UniLicenseType.Site)
            {
                this.quickStartLayoutGroup.Visibility = LayoutVisibility.Always;
            }
            else
            {
                this.quickStartLayoutGroup.Visibility = LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// The show QuickStart panel.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventTopic">
        /// The event topic.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The show QuickStart panel.
        /// </returns>
        [EventSubscriber("QuickLink.ManagementStudio.ShowQuickStartPanel", IsBackground = true)]
        public bool ShowQuickStartPanel(object sender, string eventTopic, EventBrokerArgs e)
        {
            // A plain toggle that ignores the license, so it can show the group under a non-Site
            // license until the next SetQuickStartVisibility call sets it again.
            if (this.quickStartLayoutGroup.Visibility == LayoutVisibility.Never)
            {
                this.quickStartLayoutGroup.Visibility = LayoutVisibility.Always;
            }
            else
            {
                this.quickStartLayoutGroup.Visibility = LayoutVisibility.Never;
            }

            return true;
        }
        
        /// <summary>
        /// The refresh hub status.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventTopic">The event topic.</param>
        /// <param name="e">The e.</param>
        [EventSubscriber("QuickLink.RefreshHubStatus", IsBackground = true)]
        public bool RefreshHubStatus(object sender, string eventTopic, EventBrokerArgs e)
        {
            // refresh the page
            this.hubStatus.RefreshStatus();

            // finished processing, return true.
            return true;
        }

        #endregion

        #region Methods

        private void AddControls()
        {
            // Wait cursor while the hub status control is created and placed; Pop in finally
            // restores the cursor even if creation throws.
            this.cursorStack.PushWait();
            try
            {
                this.AddHubStatus();
            }
            finally
            {
                this.cursorStack.Pop();
            }
        }

        /// <summary>
        /// Gets the control from CreationFactory, wraps it in a layout item with no caption, adds
        /// it to the root group and moves it below quickStartLayoutGroup. The item stays in place
        /// even while that group is hidden.
        /// </summary>
        private void AddHubStatus()
        {
            // Don't add it again if it has already been added
            if (this.hubStatusLayoutItem != null)
            {
                return;
            }

            // fetch the hub status page
            this.hubStatus = CreationFactory.Factory.Get<HubStatusUserControl>();

            // build the panel
            this.hubStatusLayoutItem = new LayoutControlItem(this.rootLayoutGroup)
                                           {
                                               TextVisible = false, 
                                               Control = this.hubStatus
                                           };

            // add the item to the root layout group
            this.rootLayoutGroup.AddItem(this.hubStatusLayoutItem);

            // move the item next to the quick start group
            bool success = this.hubStatusLayoutItem.Move(this.quickStartLayoutGroup, InsertType.Bottom);
        }

        private void ShowQuickStartWizard()
        {
            // The same "FirstRun" argument is sent from both the automatic first-run path in
            // Initialize and the button click.
            EventBroker.Fire(this, "QuickLink.ManagementStudio.ShowSetupLicense", new EventBrokerArgs("FirstRun"));
        }

        #endregion

        /// <summary>
        /// Wired to quickStartButton.Click in InitializeComponent.
        /// </summary>
        private void quickStartButton_Click(object sender, EventArgs e)
        {
            this.ShowQuickStartWizard();
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. BeginInit and SuspendLayout batch the property changes until EndInit
        /// and ResumeLayout. The button item is fixed at 82×82 around a 78×78 button. The
        /// instructions item has a fixed height of 110 and a minimum width of 500, with a max width
        /// of 0 that leaves the width unbounded.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new LayoutControl();
            this.quickStartInstructionsLabel = new LabelControl();
            this.quickStartButton = new SimpleButton();
            this.rootLayoutGroup = new LayoutControlGroup();
            this.buttonLayoutGroup = new LayoutControlGroup();
            this.quickStartLayoutGroup = new LayoutControlGroup();
            this.quickStartInstructionsLayoutItem = new LayoutControlItem();
            this.startHereLabel = new SimpleLabelItem();
            this.quickStartButtonLayoutItem = new LayoutControlItem();
            this.quickStartButtonEmptySpace = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartInstructionsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startHereLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartButtonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartButtonEmptySpace)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.quickStartInstructionsLabel);
            this.layoutControl.Controls.Add(this.quickStartButton);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(691, 246);
            this.layoutControl.TabIndex = 0;
            // 
            // quickStartInstructionsLabel
            // 
            this.quickStartInstructionsLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.quickStartInstructionsLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.quickStartInstructionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.quickStartInstructionsLabel.Location = new System.Drawing.Point(112, 86);
            this.quickStartInstructionsLabel.Name = "quickStartInstructionsLabel";
            this.quickStartInstructionsLabel.Size = new System.Drawing.Size(555, 106);
            this.quickStartInstructionsLabel.StyleController = this.layoutControl;
            this.quickStartInstructionsLabel.TabIndex = 8;
            this.quickStartInstructionsLabel.Text = "quickStartInstructionsLabel";
            // 
            // quickStartButton
            // 
            this.quickStartButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.quickStartButton.Location = new System.Drawing.Point(24, 86);
            this.quickStartButton.Name = "quickStartButton";
            this.quickStartButton.Size = new System.Drawing.Size(78, 78);
            this.quickStartButton.StyleController = this.layoutControl;
            this.quickStartButton.TabIndex = 7;
            this.quickStartButton.Click += new System.EventHandler(this.quickStartButton_Click);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "Root";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.buttonLayoutGroup});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "Root";
            this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.rootLayoutGroup.Size = new System.Drawing.Size(691, 246);
            this.rootLayoutGroup.Text = "Root";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // buttonLayoutGroup
            // 
            this.buttonLayoutGroup.CustomizationFormText = "buttonLayoutGroup";
            this.buttonLayoutGroup.GroupBordersVisible = false;
            this.buttonLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.quickStartLayoutGroup});
            this.buttonLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.buttonLayoutGroup.Name = "buttonLayoutGroup";
            this.buttonLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.buttonLayoutGroup.Size = new System.Drawing.Size(671, 226);
            this.buttonLayoutGroup.Text = "buttonLayoutGroup";
            // 
            // quickStartLayoutGroup
            // 
            this.quickStartLayoutGroup.CustomizationFormText = "quickStartLayoutGroup";
            this.quickStartLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.quickStartInstructionsLayoutItem,
            this.startHereLabel,
            this.quickStartButtonLayoutItem,
            this.quickStartButtonEmptySpace});
            this.quickStartLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.quickStartLayoutGroup.Name = "quickStartLayoutGroup";
            this.quickStartLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.quickStartLayoutGroup.Size = new System.Drawing.Size(671, 226);
            this.quickStartLayoutGroup.Text = "quickStartLayoutGroup";
            // 
            // quickStartInstructionsLayoutItem
            // 
            this.quickStartInstructionsLayoutItem.Control = this.quickStartInstructionsLabel;
            this.quickStartInstructionsLayoutItem.CustomizationFormText = "quickStartInstructionLayoutItem";
            this.quickStartInstructionsLayoutItem.Location = new System.Drawing.Point(82, 43);
            this.quickStartInstructionsLayoutItem.MaxSize = new System.Drawing.Size(0, 110);
            this.quickStartInstructionsLayoutItem.MinSize = new System.Drawing.Size(500, 110);
            this.quickStartInstructionsLayoutItem.Name = "quickStartInstructionLayoutItem";
            this.quickStartInstructionsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 2, 2, 2);
            this.quickStartInstructionsLayoutItem.Size = new System.Drawing.Size(565, 140);
            this.quickStartInstructionsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.quickStartInstructionsLayoutItem.Text = "quickStartInstructionLayoutItem";
            this.quickStartInstructionsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.quickStartInstructionsLayoutItem.TextToControlDistance = 0;
            this.quickStartInstructionsLayoutItem.TextVisible = false;
            // 
            // startHereLabel
            // 
            this.startHereLabel.AllowHotTrack = false;
            this.startHereLabel.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startHereLabel.AppearanceItemCaption.Options.UseFont = true;
            this.startHereLabel.CustomizationFormText = "startHereLabel";
            this.startHereLabel.Location = new System.Drawing.Point(0, 0);
            this.startHereLabel.Name = "startHereLabel";
            this.startHereLabel.Size = new System.Drawing.Size(647, 43);
            this.startHereLabel.Text = "startHereLabel";
            this.startHereLabel.TextSize = new System.Drawing.Size(147, 39);
            // 
            // quickStartButtonLayoutItem
            // 
            this.quickStartButtonLayoutItem.Control = this.quickStartButton;
            this.quickStartButtonLayoutItem.CustomizationFormText = "quickStartButtonLayoutItem";
            this.quickStartButtonLayoutItem.Location = new System.Drawing.Point(0, 43);
            this.quickStartButtonLayoutItem.MaxSize = new System.Drawing.Size(82, 82);
            this.quickStartButtonLayoutItem.MinSize = new System.Drawing.Size(82, 82);
            this.quickStartButtonLayoutItem.Name = "quickStartButtonLayoutItem";
            this.quickStartButtonLayoutItem.Size = new System.Drawing.Size(82, 82);
            this.quickStartButtonLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.quickStartButtonLayoutItem.Text = "quickStartButtonLayoutItem";
            this.quickStartButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.quickStartButtonLayoutItem.TextToControlDistance = 0;
            this.quickStartButtonLayoutItem.TextVisible = false;
            // 
            // quickStartButtonEmptySpace
            // 
            this.quickStartButtonEmptySpace.AllowHotTrack = false;
            this.quickStartButtonEmptySpace.CustomizationFormText = "quickStartButtonEmptySpace";
            this.quickStartButtonEmptySpace.Location = new System.Drawing.Point(0, 125);
            this.quickStartButtonEmptySpace.Name = "quickStartButtonEmptySpace";
            this.quickStartButtonEmptySpace.Size = new System.Drawing.Size(82, 58);
            this.quickStartButtonEmptySpace.Text = "quickStartButtonEmptySpace";
            this.quickStartButtonEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // StartUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "StartUserControl";
            this.Size = new System.Drawing.Size(691, 246);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartInstructionsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startHereLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartButtonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickStartButtonEmptySpace)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
#pragma warning restore 0618
