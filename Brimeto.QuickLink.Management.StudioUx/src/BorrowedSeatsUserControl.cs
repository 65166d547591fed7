namespace Brimeto.QuickLink.Management.StudioUx
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraLayout;
	using DevExpress.XtraLayout.Utils;

	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Services;
	using DorsaVo.Common.Ux;

	using Brimeto.QuickLink.Client;
	using Brimeto.QuickLink.Core;
	using Brimeto.QuickLink.ManagementStudio.Core;
	using Brimeto.QuickLink.Messages.Licensing;

	using SeatInformation = Brimeto.QuickLink.Core.SeatInformation;

	/// <summary>
	/// Provides the UI for borrowed seats.
	/// </summary>
	public partial class BorrowedSeatsUserControl : XtraUserControl
	{
		/// <summary>
		/// The client licensing Manager.
		/// </summary>
		private readonly ClientLicensingManager clientLicensingManager;

		/// <summary>
		/// Indicates the borrowed seats bottom empty space.
		/// </summary>
		private EmptySpaceItem borrowedSeatsBottomEmptySpace;

		/// <summary>
		/// Defines how the client communicates with the server.
		/// </summary>
		private readonly IQuickLinkClientCommunicationsManager clientCommunications;

		/// <summary>
		/// Provides ability to mark strings for translation
		/// </summary>
		private readonly ILocalization localization;

		/// <summary>
		/// The dataset that holds information on what seats are taken 
		/// </summary>
		private DataSet takenSeatsDataset;

		/// <summary>
		/// Sends messages, Modal or Notification based.
		/// </summary>
		private INotification notification;

		/// <summary>
		/// Initializes a new instance of the <see cref="BorrowedSeatsUserControl" /> class
		/// </summary>
		/// <param name="notification">Sends messages, Modal or Notification based</param>
		public BorrowedSeatsUserControl(INotification notification)
		{
			this.InitializeComponent();

			this.notification = notification;

			this.clientCommunications = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
			this.clientLicensingManager = CreationFactory.Factory.Get<ClientLicensingManager>();
			this.localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

			// This has to exist before any seats load, because every seat item is positioned
			// relative to it.
			this.CreateBorrowedSeatsBottomEmptySpace();

			this.ManageLicenseHelper = CreationFactory.Factory.Get<ManageLicenseHelper>();
			this.takenSeatsDataset = this.ManageLicenseHelper.InitializeTakenSeatsDataset();
		}

		/// <summary>
		/// Callback To Get New License.
		/// </summary>
		/// <returns>Returns Universal License</returns>
		public delegate UniLicense GetNewLicenseCallback();

		/// <summary>
		/// Gets or sets Callback to Get New License.
		/// </summary>
		public GetNewLicenseCallback GetNewLicense { get; set; }

		/// <summary>
		/// Gets or sets the license product.
		/// </summary>
		public Product LicensedProduct { get; set; }

		/// <summary>
		/// Gets or sets the Universal License for the currently connection server.
		/// </summary>
		public UniLicense uniLicense { get; set; }

		/// <summary>
		/// Holds information on which seats are taken by lent/borrowed seats
		/// </summary>
		private ManageLicenseHelper ManageLicenseHelper { get; set; }

		/// <summary>
		/// Releases resources.
		/// </summary>
		public new void Dispose()
		{
			// This hides Dispose rather than overriding it, so the dataset is released only when
			// Dispose is called through a BorrowedSeatsUserControl reference.
			base.Dispose();

			if (this.takenSeatsDataset != null)
			{
				this.takenSeatsDataset.Dispose();
				this.takenSeatsDataset = null;
			}
		}

		/// <summary>
		/// Loads the borrowed seat controls
		/// </summary>
		public void LoadBorrowedSeats()
		{
			// Both layouts are held in update mode so adding many items triggers a single
			// recalculation. The finally blocks end the update even if loading throws, which keeps
			// the layouts from staying frozen.
			this.BaseLayoutControl.BeginUpdate();

			try
			{
				this.BorrowedSeatsLayoutControl.BeginUpdate();

				try
				{
					// uniLicense and LicensedProduct must be set before this is called. The query
					// is deferred, so it is evaluated once by Count and again by the loop.
					var licensedGrids = this.uniLicense.Seats.Where(seat => seat.Product == this.LicensedProduct);

					if (licensedGrids.Count() > 0)
					{
						this.LoadBorrowedSeatsUserControls(licensedGrids);
					}
				}
				finally
				{
					this.BorrowedSeatsLayoutControl.EndUpdate();

					this.BorrowedSeatsLayoutControl.Refresh();
				}
			}
			finally
			{
				this.BaseLayoutControl.EndUpdate();

				this.BaseLayoutControl.Refresh();
			}
		}

		/// <summary>
		/// Creates the borrowed seat bottom empty space.
		/// </summary>
		private void CreateBorrowedSeatsBottomEmptySpace()
		{
			// The guard ensures only one empty space is ever created, even if this method is
			// called again.
			if (this.borrowedSeatsBottomEmptySpace == null)
			{
				this.borrowedSeatsBottomEmptySpace = new EmptySpaceItem(this.Root);
				this.borrowedSeatsBottomEmptySpace.AllowHotTrack = false;
				this.borrowedSeatsBottomEmptySpace.Name = "CreateBorrowedSeatsBottomEmptySpace";
			}
		}

		/// <summary>
		/// Loads the borrowed seat controls.
		/// </summary>
		/// <param name="seats">Seat Information collection</param>
		private void LoadBorrowedSeatsUserControls(IEnumerable<SeatInformation> seats)
		{
			foreach (var s in seats)
			{
				var licenseChangeItem = new LicenseChangeItem
				{
					AccessType = s.AccessType,
					Product = s.Product
				};

				var seatsInUse = ManageLicenseHelper.SeatsInUse(licenseChangeItem, this.takenSeatsDataset);

				if (s.Product == this.LicensedProduct)
				{
					BorrowedSeatUserControl borrowedSeatUserControl = CreationFactory.Factory.Get<BorrowedSeatUserControl>();

					// The flag is true only when the dataset records no seats in use for this
					// seat's product and access type.
					borrowedSeatUserControl.Initialize(s, seatsInUse == 0);
					borrowedSeatUserControl.ActionButtonCaption = this.localization.Get<string>(SR.UX.ReturnBorrowedSeat, this.GetType());
					borrowedSeatUserControl.ActionButtonClick = this.ReturnBorrowedSeat;

					var controlItem = new LayoutControlItem();
					controlItem.TextVisible = false;
					controlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
					
					controlItem.ControlMaxSize = borrowedSeatUserControl.MaximumSize;
					controlItem.ControlMinSize = borrowedSeatUserControl.MinimumSize;
					// Custom constraints make the layout item respect the seat control's own
					// minimum and maximum sizes.
					controlItem.SizeConstraintsType = SizeConstraintsType.Custom;

					controlItem.Control = borrowedSeatUserControl;
					this.BorrowedSeatsLayoutControl.Root.Add(controlItem);
					// Each new item is inserted directly above the bottom empty space, so seats
					// stack in load order and the empty space stays last, taking up the leftover
					// height.
					controlItem.Move(this.borrowedSeatsBottomEmptySpace, InsertType.Top);
				}
			}
		}

		/// <summary>
		/// Generates a confirmation message based on the product and calls on the seats changed method to update the control's display
		/// </summary>
		/// <param name="lentTrackID">The Lent Track ID</param>
		/// <param name="borrowedSeatInformation">Information about the borrowed seat</param>
		private void ReturnBorrowedSeat(int lentTrackID, string borrowedSeatInformation)
		{
			string confirmMessage = string.Format(this.localization.Get<string>(SR.UX.ReturnBorrowedSeatAskQuestion, this.GetType()), borrowedSeatInformation);
			DialogResult result = QpMessageBox.AskQuestionYesNo(this, confirmMessage);
			// Any answer other than Yes, including closing the dialog, sends nothing to the
			// server.
			if (result != DialogResult.Yes)
			{
				return;
			}

			this.SendReturnBorrowedSeatMessage(lentTrackID);
		}
		
		/// <summary>
		/// Send the return Borrowed Seat message to the server
		/// </summary>
		/// <param name="lentTrackID">The Lent Track ID</param>
		private void SendReturnBorrowedSeatMessage(int lentTrackID)
		{
			ReturnLentSeatStatus returnLentSeatStatus = this.clientLicensingManager.ReturnLentOrBorrowedSeat(lentTrackID, this.LicensedProduct);

			// Other statuses show no message, but the seat-changed event below still fires.
			switch (returnLentSeatStatus)
			{
				case ReturnLentSeatStatus.Success:
					this.notification.ShowModal(
						new ShowMessageEventArgs(
							this.localization.Get<string>(SR.UX.BorrowedSeatWasReturned, this.GetType()), MessageType.Information));
					break;
				case ReturnLentSeatStatus.SeatAlreadyReplaced:
					this.notification.ShowModal(
						new ShowMessageEventArgs(
							this.localization.Get<string>(SR.UX.ReturnBorrowedSeatSeatAlreadyReplaced, this.GetType()), MessageType.Failure));
					break;
			}
			
			// The event fires whatever the result. LastBorrowedSeatRemoved is sent only when no
			// borrowed seats remain, so listeners can tell that case apart.
			if (this.clientLicensingManager.GetBorrowedSeatCount() == 0)
			{
				EventBroker.Fire(this, ManageLicenseUserControl.SeatChangedEventName, new EventBrokerArgs(LicenseSeatChangedSources.LastBorrowedSeatRemoved));
			}
			else
			{
				EventBroker.Fire(this, ManageLicenseUserControl.SeatChangedEventName, new EventBrokerArgs(LicenseSeatChangedSources.ManageLicence));
			}
		}
	}
}
