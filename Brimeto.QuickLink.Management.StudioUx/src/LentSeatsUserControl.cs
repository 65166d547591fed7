using System;
using System.Collections.Generic;
using System.Linq;

using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class LentSeatsUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        IQuickLinkClientCommunicationsManager clientCommunications = null;
        private DevExpress.XtraLayout.EmptySpaceItem lentSeatsBottomEmptySpace;

        /// <summary>
        /// Sets the Client Licensing Manager to use in communicating with the Licensing Server.
        /// </summary>
        public ManagementStudio.Core.ClientLicensingManager ClientLicensingManager { get; set; }

        /// <summary>
        /// The Product for which this control will display Lent Seats.
        /// </summary>
        public DorsaVo.Common.Interface.Product LicensedProduct { get; set; }

        DorsaVo.Common.Interface.ILocalization localization = null;

        public LentSeatsUserControl()
        {
            InitializeComponent();

            // Both services are resolved once, when the control is built. ClientLicensingManager
            // and LicensedProduct are not set here and must be assigned before LoadLentSeats or
            // any button click, because both are used without null checks.
            clientCommunications = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
            localization = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<DorsaVo.Common.Interface.ILocalization>();
            // Must follow InitializeComponent, since the spacer is parented to Root, which the
            // designer creates.
            CreateLentSeatsBottomEmptySpace();
        }

        /// <summary>
        /// Loads the Lent Seats to be shown on the form using the ClientLicensingManager.
        /// </summary>
        public void LoadLentSeats()
        {
            // The lend button is re-evaluated on every load, so it is disabled once the license
            // has no seats left to lend.
            AddNewLentSeatButton.Enabled = ClientLicensingManager.LicenseHasAvailableSeatsToLoan(this.LicensedProduct);

            // Updates are nested, outer then inner, and closed in reverse order in finally blocks,
            // so layout resumes even if GetLentSeats throws.
            BaseLayoutControl.BeginUpdate();
            try
            {
                LentSeatsLayoutControl.BeginUpdate();
                try
                {
                    IEnumerable<LentSeat> lentSeats = this.ClientLicensingManager.GetLentSeats(this.LicensedProduct);

                    // An empty result shows the "no lent seats" label instead of the list.
                    if (lentSeats.Count() > 0)
                    {
                        NoLentSeatsLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        LoadLentSeatsUserControls(lentSeats);
                    }
                    else
                    {
                        NoLentSeatsLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                }
                finally
                {
                    LentSeatsLayoutControl.EndUpdate();
                    LentSeatsLayoutControl.Refresh();
                }
            }
            finally
            {
                BaseLayoutControl.EndUpdate();
                BaseLayoutControl.Refresh();
            }
        }

        private void AddNewLentSeatButton_Click(object sender, EventArgs e)
        {
            using (LendSeatForm lendSeatForm = new LendSeatForm())
            {
                lendSeatForm.Product = this.LicensedProduct;
                lendSeatForm.ClientLicensingManager = this.ClientLicensingManager;

                // Only OK sends a lend request. The form's values are read before the using block
                // disposes it.
                if (lendSeatForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    SendCanLendSeatMessage(lendSeatForm.UserName,
                        lendSeatForm.LicenseAccessType, lendSeatForm.ExpirationDate);
                }
            }
        }

        /// <summary>
        /// Creates a blank space at the bottom of the Lent Seats list for control alignment.
        /// </summary>
        private void CreateLentSeatsBottomEmptySpace()
        {
            // The guard keeps a single spacer even if this method is called again.
            if (lentSeatsBottomEmptySpace == null)
            {
                lentSeatsBottomEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem(Root);
                lentSeatsBottomEmptySpace.AllowHotTrack = false;
                lentSeatsBottomEmptySpace.CustomizationFormText = "LentSeatsBottomEmptySpace";
                lentSeatsBottomEmptySpace.Name = "LentSeatsBottomEmptySpace";
                lentSeatsBottomEmptySpace.Text = "LentSeatsBottomEmptySpace";
            }
        }

        /// <summary>
        /// If any of the Loaned Seats are in the product passed into this class then show them.
        /// </summary>
        private void LoadLentSeatsUserControls(IEnumerable<LentSeat> LentSeats)
        {
            // Seats whose Product differs from LicensedProduct are skipped, so the list shows only
            // this product's seats.
            foreach (LentSeat lentSeat in LentSeats)
            {
                //skip this item if the product doesn't match
                if (lentSeat.Product == this.LicensedProduct)
                {
                    //create the user control to be added to the lent seats layout
                    LendSeatUserControl lendSeatUserControl =
                        DorsaVo.Common.Services.CreationFactory.Factory.Get<LendSeatUserControl>();

                    lendSeatUserControl.Initialize(true,
                        this.ClientLicensingManager);
                    lendSeatUserControl.UserName = lentSeat.Username;
                    lendSeatUserControl.ExpirationDate = lentSeat.ExpiresUTC;
                    lendSeatUserControl.LicenseAccessType = lentSeat.AccessType;
                    // The track ID comes back through the action button event and identifies the
                    // seat to return.
                    lendSeatUserControl.LentTrackID = lentSeat.LentTrackID;
                    //set the action button caption
                    lendSeatUserControl.ActionButtonCaption = localization.Get<string>(Resources.Common.ReturnLentSeatButtonCaption,
                        this.GetType());
                    //register for the lend user control click event
                    lendSeatUserControl.ActionButtonClick =
                        new LendSeatUserControl.ActionButtonClickEvent(ReturnLentSeat);

                    // Custom size constraints hold each row between the user control's minimum and
                    // maximum sizes.
                    DevExpress.XtraLayout.LayoutControlItem lendSeatLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
                    lendSeatLayoutControlItem.TextVisible = false;
                    lendSeatLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
                    lendSeatLayoutControlItem.ControlMaxSize = lendSeatUserControl.MaximumSize;
                    lendSeatLayoutControlItem.ControlMinSize = lendSeatUserControl.MinimumSize;
                    lendSeatLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                    lendSeatLayoutControlItem.Control = lendSeatUserControl;
                    LentSeatsLayoutControl.Root.Add(lendSeatLayoutControlItem);
                    // Each row is inserted above the bottom spacer, so the spacer always stays
                    // last and rows keep their load order.
                    lendSeatLayoutControlItem.Move(lentSeatsBottomEmptySpace, DevExpress.XtraLayout.Utils.InsertType.Top);
                }
            }
        }

        /// <summary>
        /// A method to allow the user to return the lent seat after a confirmation message.
        /// </summary>
        private void ReturnLentSeat(int lentTrackID, string userName,
            DorsaVo.Common.Interface.Security.AccessType accessType,
            DateTime expirationDate)
        {
            // The confirmation text takes the user name as its first format argument. Only Yes
            // sends the return request.
            if (DorsaVo.Common.Ux.QpMessageBox.AskQuestionYesNo(this,
                String.Format(localization.Get<string>(Resources.Common.ReturnLentSeatConfirm, this.GetType()),
                    userName)) == System.Windows.Forms.DialogResult.Yes)
            {
                //send the message to the server to return
                SendReturnLentSeatMessage(lentTrackID, userName);
            }
        }

        /// <summary>
        /// Asks the licensing server to lend a seat to the user and, if it succeeds,
        /// shows the password to the user.
        /// </summary>
        private void SendCanLendSeatMessage(string userName,
            DorsaVo.Common.Interface.Security.AccessType accessType,
            DateTime expirationDate)
        {
            Messages.Licensing.ResponseGetLendCheckOutSeat response = ClientLicensingManager.CanLendSeat(userName,
                LicensedProduct, accessType, expirationDate);


            // A null response means no seat was lent, so no password is shown and no event is
            // fired.
            if (response != null)
            {
                //show the password form and wait for a response;
                ShowPasswordToUser(userName, response.Password);

                //fire an event with lentLicensedProducts true
                DorsaVo.Common.Interface.EventBroker.Fire(this,
                    Client.WorkItem.Common.AdvanceLicensingTasksAction,
                    new DorsaVo.Common.Interface.EventBrokerArgs(WorkItem.Common.LentLicensedProductsArguments));
            }
        }

        /// <summary>
        /// Asks the licensing server to return the lent seat and informs the user of the result.
        /// </summary>
        private void SendReturnLentSeatMessage(int lentTrackID, string userName)
        {
            // The track ID and product together select the seat to return.
            ManagementStudio.Core.ReturnLentSeatStatus returnSeatStatus = ClientLicensingManager.ReturnLentOrBorrowedSeat(lentTrackID,
                this.LicensedProduct);
            // On success the license is resynced before the message and the event, so listeners
            // see the updated seat counts.
            if (returnSeatStatus == ManagementStudio.Core.ReturnLentSeatStatus.Success)
            {
                //resync so they update
                Boolean resync = ClientLicensingManager.ResyncLicense();

                DorsaVo.Common.Ux.QpMessageBox.ShowInformation(this,
                    String.Format(localization.Get<string>(Resources.Common.LentSeatReturnMessage, this.GetType()),
                        userName));

                //fire an event with lentLicensedProducts true
                DorsaVo.Common.Interface.EventBroker.Fire(this,
                    Client.WorkItem.Common.AdvanceLicensingTasksAction,
                    new DorsaVo.Common.Interface.EventBrokerArgs(WorkItem.Common.LentLicensedProductsArguments));
            }
            else if (returnSeatStatus != ManagementStudio.Core.ReturnLentSeatStatus.Failure)
            {
                // Any status other than Success or Failure shows the lent-hours message. Failure
                // shows nothing here.
                DorsaVo.Common.Ux.QpMessageBox.ShowError(this, 
                    localization.Get<string>(Resources.Common.LentSeatReturnLentHoursMessage, this.GetType()));
            }
        }

        /// <summary>
        /// Shows the password to the user.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        private void ShowPasswordToUser(string userName, string password)
        {
            // The dialog only displays the password. Its result is not used, and the form is
            // disposed when it closes.
            using (ShowPasswordForm showPasswordForm = new ShowPasswordForm())
            {
                showPasswordForm.UserName = userName;
                showPasswordForm.Password = password;
                System.Windows.Forms.DialogResult dialogResult =
                    showPasswordForm.ShowDialog(this);
            }
        }
    }
}
