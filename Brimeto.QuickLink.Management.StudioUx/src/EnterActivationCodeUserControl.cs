/*
 * Runs a license wizard page that collects an activation code and, when the borrowed-seat box is
 * ticked, a user name. The host must set ManageLicenseHelper and the three callbacks before
 * calling Initialize, because Initialize and Process read them. Process then takes one of two
 * paths: it requests a borrowed seat through ClientLicensingManager and closes the wizard if that
 * works, or it hands off to OnGetAvailableChanges. Ticking the checkbox toggles the user-name row,
 * that row's required-field rule, the instruction text, and the host's Next/Finish label together.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.ManagementStudio.Core;
using DorsaVo.Common.Services;
using Brimeto.QuickLink.Messages.Licensing;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Ux;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class EnterActivationCodeUserControl : DevExpress.XtraEditors.XtraUserControl, ILicenseWizardPageUserControl
    {
        private readonly IState state;
        private readonly string activationCode;
        private readonly ICurrentUser currentUser;
        private readonly ILocalization localization;
        /// <summary>
        /// In Manual mode the rules attached below are not checked as the user types; they are
        /// checked only when validation is asked for explicitly.
        /// </summary>
        private readonly QpDXValidationProvider validationProvider;

        public EnterActivationCodeUserControl(IState state, ILocalization localization, ICurrentUser currentUser)
        {
            InitializeComponent();

            this.state = state;
            this.currentUser = currentUser;
            this.localization = localization;
            activationCode = string.Empty;
            // The user-name row starts hidden, and ToggleBorrowedSeatGroupVisibility takes this
            // Never state to mean hidden, so the first toggle shows the row.
            userNameControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            validationProvider = new QpDXValidationProvider
            {
                ValidationMode = ValidationMode.Manual
            };
        }

        /// <summary>
        /// Returns the live editor text as typed, with no trimming.
        /// </summary>
        public string ActivationCode
        {
            get
            {
                return activationCodeText.Text;
            }
        }

        public bool? ForcePageDisplay
        {
            get;
            set;
        }

        public int HelpContextID
        {
            get { return 301; }
        }

        public Brimeto.QuickLink.ManagementStudio.Core.ManageLicenseHelper ManageLicenseHelper
        {
            get;
            set;
        }

        public Action OnCloseWizard
        {
            get;
            set;
        }

        public GetAvailableChanges OnGetAvailableChanges
        {
            get;
            set;
        }

        public Action<bool> OnSetNextButtonToFinish
        {
            get;
            set;
        }

        public string Username
        {
            get
            {
                return userNameTextEdit.Text;
            }
        }

        public void Finalization()
        {
            //Nothing to do here
        }

        public void Initialize()
        {
            EventBroker.Log("Opened Enter Activation Code Page", LoggerLevel.Verbose);
            activationCodeInstructions.Text = localization.GetFormatedString("EnterActivationCodeUserControl.ActivationCodeInstructions", GetType());

            // In the BorrowedSeats state the box is forced on and locked. The toggle reports true
            // to the host, then the next line reports false, so the host ends up with false.
            if(ManageLicenseHelper.LicenseState == LicenseState.BorrowedSeats)
            {
                userNameCheckEdit.Checked = true;
                userNameCheckEdit.Enabled = false;
                ToggleBorrowedSeatGroupVisibility();
                OnSetNextButtonToFinish.Invoke(false);
            }

            validationProvider.SetValidationRule(activationCodeText, StandardValidationRules.GetRule(StandardValidationType.RequiredFieldValidation));

            // Caps the activation code at 128 characters.
            activationCodeText.Properties.MaxLength = 128; // restricts user from entering any more text
        }

        public bool Process()
        {
            // Without both callbacks the page reports failure instead of throwing.
            if(OnGetAvailableChanges == null || OnCloseWizard == null)
            {
                return false;
            }

            bool success = false;

            if (userNameCheckEdit.Checked)
            {
                EventBroker.Log(string.Format("Attempting Border Seat Licence with {0}", Username), LoggerLevel.Verbose);
                //We are just trying to add a borrowed seat and close the dialog
                ClientLicensingManager m = CreationFactory.Factory.Get<ClientLicensingManager>();
                // If this returns false, the wizard stays open and Process returns false.
                success = m.GetLicenseForBorrowedSeats(Username, ActivationCode);

                if (success)
                {
                    OnCloseWizard();
                }
            }
            else
            {
                // The returned list is not used; only the out flag decides the result.
                ProductAvailableChangesList availableChanges = OnGetAvailableChanges(out success);
            }            

            return success;
        }
    
        /// <summary>
        /// A set ForcePageDisplay always wins. Otherwise the page shows only for the
        /// AlreadyAccepted or BorrowedSeats license states.
        /// </summary>
        public bool ShouldBeShown()
        {
            if(!ForcePageDisplay.HasValue)
            {
                return ManageLicenseHelper.LicenseState == LicenseState.AlreadyAccepted || ManageLicenseHelper.LicenseState == LicenseState.BorrowedSeats;
            }
            return ForcePageDisplay.Value;
        }

        private void activationCodeText_EditValueChanged(object sender, EventArgs e)
        {
            // Any edit to the code clears a stored invalid-credentials error, so an earlier
            // rejection does not linger.
            state.RemoveState("InvalidCredentialsError");
        }

        private void ToggleBorrowedSeatGroupVisibility()
        {
            // The toggle decides from the row's visibility, not from the checkbox's Checked value.
            // The two stay in step only while each click toggles exactly once.
            if(userNameControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Never)
            {
                //show borrow seat group
                EventBroker.Log("Checking Boorow seat", LoggerLevel.Verbose);
                userNameControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                validationProvider.SetValidationRule(userNameTextEdit, StandardValidationRules.GetRule(StandardValidationType.RequiredFieldValidation));
                activationCodeInstructions.Text = localization.GetFormatedString("EnterActivationCodeUserControl.BorrowedSeatActivationCodeInstructions", GetType());
                OnSetNextButtonToFinish.Invoke(true);
            }
            else
            {
                //hide border seat group
                EventBroker.Log("UnChecking Boorow seat", LoggerLevel.Verbose);
                userNameControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                // Clearing the shown error, then the rule, then the text means a hidden field
                // cannot block validation, and Username cannot return a stale name.
                validationProvider.RemoveControlError(userNameTextEdit);
                validationProvider.SetValidationRule(userNameTextEdit, null);
                userNameTextEdit.Text = string.Empty;
                activationCodeInstructions.Text = localization.GetFormatedString("EnterActivationCodeUserControl.ActivationCodeInstructions", GetType());
                OnSetNextButtonToFinish.Invoke(false);
            }
        }

        /// <summary>
        /// The designer wires this to Click, not to CheckedChanged, so setting Checked in code does
        /// not run it.
        /// </summary>
        private void userNameCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            ToggleBorrowedSeatGroupVisibility();
        }
    }
}
