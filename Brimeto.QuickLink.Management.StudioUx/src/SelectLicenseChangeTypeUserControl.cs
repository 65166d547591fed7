/*
 * A license-change wizard page that offers only the kinds of seat or device change the chosen
 * product allows, and reports the picked kind as a SeatChangeType. Setting Product calls the
 * OnGetAvailableChanges delegate, filters the returned change items through six predicates, shows
 * a radio option only when some item matches it, and checks the first visible one. Initialize
 * loads the taken-seats dataset that the return-seat filter reads when Product is set.
 * ShouldBeShown and Process both count the visible options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.Licensing;
using DorsaVo.Common.Interface.Security;

namespace Brimeto.QuickLink.Management.StudioUx
{
	public partial class SelectLicenseChangeTypeUserControl : DevExpress.XtraEditors.XtraUserControl, ILicenseWizardPageUserControl
	{
		/// <summary>
		/// Any is the starting value, and it hides every option when assigned to Product.
		/// </summary>
		Product product = Product.Any;
		/// <summary>
		/// Null until Initialize runs.
		/// </summary>
		private DataSet takenSeatsDataset = null;

		public SelectLicenseChangeTypeUserControl()
		{
			InitializeComponent();
		}

		#region ILicenseWizardPageUserControl

		public bool? ForcePageDisplay { get; set; }

		public int HelpContextID
		{
			get { return 290; }
		}

		public bool IsDeviceRadioButtonSelected { get { return addDeviceRadioButton.Checked || returnDeviceRadioButton.Checked; } }

		public ManageLicenseHelper ManageLicenseHelper { get; set; }

		public GetAvailableChanges OnGetAvailableChanges { get; set; }

		public Product Product
		{
			get { return product; }

			set
			{
				product = value;

				// The product field is already updated before this check throws for a missing
				// delegate.
				GuardAgainst.ArgumentIsNull(OnGetAvailableChanges, "OnGetAvailableChanges");
				bool bSuccess;
				ProductAvailableChangesList productDelta = OnGetAvailableChanges(out bSuccess);
				// A failed lookup and Product.Any both hide all six options by passing an empty
				// list.
				if (bSuccess == false || (product == Product.Any))
				{
					InitializeAvailableChangeRadioEdits(new List<ChangeItemBase>());
				}
				else
				{
					InitializeAvailableChangeRadioEdits(productDelta.GetAvailableProductChanges(product));
				}
			}
		}

		public SeatChangeType SeatChangeType
		{
			get
			{
				// All radios share group 0, so at most one is checked. Both add options map to
				// AddSeats and both return options map to ReturnSeats. With nothing checked the
				// result is NoChange.
				if (specialtyRadioButton.Checked) return SeatChangeType.AddSpecialtySeats;
				if (addTrainingRadioButton.Checked) return SeatChangeType.AddTrainingSeats;
				if (addRadioButton.Checked || addDeviceRadioButton.Checked) return SeatChangeType.AddSeats;
				if ((returnRadioButton.Checked) || (returnDeviceRadioButton.Checked)) return SeatChangeType.ReturnSeats;

				return SeatChangeType.NoChange;
			}
		}

		/// <summary>
		/// Cleanup code after wizard is finished
		/// </summary>
		public void Finalization() { }

		/// <summary>
		/// Will perform any initialization required
		/// </summary>
		public void Initialize()
		{
			// ManageLicenseHelper must be assigned before this call.
			takenSeatsDataset = ManageLicenseHelper.InitializeTakenSeatsDataset();
		}

        /// <summary>
        /// This will perform any required actions after the page is validated.
        /// </summary>
        public bool Process()
        {
            // True only when at least one option is visible and one is checked.
            int trueRadios = VisibleCheckEditCount();
            if (trueRadios > 0)
                return SeatChangeType != SeatChangeType.NoChange;
            return false;
        }

		/// <summary>
		/// The page is worth showing only when it offers a real choice, which means two or more
		/// visible options.
		/// </summary>
		public bool ShouldBeShown() { return VisibleCheckEditCount() > 1; }
		#endregion // ILicenseWizardPageUserControl

		private void InitializeAvailableChangeRadioEdits(List<ChangeItemBase> changeItems)
		{
			// Items with an AvailableDelta of 0 never count. Any training item also matches this
			// predicate, so it shows both the plain add option and the training option.
			InitializeChangeRadioEdit(addSeatsLayoutItem, changeItems, item =>
					(item is LicenseChangeItem) &&
					((item.SeatChangeType == SeatChangeType.AddSeats) && (item.AllOrNothing == false) && (item.AvailableDelta != 0)));

			InitializeChangeRadioEdit(addTrainingSeatsLayoutItem, changeItems, item =>
					(item is LicenseChangeItem) &&
					(((item as LicenseChangeItem).SeatType == SeatType.Training) &&
					 ((item.SeatChangeType == SeatChangeType.AddSeats) && (item.AllOrNothing == false) && (item.AvailableDelta != 0))));

			// Seats still in use are subtracted first. For example, a delta of 5 with 5 in use
			// gives 0, so the option is hidden.
			InitializeChangeRadioEdit(returnSeatsLayoutItem, changeItems, item =>
					(item is LicenseChangeItem) &&
					((item.SeatChangeType == SeatChangeType.ReturnSeats) &&
					 ((item.AvailableDelta - ManageLicenseHelper.SeatsInUse(item, takenSeatsDataset)) != 0)));


			// AllOrNothing add items appear only under the specialty option.
			InitializeChangeRadioEdit(addSpecialtySeatsLayoutItem, changeItems, item =>
					(item is LicenseChangeItem) &&
					((item.SeatChangeType == SeatChangeType.AddSeats) && (item.AllOrNothing) && (item.AvailableDelta != 0)));


			InitializeChangeRadioEdit(addDeviceLayoutControlItem, changeItems, item =>
			   (item is DeviceChangeItem) &&
							 (item.SeatChangeType == SeatChangeType.AddSeats) && (item.AvailableDelta != 0));

			InitializeChangeRadioEdit(returnDeviceLayoutControlItem, changeItems, item =>
			   (item is DeviceChangeItem) &&
							 (item.SeatChangeType == SeatChangeType.ReturnSeats) && (item.AvailableDelta != 0));


			// Select the first available option	
			if (addSeatsLayoutItem.Visibility == LayoutVisibility.Always)
			{
				// The first visible option wins, in the order add, return, training, specialty.
				// Device options are never preselected, so with only device options visible
				// nothing is checked and Process returns false until the user picks one.
				addRadioButton.Checked = true;
				return;
			}

			if (returnSeatsLayoutItem.Visibility == LayoutVisibility.Always)
			{
				returnRadioButton.Checked = true;
				return;
			}

			if (addTrainingSeatsLayoutItem.Visibility == LayoutVisibility.Always)
			{
				addTrainingRadioButton.Checked = true;
				return;
			}

			if (addSpecialtySeatsLayoutItem.Visibility == LayoutVisibility.Always)
			{
				specialtyRadioButton.Checked = true;
			}
		}

		/// <summary>
		/// Unchecks a radio edit and shows it if the delegate indicates at least one change item for it, or hides
		/// it if none are indicated.
		/// </summary>
		private void InitializeChangeRadioEdit(LayoutControlItem layoutItem, List<ChangeItemBase> changeItems, Func<ChangeItemBase, bool> includeFunction)
		{
			(layoutItem.Control as DevExpress.XtraEditors.CheckEdit).Checked = false;
			// Only the existence of a match matters; the matched item itself is not kept.
			var memberChangeItem = changeItems.Where(item => includeFunction(item)).FirstOrDefault();


			if (memberChangeItem == null)
			{
				// Never removes the item from VisibleCheckEditCount.
				layoutItem.Visibility = LayoutVisibility.Never;
				return;
			}

			layoutItem.Visibility = LayoutVisibility.Always;
		}

		/// <summary>
		/// Returns the number of CheckEdit controls in 'radioButtonLayoutGroup' whose visibility is 'always'.
		/// </summary>
		private int VisibleCheckEditCount()
		{
			// The type comparison is exact, so a control derived from CheckEdit would not be
			// counted.
			var layoutItems = radioButtonLayoutGroup.Items.OfType<LayoutControlItem>().Where(c => c.Control.GetType() == typeof(DevExpress.XtraEditors.CheckEdit) && c.Visibility == LayoutVisibility.Always);
			return layoutItems.Count();

		}
	}
}
