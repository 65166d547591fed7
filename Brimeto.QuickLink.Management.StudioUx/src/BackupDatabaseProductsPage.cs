// Stands in for the missing base page of the backup and restore pages: a tab per product, the product's backup jobs from the hub, and a details control per tab.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Base of the backup and restore pages. Each product that uses QuickLink or has backup jobs gets a tab; the
    /// selected tab shows the product's backup jobs in the list box on the left and the page's
    /// details control for the selected job on the right. The toolbar above the tabs holds the
    /// buttons the page adds in InitializeButtons.
    /// </summary>
    public abstract class BackupDatabaseProductsPage : StudioUxUserControlBase
    {
        #region fields

        protected readonly IQuickLinkClientCommunicationsManager clientCommunications;
        protected readonly INotification notification;
        protected readonly IButtonImages buttonImages;

        /// <summary>
        /// The backup jobs of the product last asked for with GetListofBackupNamesForProduct.
        /// </summary>
        protected BackupItemList currentBackupItemsForProduct;

        protected ListBoxControl listBox;
        protected SplitContainerControl splitContainer;
        protected Bar toolBar;

        /// <summary>
        /// The details control of each tab, created once by CreateTabDetailsUserControl.
        /// </summary>
        private readonly Dictionary<XtraTabPage, UserControl> tabDetailUserControls = new Dictionary<XtraTabPage, UserControl>();

        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private XtraTabControl productTabControl;

        #endregion

        #region Construction

        protected BackupDatabaseProductsPage(IQuickLinkClientCommunicationsManager clientCommunications,
            INotification notification,
            IButtonImages buttonImages)
        {
            InitializeComponent();

            this.clientCommunications = clientCommunications;
            this.notification = notification;
            this.buttonImages = buttonImages;
            currentBackupItemsForProduct = new BackupItemList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The backup job selected in the list box, or null.
        /// </summary>
        protected BackupItem SelectedBackupItem
        {
            get { return listBox.SelectedItem as BackupItem; }
        }

        #endregion

        #region Initialize & Finalization

        /// <summary>
        /// Adds the page's buttons, then a tab for each product and shows the first one. The
        /// buttons come first because the pages' IntializeDetails use them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            InitializeButtons();
            barManager.ForceLinkCreate();

            productTabControl.BeginUpdate();
            try
            {
                var tabProducts = new List<Product>();
                QuickLinkProductList products = clientCommunications.GetProductListWhichUseQuickLink();
                if (products != null)
                {
                    tabProducts.AddRange(products.Select(product => product.Product));
                }

                // A product whose backup jobs the hub keeps gets a tab too (the add dialog backs up DataLink).
                GetListofBackupNamesForProduct(Product.All);
                tabProducts.AddRange(currentBackupItemsForProduct.Select(item => item.Product).Distinct().Where(product => !tabProducts.Contains(product)));
                foreach (Product product in tabProducts)
                {
                    XtraTabPage tabPage = productTabControl.TabPages.Add(DorsaVoProductHelper.FullName(product));
                    tabPage.Tag = product;
                }
            }
            finally
            {
                productTabControl.EndUpdate();
            }

            if (productTabControl.TabPages.Count > 0)
            {
                productTabControl.SelectedTabPage = productTabControl.TabPages[0];
                InitializeTabPage(productTabControl.TabPages[0]);
                productTabControl.SelectedPageChanged += productTabControl_SelectedPageChanged;
            }
            else
            {
                // Without a product there is nothing the buttons could act on.
                foreach (BarItemLink link in toolBar.ItemLinks)
                {
                    link.Item.Enabled = false;
                }
            }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Creates the details control shown beside the list box; called once for each tab.
        /// </summary>
        protected abstract UserControl CreateTabDetailsUserControl();

        /// <summary>
        /// Adds the page's buttons to the toolbar.
        /// </summary>
        protected abstract void InitializeButtons();

        /// <summary>
        /// Shows the given backup job, or null when none is selected, in the details control of
        /// the selected tab.
        /// </summary>
        protected abstract void IntializeDetails(BackupItem backupItem);

        /// <summary>
        /// Shows the backup job selected in the list box again.
        /// </summary>
        protected void IntializeDetails()
        {
            IntializeDetails(SelectedBackupItem);
        }

        /// <summary>
        /// Moves the list box and the tab's details control onto the tab page and lists the
        /// backup jobs of the tab's product.
        /// </summary>
        protected virtual void InitializeTabPage(XtraTabPage tabPage)
        {
            UserControl detailUserControl;
            if (!tabDetailUserControls.TryGetValue(tabPage, out detailUserControl))
            {
                detailUserControl = CreateTabDetailsUserControl();
                detailUserControl.Dock = DockStyle.Fill;
                tabDetailUserControls.Add(tabPage, detailUserControl);
            }

            splitContainer.Panel2.Controls.Clear();
            splitContainer.Panel2.Controls.Add(detailUserControl);
            splitContainer.Parent = tabPage;

            GetListofBackupNamesForProduct((Product)tabPage.Tag);
            // The details are shown once below rather than on each selection change the rebinding
            // raises.
            listBox.SelectedIndexChanged -= listBox_SelectedIndexChanged;
            try
            {
                listBox.DataSource = currentBackupItemsForProduct;
            }
            finally
            {
                listBox.SelectedIndexChanged += listBox_SelectedIndexChanged;
            }
            IntializeDetails();
        }

        /// <summary>
        /// The details control of the selected tab, or null when there is no tab.
        /// </summary>
        protected T GetTabDetailUserControl<T>() where T : class
        {
            XtraTabPage tabPage = productTabControl.SelectedTabPage;
            UserControl detailUserControl;
            if (tabPage == null || !tabDetailUserControls.TryGetValue(tabPage, out detailUserControl))
            {
                return null;
            }

            return detailUserControl as T;
        }

        /// <summary>
        /// Asks the hub for the backup jobs of the product (151/101) and keeps them in
        /// currentBackupItemsForProduct; the list is empty when the hub does not answer with one.
        /// </summary>
        protected void GetListofBackupNamesForProduct(Product product)
        {
            BackupInformationPayload payload = new BackupInformationPayload();
            payload.Product = product;
            payload.RequestJson = true;

            QuickLinkMessage<BackupInformationPayload> requestMessage = new QuickLinkMessage<BackupInformationPayload>(
                payload,
                BackupAndRestoreMessageIds.GetBackupInformationID,
                ModuleIDs.BackupAndRestore,
                MustRespondType.TrueWithTimeout,
                new MessageVector(MessageVectorEnum.ToServer));

            BackupItemList backupItems = new BackupItemList(product);
            string responseMessage;
            if (clientCommunications.SendMessage(requestMessage, out responseMessage))
            {
                QuickLinkMessage<JsonPayload> jsonMessage = new QuickLinkMessage<JsonPayload>(responseMessage);
                if (jsonMessage.Payload.IsJson)
                {
                    BackupItemList receivedItems = HandleBackupMessagesClient.HandleBackupList(jsonMessage);
                    if (receivedItems != null)
                    {
                        backupItems.AddRange(receivedItems);
                    }
                }
            }

            currentBackupItemsForProduct = backupItems;
        }

        /// <summary>
        /// Selects the backup job with the same ID as the given one, or the first job when it is
        /// no longer listed.
        /// </summary>
        protected void SelectBackupItem(BackupItem backupItem)
        {
            if (listBox.ItemCount == 0)
            {
                return;
            }

            int index = 0;
            if (backupItem != null)
            {
                for (int i = 0; i < listBox.ItemCount; i++)
                {
                    BackupItem item = listBox.GetItem(i) as BackupItem;
                    if (item != null && item.ID == backupItem.ID)
                    {
                        index = i;
                        break;
                    }
                }
            }

            listBox.SelectedIndex = index;
        }

        /// <summary>
        /// Adds a button that asks the hub for the selected tab's backup jobs again and keeps the
        /// selection.
        /// </summary>
        protected void AddRefreshButton()
        {
            XtraBarsHelper.AddItemToBar<BarButtonItem>("RefreshButton", AppStrings.RefreshButtonCaption, "Image.Common.RefreshBlue",
                refreshBarButton_ItemClick, toolBar);
        }

        /// <summary>
        /// Tells the user whether the hub started the backup or restore of the named backup.
        /// </summary>
        protected void ShowSuccessfulInitializeProgressResult(QuickLinkMessage<SuccessfulPayload> resultMessage, string backupName, bool isBackup)
        {
            string format;
            if (resultMessage.Payload.Success)
            {
                format = isBackup ? AppStrings.BackupStartedFormat : AppStrings.RestoreStartedFormat;
            }
            else
            {
                format = isBackup ? AppStrings.BackupNotStartedFormat : AppStrings.RestoreNotStartedFormat;
            }

            notification.ShowAlert(new ShowMessageEventArgs(string.Format(format, backupName)));
        }

        #endregion

        #region Private members

        private void refreshBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            XtraTabPage tabPage = productTabControl.SelectedTabPage;
            if (tabPage == null)
            {
                return;
            }

            BackupItem selectedBackupItem = SelectedBackupItem;
            GetListofBackupNamesForProduct((Product)tabPage.Tag);
            listBox.DataSource = currentBackupItemsForProduct;
            SelectBackupItem(selectedBackupItem);
        }

        private void productTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page != null)
            {
                InitializeTabPage(e.Page);
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            IntializeDetails();
        }

        #endregion

        #region Windows Generated Items

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Details controls of tabs that are not shown have no parent to dispose them.
                foreach (UserControl detailUserControl in tabDetailUserControls.Values)
                {
                    detailUserControl.Dispose();
                }
                tabDetailUserControls.Clear();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.productTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.listBox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "toolBar";
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "toolBar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // productTabControl
            // 
            this.productTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productTabControl.Name = "productTabControl";
            this.productTabControl.TabIndex = 0;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.listBox);
            this.splitContainer.SplitterPosition = 200;
            this.splitContainer.TabIndex = 0;
            // 
            // listBox
            // 
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.DisplayMember = "BackupName";
            this.listBox.Name = "listBox";
            this.listBox.TabIndex = 0;
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // BackupDatabaseProductsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.productTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BackupDatabaseProductsPage";
            this.Size = new System.Drawing.Size(720, 417);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
