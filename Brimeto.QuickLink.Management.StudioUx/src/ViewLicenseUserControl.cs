/*
 * Displays the license held by a ClientLicensingManager in two tabs: a read-only two-column tree
 * of option and value rows, and a memo with the license XML. Initialize adds the tree columns and
 * then loads the license. The reload and resync buttons and a LicenseChanged hub event each clear
 * the cached-license state flag before reloading through InitializeLicenseXml. When the manager
 * has no license, the tree shows either a server-offline row or an error row built from the
 * request credentials. A simple-view state flag hides the XML tab.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Ux;
    using Brimeto.QuickLink.Client;
    using Brimeto.QuickLink.Core;
    using Brimeto.QuickLink.Core.Ux;
    using Brimeto.QuickLink.ManagementStudio.Core;

    [StudioUxFeature("LicenseViewer", "LicenseViewerText", "Image.Common.License", "RibbonPageLicensing", "RibbonPageGroupLicensing", 294, Order = UxOrder.First)]
    public class ViewLicenseUserControl : StudioUxUserControlBase, IUserControl, IStudioUserControl
    {
        private readonly IQuickLinkClientCommunicationsManager clientCommunications;
        private readonly ClientLicensingManager clientLicensingManager;
        private readonly ILocalization localization;
        private readonly IState state;
        /// <summary>
        /// Replaced with the manager's license on each load; it can become null, which selects one
        /// of the message trees.
        /// </summary>
        private UniLicense uniLicense;
        private IContainer components;
        private TreeList licenseTree;
        private PanelControl panelControl1;
        private SimpleButton resyncButton;
        private XtraTabControl licenseTabs;
        private XtraTabPage treeListTab;
        private XtraTabPage xmlTab;
        private MemoEdit xmlMemo;
        private SimpleButton reloadLicenseButton;

        #region Constructors

        public ViewLicenseUserControl(IState state, IQuickLinkClientCommunicationsManager clientCommunications, ILocalization localization)
        {
            InitializeComponent();

            this.uniLicense = new UniLicense();
            this.localization = localization;
            this.state = state;
            this.clientCommunications = clientCommunications;
            clientLicensingManager = CreationFactory.Factory.Get<ClientLicensingManager>();

            licenseTabs.SelectedTabPageIndex = 0;
        }

        #endregion

        [EventSubscriber("QuickLink.HubEventNotification", IsBackground = true)]
        public bool HubEventNotification(object sender, string eventTopic, EventBrokerArgs e)
        {
            // The exact-type check means data of a type derived from HubEventInfo is ignored, like
            // null data or any other type.
            if (null != e.Data && e.Data.GetType() == typeof(HubEventInfo))
            {
                var hubEventInfo = e.Data as HubEventInfo;
                if (HubEvent.LicenseChanged == hubEventInfo.HubEvent)
                {
                    // Clears the cached-license flag before reloading, as the button handlers do.
                    // Other hub events leave the view as it is, and true is returned in every
                    // case.
                    state.RemoveState(StateNames.ClientTester.USE_CACHED_LICENSE);
                    InitializeLicenseXml();
                }
            }

            return true;
        }

        public override void Initialize()
        {
            base.Initialize();

            licenseTree.BeginUpdate();

            try
            {
                // Assumes the tree starts with no columns, so the two added here become indexes 0
                // and 1 and take the localized LicenseOption and Value captions.
                TreeListColumn treeListColumn = licenseTree.Columns.Add();
                licenseTree.Columns[0].Caption = localization.Get<string>("LicenseOption", GetType());
                licenseTree.Columns[0].VisibleIndex = 0;

                treeListColumn = licenseTree.Columns.Add();
                licenseTree.Columns[1].Caption = localization.Get<string>("Value", GetType());
                licenseTree.Columns[1].VisibleIndex = 1;
            }
            finally
            {
                licenseTree.EndUpdate();
            }

            InitializeLicenseXml();

            SetSimpleView();
        }

        [EventSubscriber("QuickLink.SimpleUxViewStateChange", IsBackground = true)]
        public bool SimpleUxViewStateChange(object sender, string eventTopic, EventBrokerArgs e)
        {
            SetSimpleView();
            return true;
        }

        private void InitializeLicenseXml()
        {
            licenseTree.BeginUpdate();

            try
            {
                // Clearing first keeps a refresh from appending rows to the previous ones.
                // BeginUpdate with EndUpdate in finally lets the tree redraw once, even if a
                // populate step throws.
                licenseTree.ClearNodes();

                uniLicense = clientLicensingManager.UniLicense;

                if (null != uniLicense)
                {
                    PopulateLicenseTree(uniLicense);
                }
                else
                {
                    // With no license, the SERVER_OFFLINE state flag chooses between the single
                    // offline row and the credentials error tree.
                    if(!state.GetState<bool>(StateNames.ClientTester.SERVER_OFFLINE))
                    {
                        PopulateLicenseTreeWithServerOfflineMessage();
                    }
                    else
                    {
                        PopulateLicenseTreeWithError(clientLicensingManager.UniLicenseCredentials);
                    }
                }
            }
            finally
            {
                licenseTree.EndUpdate();
            }
        }



        private void PopulateLicenseTree(UniLicense uniLicense)
        {
            string xmlLicense = clientLicensingManager.UniLicenseXml;

            if (string.IsNullOrWhiteSpace(xmlLicense))
            {
                xmlMemo.Text = string.Empty;
            }
            else
            {
                // Each occurrence of the literal marker becomes a line break. Empty or
                // whitespace-only XML clears the memo instead.
                xmlMemo.Text = xmlLicense.Replace("Placeholder", Environment.NewLine);
            }

            // Make the Tree.
            var tree = uniLicense.ToTree();
            TreeListController.Fill(tree, licenseTree, false, "LicenseOption", "Value");
            // Expanding every node before fitting sizes the columns to the longest visible text.
            licenseTree.ExpandAll();
            licenseTree.BestFitColumns();
        }

        private void PopulateLicenseTreeWithError(MessageCredentials messageCredentials)
        {
            if (null == messageCredentials)
            {
                // Null credentials leave the tree empty after the caller cleared it, and the memo
                // keeps whatever text it showed before.
                return;
            }

            // The localized format receives, in order, a line break, the domain, the computer name
            // and the address as arguments 0 to 3.
            xmlMemo.Text = string.Format(localization.Get<string>("NoLicenseRetrievedFromServerDynamic", GetType())
                , Environment.NewLine, messageCredentials.DomainName, messageCredentials.ComputerName, messageCredentials.TcpipAddress);

            using (var tree = new Tree<ViewLicenseInfo>())
            {
                // Builds one root error row with a blank value, with three children keyed Domain,
                // Computer and IPDnsAddress under it.
                TreeNode<ViewLicenseInfo> errorMessageNode = tree.Children.Add(new ViewLicenseInfo(localization.Get<string>("NoLicenseRetrievedServer", GetType()), ""));
                
                errorMessageNode.Children.Add(new ViewLicenseInfo(localization.Get<string>("Domain", GetType()), messageCredentials.DomainName));
                errorMessageNode.Children.Add(new ViewLicenseInfo(localization.Get<string>("Computer", GetType()), messageCredentials.ComputerName));
                errorMessageNode.Children.Add(new ViewLicenseInfo(localization.Get<string>("IPDnsAddress", GetType()), messageCredentials.TcpipAddress));

                TreeListController.Fill(tree, licenseTree, false, "LicenseOption", "Value");
            }

            licenseTree.ExpandAll();
            licenseTree.BestFitColumns();            
        }

        private void PopulateLicenseTreeWithServerOfflineMessage()
        {
            xmlMemo.Text = localization.Get<string>("ProductServerIsOffline", GetType());

            using (var tree = new Tree<ViewLicenseInfo>())
            {
                TreeNode<ViewLicenseInfo> errorMessageNode = tree.Children.Add(new ViewLicenseInfo(localization.Get<string>("ProductServerIsOffline", GetType()), ""));
                TreeListController.Fill(tree, licenseTree, false, "LicenseOption", "Value");
            }
            
        }
    
        private void reloadLicenseButton_Click(object sender, EventArgs e)
        {
            // Same sequence as the resync handler, except that ReloadLicense is called instead of
            // ResyncLicense. In both handlers the view is rebuilt whatever the call returned.
            state.RemoveState(StateNames.ClientTester.USE_CACHED_LICENSE);
            clientLicensingManager.ReloadLicense();
            InitializeLicenseXml();
        }

        private void resyncButton_Click(object sender, EventArgs e)
        {
            state.RemoveState(StateNames.ClientTester.USE_CACHED_LICENSE);
            bool success = clientLicensingManager.ResyncLicense();
            InitializeLicenseXml();
        }

        private void SetSimpleView()
        {
            // The XML tab is visible exactly when SIMPLE_UX_VIEW is false; the tree tab always
            // stays.
            xmlTab.PageVisible = !state.GetState<bool>(StateNames.ClientTester.SIMPLE_UX_VIEW);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button panel is added after the filled tab control, so WinForms docks it to the
        /// bottom first and the tabs fill the rest. Both buttons are anchored bottom-right.
        /// </summary>
        private void InitializeComponent()
        {
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            this.licenseTree = new TreeList();
            this.panelControl1 = new PanelControl();
            this.reloadLicenseButton = new SimpleButton();
            this.resyncButton = new SimpleButton();
            this.licenseTabs = new XtraTabControl();
            this.treeListTab = new XtraTabPage();
            this.xmlTab = new XtraTabPage();
            this.xmlMemo = new MemoEdit();
            ((ISupportInitialize)(this.licenseTree)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.licenseTabs)).BeginInit();
            this.licenseTabs.SuspendLayout();
            this.treeListTab.SuspendLayout();
            this.xmlTab.SuspendLayout();
            ((ISupportInitialize)(this.xmlMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // licenseTree
            // 
            this.licenseTree.Dock = DockStyle.Fill;
            this.licenseTree.Location = new System.Drawing.Point(0, 0);
            this.licenseTree.Name = "licenseTree";
            this.licenseTree.OptionsBehavior.Editable = false;
            this.licenseTree.OptionsView.AutoWidth = false;
            this.licenseTree.OptionsView.ShowFocusedFrame = false;
            this.licenseTree.OptionsView.ShowHorzLines = false;
            this.licenseTree.OptionsView.ShowIndicator = false;
            this.licenseTree.OptionsView.ShowVertLines = false;
            this.licenseTree.Size = new System.Drawing.Size(324, 209);
            this.licenseTree.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.reloadLicenseButton);
            this.panelControl1.Controls.Add(this.resyncButton);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 237);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(332, 35);
            this.panelControl1.TabIndex = 1;
            // 
            // reloadLicenseButton
            // 
            this.reloadLicenseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.reloadLicenseButton.Location = new System.Drawing.Point(75, 6);
            this.reloadLicenseButton.Name = "reloadLicenseButton";
            this.reloadLicenseButton.Size = new System.Drawing.Size(120, 22);
            toolTipTitleItem1.Text = "Reload License";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Reloads the license from the license server and refreshes this view.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.reloadLicenseButton.SuperTip = superToolTip1;
            this.reloadLicenseButton.TabIndex = 10;
            this.reloadLicenseButton.Text = "Reload License";
            this.reloadLicenseButton.Click += new EventHandler(this.reloadLicenseButton_Click);
            // 
            // resyncButton
            // 
            this.resyncButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.resyncButton.Location = new System.Drawing.Point(203, 5);
            this.resyncButton.Name = "resyncButton";
            this.resyncButton.Size = new System.Drawing.Size(120, 23);
            toolTipTitleItem2.Text = "Resync License";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Asks the license server to synchronize the license again and then shows the refreshed license in this view.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.resyncButton.SuperTip = superToolTip2;
            this.resyncButton.TabIndex = 0;
            this.resyncButton.Text = "Resync License";
            this.resyncButton.Click += new EventHandler(this.resyncButton_Click);
            // 
            // licenseTabs
            // 
            this.licenseTabs.Dock = DockStyle.Fill;
            this.licenseTabs.Location = new System.Drawing.Point(0, 0);
            this.licenseTabs.Name = "licenseTabs";
            this.licenseTabs.SelectedTabPage = this.treeListTab;
            this.licenseTabs.Size = new System.Drawing.Size(332, 237);
            this.licenseTabs.TabIndex = 2;
            this.licenseTabs.TabPages.AddRange(new XtraTabPage[] {
            this.treeListTab,
            this.xmlTab});
            // 
            // treeListTab
            // 
            this.treeListTab.Controls.Add(this.licenseTree);
            this.treeListTab.Name = "treeListTab";
            this.treeListTab.Size = new System.Drawing.Size(324, 209);
            this.treeListTab.Text = "License Information";
            // 
            // xmlTab
            // 
            this.xmlTab.Controls.Add(this.xmlMemo);
            this.xmlTab.Name = "xmlTab";
            this.xmlTab.Size = new System.Drawing.Size(324, 209);
            this.xmlTab.Text = "License XML";
            // 
            // xmlMemo
            // 
            this.xmlMemo.Dock = DockStyle.Fill;
            this.xmlMemo.Location = new System.Drawing.Point(0, 0);
            this.xmlMemo.Name = "xmlMemo";
            this.xmlMemo.Properties.ReadOnly = true;
            this.xmlMemo.Properties.ScrollBars = ScrollBars.Both;
            this.xmlMemo.Properties.WordWrap = false;
            this.xmlMemo.Size = new System.Drawing.Size(324, 209);
            this.xmlMemo.TabIndex = 0;
            // 
            // ViewLicenseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.licenseTabs);
            this.Controls.Add(this.panelControl1);
            this.Name = "ViewLicenseUserControl";
            this.Size = new System.Drawing.Size(332, 272);
            ((ISupportInitialize)(this.licenseTree)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.licenseTabs)).EndInit();
            this.licenseTabs.ResumeLayout(false);
            this.treeListTab.ResumeLayout(false);
            this.xmlTab.ResumeLayout(false);
            ((ISupportInitialize)(this.xmlMemo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
