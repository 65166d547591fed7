/*
 * Implements a license-wizard page that asks for the QuickLink hub name. Initialize sets the
 * localized instructions, a required-field rule and a 50-character limit, and it needs
 * ManageLicenseHelper set first. ShouldBeShown shows the page only while the hub is unnamed,
 * unless ForcePageDisplay overrides. Process validates the text, sends it through
 * SetQuickLinkServerNameUxButton and reports failure in a message box. Finalization disposes the
 * validation provider.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class SetQuickLinkHubNameUserControl : XtraUserControl, ILicenseWizardPageUserControl
    {
        #region Member Variables

        private bool canSetHubName;
        // By putting nullable bool (bool?) next to the member variable name we make a nullable bool which is nullable which means it can have the values true, false, or null.
        private bool? isHubNamed;

        private ILocalization localization;
        private QpDXValidationProvider validationProvider;

        #endregion Member Variables

		#region Construction

		public SetQuickLinkHubNameUserControl(ILocalization localization)
        {
            InitializeComponent();
            this.localization = localization;
            this.validationProvider = new QpDXValidationProvider();
            // In Auto mode the edit is checked as the user works, as well as by the explicit
            // Validate call in Process.
            this.validationProvider.ValidationMode = ValidationMode.Auto;
        }

        #endregion

        #region ILicenseWizardPageUserControl Members

        public bool? ForcePageDisplay { get; set; }

        public int HelpContextID
        {
            get { return 300; }
        }

        public bool IsHubNamed
        {
            get
            {
                // The server is asked only once. The answer is cached, and a successful Process
                // sets it to true directly.
                if (isHubNamed == null)
                {
                    bool nonNullableReturnValue;
                    ManagementStudioClientManager.Singleton.GetHubName(out nonNullableReturnValue);
                    isHubNamed = nonNullableReturnValue;
                }

                return (bool)isHubNamed;
            }
        }

        public ManageLicenseHelper ManageLicenseHelper { get; set; }

        public void Finalization()
        {
            // The provider is released here, so Process must not be called after Finalization.
            validationProvider.Dispose();
        }

        public void Initialize()
        {
            canSetHubName = ManageLicenseHelper.CanSetHubName();
            
            // Set here so string will be picked up by the localization editor.
            setHubNameInstructions.Text = localization.GetFormatedString("SetQuickLinkHubNameUserControlInstructions", this.GetType());
            
            // An empty edit fails this rule, so Process stops before contacting the server.
            this.validationProvider.SetValidationRule(setHubNameEdit, StandardValidationRules.GetRule(StandardValidationType.RequiredField));
            setHubNameEdit.Properties.MaxLength = 50;

        }

        public bool Process()
        {
            if (!validationProvider.Validate())
                return false;
            // A false result leaves isHubNamed unchanged, so the page keeps reporting the hub as
            // unnamed.
            bool retValue = SetQuickLinkServerNameUxButton.SetQuickLinkServerName(setHubNameEdit.Text);
            if (!retValue)
                QpMessageBox.ShowError(this, localization.Get<string>("SetHubNameProcessFailed", this.GetType()));
            else
                isHubNamed = true;
            return retValue;
        }

        public bool ShouldBeShown()
        {
            // With no override the page is shown exactly while the hub has no name, which may
            // query the server on first use.
            if (ForcePageDisplay == null)
                return !IsHubNamed;
            else
                return (bool)ForcePageDisplay;
        }

        #endregion ILicenseWizardPageUserControl Members

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
