/*
 * Shows a modal dialog whose whole client area is a license-management wizard control.
 * LaunchQuickStartWizard gets the form from the creation factory and calls InitializeLicenseWizard
 * to create and dock the wizard. It then shows the form modally over the main form and disposes it
 * when the dialog returns. The wizard ends the dialog through a delegate that calls CloseWizard,
 * which raises broker events and closes the form, so InitializeLicenseWizard must run before the
 * form is shown.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Ux;

    using Brimeto.QuickLink.Core;
    using Brimeto.QuickLink.Core.Ux;
    using Brimeto.QuickLink.ManagementStudio.Core;

    #endregion

    [StudioUxFeature("QuickStartWizard", "QuickStartWizardText", "Image.Common.Product.QuickLink", "RibbonPageHome", "RibbonPageGroupStart", 290, LaunchMethod = "LaunchQuickStartWizard", ImageOverlayName = "Overlay.Common.Go", ShowWait = false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required. Due to wizard being easier to read if kept in one place and everything being split out into smaller form would harm readability")]
    public class QuickStartWizardForm : QpXtraForm
    {
        #region Constants and Fields

        /// <summary>
        /// The localization.
        /// </summary>
        private ILocalization localization;

        /// <summary>
        /// The logger.
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// The manage license wizard.
        /// </summary>
        private ManageLicenseWizard manageLicenseWizard;

        /// <summary>
        /// The state.
        /// </summary>
        private IState state;

        private IContainer components;
        #endregion
        #region Constructors and Destructors


        /// <summary>
        /// Initializes a new instance of the <see cref="QuickStartWizardForm"/> class.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        /// <param name="localization">
        /// The localization.
        /// </param>
        public QuickStartWizardForm(IState state, ILogger logger, ILocalization localization)
        {
            this.InitializeComponent();
            this.state = state;
            this.logger = logger;
            this.localization = localization;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The launch quick start wizard.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        public static void LaunchQuickStartWizard(object data)
        {
            var mainForm = FormHelper.GetMainForm();

            // A missing main form is only logged. Execution continues and ShowDialog receives a
            // null owner, so the dialog opens without an owner window.
            if(null == mainForm)
            {
                EventBroker.Log("Main Form could not be found.", LoggerLevel.ERROR);
            }

            // The using block disposes the form, and with it the docked wizard as a child control,
            // once the modal loop returns.
            using(var form = CreationFactory.Factory.Get<QuickStartWizardForm>())
            {
                form.InitializeLicenseWizard();
                DialogResult result = form.ShowDialog(mainForm);
            }
        }


        #endregion

        #region Methods
        #region Private Methods

        /// <summary>
        /// Runs when the wizard invokes its CloseWizard delegate. The license-changed notification
        /// is raised only if the wizard reports a modified license. The restart information event
        /// is raised every time, before Halting is set and the form closes.
        /// </summary>
        private void CloseWizard()
        {
            if (manageLicenseWizard.ModifiedLicense)
            {
                EventBroker.Fire(this,NameCorrections.NotificationsHubNotifyLicenseHasChanged, new EventBrokerArgs(null));
            }

            EventBroker.Fire(this, ApplicationContext.Local.Events.ShowInformationApplicationRestart, new EventBrokerArgs("subscriptionRequiresApplicationRestart"));
            manageLicenseWizard.Halting = true;
            Close();
        }

        /// <summary>
        /// The initialize license wizard.
        /// </summary>
        internal void InitializeLicenseWizard()
        {
            manageLicenseWizard = CreationFactory.Factory.Get<ManageLicenseWizard>();
            manageLicenseWizard.ManageLicenseHelper = CreationFactory.Factory.Get<ManageLicenseHelper>();
            // The wizard holds this delegate so it can end the dialog by calling back into
            // CloseWizard.
            manageLicenseWizard.CloseWizard = () => CloseWizard();
            manageLicenseWizard.Initialize(Product.All);
            // Setting Parent adds the wizard to this form's controls, and Fill docking makes it
            // cover the whole client area, whose size ClientSize and MinimumSize in
            // InitializeComponent set.
            manageLicenseWizard.Parent = this;
            manageLicenseWizard.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // QuickStartWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 512);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(825, 550);
            this.Name = "QuickStartWizardForm";
            this.ShowInTaskbar = false;
            this.Text = "Quick Start Wizard";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
