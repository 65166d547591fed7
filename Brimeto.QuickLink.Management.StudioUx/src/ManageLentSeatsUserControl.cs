/*
 * Shows one tab for each product whose seats can be lent out. Each tab holds a
 * LentSeatsUserControl for that product. The constructor resolves the services and then calls
 * LoadLentSeats. That method clears all pages, including the designer's placeholder page. It then
 * adds a tab through AddProductTab for each product that passes the license and role checks. The
 * one ClientLicensingManager instance is handed to every child control, so the children and this
 * control share it.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Brimeto.QuickLink.Core;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Interface;
    using Brimeto.QuickLink.Client;
    using Brimeto.QuickLink.Core.Ux;
    using Brimeto.QuickLink.ManagementStudio.Core;
    using DorsaVo.Common.Tools;

    /// <summary>
    /// User control management of lent seats
    /// </summary>
    [StudioUxFeature(
        "LicenseManageLendSeats",
        "LicenseManageLendSeatsText",
        "Image.Common.HandOver",
        "RibbonPageLicensing",
        "RibbonPageGroupLentSeats",
        320,
        OverlayPosition = OverlayPosition.UpperRight,
        ImageOverlayName = "Overlay.Common.License")]
    public class ManageLentSeatsUserControl : StudioUxUserControlBase
    {
        #region Declarations

        private readonly IQuickLinkClientCommunicationsManager clientCommunications;
        /// <summary>
        /// Resolved once in the constructor and passed to every product tab's child control.
        /// </summary>
        private readonly ClientLicensingManager clientLicensingManager;
        private readonly IState state;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public ManageLentSeatsUserControl()
        {
            InitializeComponent();

            state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            clientCommunications = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
            clientLicensingManager = CreationFactory.Factory.GetInterfacedInstance<ClientLicensingManager>();
            // This runs after InitializeComponent, because it clears and fills
            // LentSeatsTabControl, which the designer code creates.
            LoadLentSeats();
        }

        #endregion

        #region LicenseManagementStudio Related

        /// <summary>
        /// Add tab for specific product
        /// </summary>
        /// <param name="product"></param>
        private void AddProductTab(Product product)
        {
            // Released in the finally block, so the instance goes back to the factory even if
            // creating the page or loading the child throws.
            var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            try
            {
                // We have a tab for each product that is licensed for "lendable" users
                var page = LentSeatsTabControl.TabPages.Add(localization.ResolveNamedFormatParameters(localization.Get<string>("LendSeatsProductTab", GetType()), product));
                // The tab text is the localized "LendSeatsProductTab" string with the product's
                // values filled in as named format parameters.
                var control = new LentSeatsUserControl
                {
                    Parent = page,
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    LicensedProduct = product,
                    ClientLicensingManager = clientLicensingManager
                };

                // Called only after LicensedProduct and ClientLicensingManager are set in the
                // initializer, so the child loads using this product and the shared manager.
                control.LoadLentSeats();
            }
            finally
            {
                CreationFactory.Factory.Release(localization);
            }
        }
        
        /// <summary>
        /// Remove all product tabs
        /// </summary>
        private void ClearLentSeatsTabs()
        {
            // The loop counts down from the last index, so removing a page never shifts the pages
            // still to be visited.
            for (int i = this.LentSeatsTabControl.TabPages.Count - 1; i >= 0; i--)
            {
                var page = this.LentSeatsTabControl.TabPages[i];
                this.LentSeatsTabControl.TabPages.Remove(page);
                foreach (System.Windows.Forms.Control control in page.Controls)
                {
                    // Only LentSeatsUserControl children are disposed explicitly here; disposing
                    // the page takes care of whatever else it contains.
                    if (!(control is LentSeatsUserControl))
                    {
                        continue;
                    }

                    control.Dispose();
                }

                page.Dispose();
                page = null;
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void LoadLentSeats()
        {
            // EndUpdate sits in the finally block, so the tab control resumes drawing even if a
            // service call throws partway through the rebuild.
            LentSeatsTabControl.BeginUpdate();
            try
            {
                ClearLentSeatsTabs();
                // When the current license itself has borrowed seats, the tabs stay cleared and no
                // product is offered for lending.
                if (!clientLicensingManager.LicenseHasBorrowedSeats())
                {
                    var currentUser = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
                    var productList = clientCommunications.GetProductListWhichUseQuickLink();
                    var selectedLicense = clientCommunications.GetProductsLicensedInQuickLink();
                    if (productList != null)
                    {
                        foreach (var item in productList.ProductWhichSupportsBorrowedLicenses)
                        {
                            // A product gets a tab only if it appears in both lists. For example,
                            // if A, B and C support borrowing but only A and C are licensed, B is
                            // skipped here.
                            if (!selectedLicense.Contains(item))
                            {
                                continue;
                            }

                            // The user passes if they hold SuperAdministrator for all products, or
                            // SuperAdministrator or LicenseAdminOutgoing for this product.
                            // Continuing the example, a user who is LicenseAdminOutgoing for C
                            // alone gets a single tab, for C.
                            if (
                                !(currentUser.IsInRole(Product.All, "SuperAdministrator")
                                || currentUser.IsInRole(item, "SuperAdministrator")
                                || currentUser.IsInRole(item, "LicenseAdminOutgoing")))
                            {
                                continue;
                            }

                            AddProductTab(item);
                        }
                    }
                }
            }
            finally
            {
                LentSeatsTabControl.EndUpdate();
            }
        }

        #endregion

        #region Windows Generated Items

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds non-visual designer components; it is disposed only
            // on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.baseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.LentSeatsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.baseLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.buttonEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.LentSeatsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).BeginInit();
            this.baseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsTabControl)).BeginInit();
            this.LentSeatsTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // baseLayoutControl
            // 
            this.baseLayoutControl.AllowCustomizationMenu = false;
            this.baseLayoutControl.Controls.Add(this.LentSeatsTabControl);
            this.baseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.baseLayoutControl.Name = "baseLayoutControl";
            this.baseLayoutControl.Root = this.baseLayoutControlGroup;
            this.baseLayoutControl.Size = new System.Drawing.Size(720, 417);
            this.baseLayoutControl.TabIndex = 0;
            this.baseLayoutControl.Text = "baseLayoutControl";
            // 
            // LentSeatsTabControl
            // 
            this.LentSeatsTabControl.Location = new System.Drawing.Point(12, 12);
            this.LentSeatsTabControl.Name = "LentSeatsTabControl";
            this.LentSeatsTabControl.SelectedTabPage = this.xtraTabPage1;
            this.LentSeatsTabControl.Size = new System.Drawing.Size(696, 359);
            this.LentSeatsTabControl.TabIndex = 7;
            this.LentSeatsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(690, 333);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // baseLayoutControlGroup
            // 
            this.baseLayoutControlGroup.CustomizationFormText = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.baseLayoutControlGroup.GroupBordersVisible = false;
            this.baseLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.buttonEmptySpaceItem,
            this.LentSeatsLayoutControlItem});
            this.baseLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.baseLayoutControlGroup.Name = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.Size = new System.Drawing.Size(720, 417);
            this.baseLayoutControlGroup.Text = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.TextVisible = false;
            // 
            // buttonEmptySpaceItem
            // 
            this.buttonEmptySpaceItem.AllowHotTrack = false;
            this.buttonEmptySpaceItem.CustomizationFormText = "buttonEmptySpaceItem";
            this.buttonEmptySpaceItem.Location = new System.Drawing.Point(0, 363);
            this.buttonEmptySpaceItem.Name = "buttonEmptySpaceItem";
            this.buttonEmptySpaceItem.Size = new System.Drawing.Size(700, 34);
            this.buttonEmptySpaceItem.Text = "buttonEmptySpaceItem";
            this.buttonEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LentSeatsLayoutControlItem
            // 
            this.LentSeatsLayoutControlItem.Control = this.LentSeatsTabControl;
            this.LentSeatsLayoutControlItem.CustomizationFormText = "Borrowed Seats Layout Control";
            this.LentSeatsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.LentSeatsLayoutControlItem.Name = "Borrowed Seats Layout Control";
            this.LentSeatsLayoutControlItem.Size = new System.Drawing.Size(700, 363);
            this.LentSeatsLayoutControlItem.Text = "Borrowed Seats Layout Control";
            this.LentSeatsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.LentSeatsLayoutControlItem.TextToControlDistance = 0;
            this.LentSeatsLayoutControlItem.TextVisible = false;
            // 
            // ManageLentSeatsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseLayoutControl);
            this.Name = "ManageLentSeatsUserControl";
            this.Size = new System.Drawing.Size(720, 417);
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).EndInit();
            this.baseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsTabControl)).EndInit();
            this.LentSeatsTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl baseLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup baseLayoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem buttonEmptySpaceItem;
        /// <summary>
        /// Receives one page per eligible product at run time; the designer's xtraTabPage1 is
        /// removed by the first LoadLentSeats call.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl LentSeatsTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraLayout.LayoutControlItem LentSeatsLayoutControlItem;
        #endregion
    }
}
