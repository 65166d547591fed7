/*
 * Provides a license-wizard page that shows a DataSet in a grid, with the seats warning strip
 * placed to the right of the grid. Initialize must run before ShowDataSet, because the grid field
 * is only assigned there, from the creation factory. Process and ShouldBeShown both return true,
 * so this page's own checks never block or skip it.
 */
using System.Data;
using DevExpress.XtraLayout;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using Brimeto.QuickLink.ManagementStudio.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class SeatChangeReviewUserControl : DevExpress.XtraEditors.XtraUserControl, ILicenseWizardPageUserControl
    {
        public SeatChangeReviewUserControl()
        {
            InitializeComponent();
        }

        #region Implementation of ILicenseWizardPageUserControl

        public bool? ForcePageDisplay { get; set; }

        public int HelpContextID => 308;

        public ManageLicenseHelper ManageLicenseHelper { get; set; }

        #endregion

        public void Finalization()
        {
        }

        /// <summary>
        /// Hands the dataset to the grid, which exists only after Initialize.
        /// </summary>
        internal void ShowDataSet(DataSet dataSet)
        {
            seatChangeReviewGrid.Initialize(dataSet);
        }

        public void Initialize()
        {
            seatChangeReviewGrid = CreationFactory.Factory.Get<DorsaVo.Common.Ux.GenericGridUserControl>();
            LayoutControlItem seatChangeReviewGridLayoutItem = new LayoutControlItem
            {
                TextVisible = false,
                Control = seatChangeReviewGrid
            };
            // Adding the item to the root places the grid first in the group; the warning strip is
            // then positioned relative to it.
            seatChangeReviewLayoutRoot.AddItem(seatChangeReviewGridLayoutItem);

            AddWarningIndicator(seatChangeReviewGridLayoutItem);
        }

        public bool Process()
        {
            return true;
        }

        public bool ShouldBeShown()
        {
            return true;
        }

        /// <summary>
        /// The strip goes to the right of the grid item with no spacer, and it stays hidden until
        /// its state event turns it on.
        /// </summary>
        private void AddWarningIndicator(LayoutControlItem lastLayoutItem)
        {
            ReturningAllSeatsWarningUserControl deleteLicenseWarningControl =
                CreationFactory.Factory.Get<ReturningAllSeatsWarningUserControl>();

            deleteLicenseWarningControl.InsertIntoLayout(
                seatChangeReviewLayoutRoot,
                lastLayoutItem, 
                DevExpress.XtraLayout.Utils.InsertType.Right, 
                false);
        }
    }
}
