/*
 * Hosts a lending user control in a fixed-size modal dialog and exposes the control's values as
 * form properties. The constructor builds and docks the control and wires its action button to
 * close the dialog with OK. Load then initializes the control with ClientLicensingManager, so
 * callers must set that property before showing the form. After OK, callers read the values back
 * through the properties, which all read the control directly, and the class's Dispose disposes
 * the control too.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Interface.Security;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Ux;
    using System;
    using System.Windows.Forms;
    using Brimeto.QuickLink.Management.StudioUx.Properties;
    using Brimeto.QuickLink.ManagementStudio.Core;

    public partial class LendSeatForm : QpXtraForm
    {
        private readonly LendSeatUserControl borrowSeatUserControl;
        private readonly ILocalization localization;

        public LendSeatForm()
        {
            // Runs first so the form's size, style and Load handler are in place before the
            // control is attached.
            this.InitializeComponent();
            this.localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            this.borrowSeatUserControl = CreationFactory.Factory.Get<LendSeatUserControl>();
            this.borrowSeatUserControl.Parent = this;
            this.borrowSeatUserControl.Dock = DockStyle.Fill;
            this.borrowSeatUserControl.ActionButtonClick = new LendSeatUserControl.ActionButtonClickEvent(this.BorrowSeatUserControlActionButtonEvent);
            this.borrowSeatUserControl.ActionButtonCaption = this.localization.Get<string>("Common.Borrow", base.GetType());
            // Pressing Enter in the dialog triggers the same action button.
            base.AcceptButton = this.borrowSeatUserControl.ActionButton;
        }

        private void BorrowSeatUserControlActionButtonEvent(int lentTrackID, string userName, AccessType accessType, DateTime expirationDate)
        {
            // Setting DialogResult on a modally shown form closes it with OK; the arguments are
            // ignored because the same values stay readable through the properties.
            base.DialogResult = DialogResult.OK;
        }

        private void LendSeatForm_Load(object sender, EventArgs e)
        {
            // Done here rather than in the constructor so a ClientLicensingManager assigned after
            // construction is the one used; if none was set, null is passed.
            this.borrowSeatUserControl.Initialize(false, this.ClientLicensingManager);
        }

        public string ActionButtonCaption
        {
            get
            {
                return this.borrowSeatUserControl.ActionButtonCaption;
            }
            // Setting this replaces the localized caption applied in the constructor.
            set
            {
                this.borrowSeatUserControl.ActionButtonCaption = value;
            }
        }

        public ClientLicensingManager ClientLicensingManager { get; set; }

        public DateTime ExpirationDate
        {
            get
            {
                return this.borrowSeatUserControl.ExpirationDate;
            }
            set
            {
                this.borrowSeatUserControl.ExpirationDate = value;
            }
        }

        public AccessType LicenseAccessType
        {
            get
            {
                return this.borrowSeatUserControl.LicenseAccessType;
            }
            set
            {
                this.borrowSeatUserControl.LicenseAccessType = value;
            }
        }

        public Product Product
        {
            get
            {
                return this.borrowSeatUserControl.Product;
            }
            set
            {
                this.borrowSeatUserControl.Product = value;
            }
        }

        public string UserName
        {
            get
            {
                return this.borrowSeatUserControl.UserName;
            }
            set
            {
                this.borrowSeatUserControl.UserName = value;
            }
        }
    }
}
