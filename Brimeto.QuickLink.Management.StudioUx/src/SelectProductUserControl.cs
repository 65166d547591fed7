/*
 * Implements a license-wizard page where the user picks one product. Initialize caches the
 * products that use QuickLink, and it must run, with ManageLicenseHelper set, before
 * ShouldBeShown; while that cache is null the list stays unfilled and the page reports it should
 * not be shown. ShouldBeShown decides whether the page applies and, if so, fills the list box.
 * SelectedProduct maps the list-box choice back to a Product, and Process accepts the page only
 * when one is chosen.
 */
using System;
using System.Collections.Generic;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.ManagementStudio.Core;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;

namespace Brimeto.QuickLink.Management.StudioUx
{
	public partial class SelectProductUserControl : XtraUserControl, ILicenseWizardPageUserControl
	{
        #region Singleton Members

        /// <summary>
        /// Wizard-wide state; only the "UniLicenseType" entry is read, in ShouldBeShown.
        /// </summary>
        private readonly IState state;

        #endregion

        #region Member Variables

        /// <summary>
        /// Passed to GetAvailableProducts; the constructor starts it empty.
        /// </summary>
        private string activationCode;
        private string lentSeatUserName;
        /// <summary>
        /// Stays null until Initialize runs, and FillSelectProductList returns false while it is
        /// null.
        /// </summary>
        private QuickLinkProductList productsThatUseQuickLink;

        #endregion

        #region Construction

		public SelectProductUserControl(IState state)
        {
            InitializeComponent();
            this.state = state;
            this.activationCode = string.Empty;
            this.lentSeatUserName = string.Empty;
        }

        #endregion

        #region ILicenseWizardPageUserControl Members

        public bool? ForcePageDisplay { get; set; }

        public int HelpContextID
        {
            get { return 302; }
        }

        public Product InitialProduct
        {
            get; set;
        }

        public ManageLicenseHelper ManageLicenseHelper { get; set; }

        public Product SelectedProduct
        {
            get
            {
                // With nothing selected this yields Product.None, which Process treats as "no
                // choice made".
                if (selectProductListBox.SelectedItem == null)
                    return Product.None;
                // Every item is a ProductItem added by FillSelectProductList, so the cast unwraps
                // it.
                return (selectProductListBox.SelectedItem as ProductItem).Product;
            }
        }

        public void Finalization()
        {}

        public void Initialize()
        {
            productsThatUseQuickLink = ManageLicenseHelper.GetProductListWhichUseQuickLink();
        }

        public bool Process()
        {
            return SelectedProduct != Product.None;
        }

        public bool ShouldBeShown()
        {
            // A non-null ForcePageDisplay overrides everything. Otherwise the page applies when
            // there is no initial product or the license type is Multi; for example, null,
            // Product.None and any type gives true.
            bool retValue = ForcePageDisplay != null ? (bool)ForcePageDisplay :  InitialProduct == Product.None || state.GetState<UniLicenseType>("UniLicenseType") == UniLicenseType.Multi;

            // A page that should apply still reports false when the fill leaves no items.
            if (retValue)
                return FillSelectProductList();
            return retValue;
        }

        #endregion ILicenseWizardPageUserControl Members

        #region Helper Methods

        private bool FillSelectProductList()
        {
            bool limitedUser;
            List<Product> products = ManageLicenseHelper.GetAvailableProducts(activationCode, out limitedUser);
            if (products == null || productsThatUseQuickLink == null)
                return false;

            selectProductListBox.Items.Clear();

            if (products != null)
            {
                // A product is listed only when it is both in the QuickLink list and one the user
                // may change licenses for, in the order GetAvailableProducts returns.
                foreach (Product product in products)
                    if (productsThatUseQuickLink.ContainsProduct(product))
                        if (ManageLicenseHelper.UserIsAuthorizedToMakeLicenseChanges(product))
                            selectProductListBox.Items.Add(new ProductItem(product));


                // Preselecting the first item lets Process pass without a user click.
                if (selectProductListBox.Items.Count > 0)
                    selectProductListBox.SelectedIndex = 0;
            }
            return selectProductListBox.ItemCount > 0;
        }

        #endregion Helper Methods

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
