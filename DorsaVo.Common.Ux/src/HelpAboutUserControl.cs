/*
 * Hosts an About panel whose layout comes from the designer; this code fills in the live values.
 * The constructor stores the product information, state and localization services, colors the
 * version label and sets the version tooltip. Initialize must then run before the control is
 * shown: it loads the branded background, writes the version text, fills the registration labels
 * from state and shows the agreements link only when agreements exist. The two link handlers open
 * a modal agreements dialog or the company web site.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public partial class HelpAboutUserControl : XtraUserControl, IUserControl
    {
        private readonly IProductInformation productInformation;
        private readonly IState state;
        private readonly ILocalization localization;

        public HelpAboutUserControl(IProductInformation productInformation, IState state, ILocalization localization)
        {
            InitializeComponent();

            this.productInformation = productInformation;
            this.state = state;
            this.localization = localization;

            fullVersionLabel.Appearance.ForeColor = ColorHelper.BrimetoCorporateBlue;

            // The tooltip is set once here, and Initialize does not refresh it.
            toolTip.SetToolTip(versionHintPanel, GetFullVersion());
        }

        private string GetFullVersion()
        {
            return string.Format("Version {0}", productInformation.ProductVersionFull);
        }

        #region IUserControl Members

        public void Finalization()
        {
        }

        public void Initialize()
        {
            bool isFullLogo;

            imagePanel.BackgroundImage = BrandingHelper.GetSplashAboutScreenImage(productInformation, out isFullLogo);

            fullVersionLabel.Text = GetFullVersion();

            // The group box is hidden only when both keys are missing. If just one is present, the
            // other label keeps its designer text with nothing after the colon.
            if (state.Contains("CustomerNumber") || state.Contains("CustomerName"))
            {
                if (state.Contains("CustomerNumber"))
                    accountNumberLabel.Text = string.Format("Account number: {0}", state.GetState<CustomerNumber>("CustomerNumber"));

                if (state.Contains("CustomerName"))
                    customerNameLabel.Text = string.Format("Customer name: {0}", state.GetState<string>("CustomerName"));
            }
            else
                registrationGroupBox.Visible = false;

            // With zero agreements the link stays hidden, so the click handler below can only open
            // a dialog that has entries.
            if (productInformation.ListOfLicenseAgreements.Count > 0)
                viewAgreementsLinkLabel.Visible = true;
            else
                viewAgreementsLinkLabel.Visible = false;
        }

        #endregion

        #region Control events

        private void viewAgreementsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The using block disposes the modal form once ShowDialog returns.
            using (var form = new LicenseAgreementUx())
            {
                form.InitializeAgreements(productInformation.ListOfLicenseAgreements);

                DialogResult result = form.ShowDialog(this);
            }
        }

        private void webSiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpResources.GoToCompanyWebSite();
        }

        #endregion
    }
}
