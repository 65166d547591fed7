/*
 * Shows the hub's state on three tabs: connected agents, seats in use with per-product counts, and
 * locked licences. Each tab loads through a blocking request on the client communications manager.
 * A successful reply carries a DataSet that replaces the one bound before, and the old one is
 * disposed. After construction, Initialize sets up the grid views and runs the first refresh;
 * after that, hub notifications and the refresh buttons reload one tab at a time. A seat refresh
 * rebuilds the product filter toolbar from the SeatCounts table, and a click on a filter button
 * sets the same filter on the seat list and seat count views. Two boolean flags read from state
 * decide whether the agents tab is shown, whether detail rows open, and what is passed in the seat
 * request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Embedded;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using DorsaVo.Common.Tools.Extensions;
using DorsaVo.Common.Ux.Extensions;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Client.Ux
{
    /// <summary>
    /// Shows the hub's agents, the seats in use with per-product counts and a product filter
    /// toolbar, and locked licences. It can also force-close the connections of a selected seat.
    /// </summary>
    public class HubStatusUserControl : XtraUserControl, IUserControl
    {
        #region Member Objects

        /// <summary>
        /// Supplies the toolbar glyphs, the supertip images and the two caption images of the
        /// locked licence tab.
        /// </summary>
        private readonly IButtonImages buttonImages;
        /// <summary>
        /// Every hub request in this control goes through this object, and so does every
        /// force-close sent from the disconnect flow.
        /// </summary>
        private readonly IQuickLinkClientCommunicationsManager clientConnection;
        private readonly CursorStack cursorStack;
        private readonly ILocalization localization;
        private readonly INotification notification;
        /// <summary>
        /// Used only to record hub notifications that arrive without a HubEventInfo of the exact
        /// type.
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// Holds the two boolean flags read by key: one for simple view and detail rows, one for
        /// the connection detail view and the seat request.
        /// </summary>
        private readonly IState state;
        private readonly ISuperTip superTip;

        /// <summary>
        /// Designer container. barManager is created inside it, so Dispose releases the toolbar
        /// manager along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraGrid.GridControl agentsGrid;
        /// <summary>
        /// Main view of agentsGrid. It is bound to the Agents table of the agent reply.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView agentsView;
        private DevExpress.XtraGrid.GridControl seatsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView seatsView;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.TabbedControlGroup statusTabbedGroup;
        private DevExpress.XtraLayout.LayoutControlGroup connectionLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem seatsLayoutItem;
        /// <summary>
        /// Template view for the detail level of seatsGrid. Each expanded master row gets its own
        /// copy, which is why new details are fitted in seatsView_MasterRowExpanded.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView seatConnectionsView;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        /// <summary>
        /// Bound to the same DataSet as seatsGrid, through the SeatCounts member. Its filter always
        /// copies the seat list filter.
        /// </summary>
        private DevExpress.XtraGrid.GridControl seatCountGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView seatCountView;
        private DevExpress.XtraLayout.LayoutControlItem seatSummaryLayoutItem;
        private DevExpress.XtraLayout.LayoutControlGroup seatSummaryLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup seatListLayoutGroup;
        private DevExpress.XtraBars.StandaloneBarDockControl productFilterBarDock;
        private DevExpress.XtraLayout.LayoutControlItem productFilterLayoutItem;
        /// <summary>
        /// Owns every toolbar item. Items.Clear on this manager is how the product toolbar is
        /// emptied before a rebuild or after a failed seat request.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        /// <summary>
        /// Standalone bar shown inside productFilterBarDock. It holds the expand, collapse and best
        /// fit buttons, then the filter buttons.
        /// </summary>
        private DevExpress.XtraBars.Bar productFilterToolbar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControlGroup lockedLicensingLayoutGroup;
        /// <summary>
        /// Its Visibility does two jobs: it is the simple-view switch, and RefreshAgentGrid checks
        /// it before sending a request.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup agentsLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem agentsLayoutItem;
        /// <summary>
        /// Bound to the first table of the locked licence reply. Its columns are rebuilt from that
        /// table on every successful load.
        /// </summary>
        private DevExpress.XtraGrid.GridControl lockedLicensesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView lockedLicensesGridView;
        private DevExpress.XtraEditors.SimpleButton refreshLockedLicenseButton;
        private DevExpress.XtraLayout.LayoutControlItem lockedLicenseLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshLockedLicenseLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton refreshSeatListButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem refreshSeatListLayoutItem;
        /// <summary>
        /// Its Click is wired to disconnectSelectedUserButton_Click, but the constructor hides and
        /// disables it.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton disconnectSelectedUserButton;
        private DevExpress.XtraLayout.LayoutControlItem disconnectSelectedUserLayoutItem;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run before anything else touches a control. buttonImages must
        /// be assigned before SetLicenseLockedImage, which reads it.
        /// </summary>
        public HubStatusUserControl(IState state, ILogger logger, ILocalization localization, INotification notification, IButtonImages buttonImages, ISuperTip superTip, IQuickLinkClientCommunicationsManager clientConnection)
        {
            this.InitializeComponent();
            this.cursorStack = new CursorStack(this);
            this.logger = logger;
            this.state = state;
            this.notification = notification;
            this.buttonImages = buttonImages;
            this.superTip = superTip;
            this.clientConnection = clientConnection;
            this.localization = localization;

            // The caption starts with the not-locked image. It changes only when a locked licence
            // reply arrives.
            this.SetLicenseLockedImage(false);
            // The seat tab opens first, whatever tab the layout selected.
            this.statusTabbedGroup.SelectedTabPage = this.connectionLayoutGroup;
            // The disconnect button starts disabled, hidden and removed from the layout.
            this.disconnectSelectedUserButton.Enabled = false;
            this.disconnectSelectedUserButton.Visible = false;
            this.disconnectSelectedUserLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        #endregion

        #region Event Subscriber Handlers

        /// <summary>
        /// BestFit covers agents, seats, open seat details and seat counts, but not the locked
        /// licence view, which fits itself after each load. Returning true marks the event as
        /// handled.
        /// </summary>
        [EventSubscriber("Common.Application.Ux.XtraGrid.BestFitGrid", IsBackground = true)]
        public bool BestFitGridEvent(object sender, string eventTopic, EventBrokerArgs e)
        {
            this.BestFit();

            return true;
        }

        public void Finalization()
        {
        }

        [EventSubscriber("QuickLink.HubEventNotification", IsBackground = true)]
        public bool HubEventNotification(object sender, string eventTopic, EventBrokerArgs e)
        {
            HubEventInfo eventInfo;

            // The type must match exactly, so a subclass of HubEventInfo is logged and rejected.
            // Hub events not listed below still return true without any refresh.
            if (null != e.Data && typeof(HubEventInfo) == e.Data.GetType())
            {
                // The exact type was checked just above, so this cast cannot yield null.
                eventInfo = e.Data as HubEventInfo;

                // Each event reloads only the grid it concerns. ClientAdded goes to
                // RefreshAgentGrid, which sends nothing while the agents tab is hidden.
                if (eventInfo.HubEvent == HubEvent.ClientAdded)
                {
                    this.RefreshAgentGrid();
                }
                else if (eventInfo.HubEvent == HubEvent.UserAdded)
                {
                    // UserAdded reloads the seat list. That also rebuilds the product toolbar and
                    // expands every view again.
                    this.RefreshSeatsGrid();
                }
                else if (eventInfo.HubEvent == HubEvent.LockedLicenseDetected)
                {
                    // A detected locked licence reloads that tab. The reload updates the caption
                    // image to match how many rows come back.
                    this.RefreshLockedLicenseGrid();
                }

                return true;
            }

            // If we have reached this point we retun false to indicate that the
            // proper parameters for the event were not provided.
            this.logger.Log(StringTable.ReadString(467), LoggerLevel.Error);
            // False tells the event broker that the event data was missing or of the wrong type.
            return false;
        }

        /// <summary>
        /// The filter panels are hidden because filtering is driven only by the product toolbar.
        /// </summary>
        public void Initialize()
        {
            // Only these four views get the shared defaults. The locked licence view keeps the
            // read-only, non-editable options set in InitializeComponent.
            XtraGridHelper.SetDefaultValues(this.agentsView, true);
            XtraGridHelper.SetDefaultValues(this.seatsView, true);
            XtraGridHelper.SetDefaultValues(this.seatConnectionsView, true);
            XtraGridHelper.SetDefaultValues(this.seatCountView, true);

            this.seatsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.seatCountView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // SetSimpleView has to run before RefreshStatus so that RefreshAgentGrid sees the
            // current tab visibility.
            this.SetSimpleView();
            this.RefreshStatus();
        }

        /// <summary>
        /// Locked licences are not part of this refresh. They reload on LockedLicenseDetected or
        /// from their own button.
        /// </summary>
        public void RefreshStatus()
        {
            // Agents load first, then seats. Each sends its own request. A failed agent request
            // only empties the agents grid, while a failed seat request also empties the toolbar.
            this.RefreshAgentGrid();
            this.RefreshSeatsGrid();
        }

        [EventSubscriber("QuickLink.SimpleUxViewStateChange", IsBackground = true)]
        public bool SimpleUxViewStateChange(object sender, string eventTopic, EventBrokerArgs e)
        {
            // Only the agents tab visibility is reapplied here. Nothing reloads, so a tab that
            // becomes visible shows whatever it last loaded, or nothing if it was hidden at every
            // earlier refresh.
            this.SetSimpleView();
            return true;
        }

        #endregion

        #region Private Methods

        private void BestFit()
        {
            this.agentsView.BestFitColumns();
            this.seatsView.BestFitColumns();
            // Open detail views are fitted separately, because fitting the master view does not
            // reach them.
            XtraGridHelper.BestFitDetailView(this.seatsView);
            this.seatCountView.BestFitColumns();
        }

        private void bestFitButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.BestFit();
        }

        private void collapseAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.CollapseAllLicenseInformation();
        }

        private void CollapseAllLicenseInformation()
        {
            // The counts view and the seat list always collapse. The connection detail view
            // depends on the flag checked below.
            this.CollapseView(this.seatCountView);
            this.CollapseView(this.seatsView);

            // The connection detail view is only touched when this state flag is set.
            // RefreshSeatsGrid reads the same flag as isInDevMode.
            if (true == this.state.GetState<bool>(StringTable.ReadString(597)))
            {
                this.CollapseView(this.seatConnectionsView);
            }
        }

        private void CollapseView(GridView view)
        {
            view.CollapseAllGroups();

            // Details stay as they are while the state flag used by SetSimpleView is set. Only
            // groups collapse.
            if (false == this.state.GetState<bool>(StringTable.ReadString(660)))
            {
                view.CollapseAllDetails();
            }
        }

        private void CreateBestFitButton()
        {
            // The expand, collapse and best fit buttons share one base glyph and are told apart
            // only by their overlay image.
            this.CreateNonProductButton(@"BestFit.png", @"BestFit_Overlay.png", @"BestFitCaption", @"BestFitContent", new ItemClickEventHandler(this.bestFitButton_ItemClick));
        }

        private void CreateCollapseButton()
        {
            this.CreateNonProductButton(@"BestFit.png", @"Collapse_Overlay.png", @"CollapseCaption", @"CollapseContent", new ItemClickEventHandler(this.collapseAllButton_ItemClick));
        }

        private void CreateExpandButton()
        {
            this.CreateNonProductButton(@"BestFit.png", @"Expand_Overlay.png", @"ExpandCaption", @"ExpandContent", new ItemClickEventHandler(this.expandAllButton_ItemClick));
        }

        /// <summary>
        /// The tip image is built at normal size and the glyph at large size, from the same glyph
        /// and overlay names. The caption and content arguments are localization keys, looked up
        /// for this control's type.
        /// </summary>
        private void CreateNonProductButton(string glyphName, string overlayName, string superTipCaptionKey, string superTipContentKey, ItemClickEventHandler onClick)
        {
            BarButtonItem barButton = this.GetButtonWithDefaultProperties();

            barButton.SuperTip = this.superTip.GetSuperTip(
                    this.localization.Get<string>(superTipCaptionKey, this.GetType()),
                    this.buttonImages.GetImage(glyphName, overlayName, ButtonImageSize.Normal),
                    this.localization.Get<string>(superTipContentKey, this.GetType()), null, SuperTipCommonFooter.None);

            barButton.Glyph = this.buttonImages.GetImage(glyphName, overlayName, ButtonImageSize.Large);
            // Each button gets its own click handler. None of these three buttons carries a
            // Product tag, so none of them changes the seat filter.
            barButton.ItemClick += onClick;

            // The button goes to the end of the toolbar. The order of calls in FillToolbar is
            // therefore the order on screen.
            this.productFilterToolbar.AddItem(barButton);
        }

        private void CreateProductFilterButton(Product product, bool beginGroup)
        {
            string productImageName;
            string overlayName;
            string productName;
            string superTipContent;
            // Stays false for every real product, so only the all-products button starts pressed.
            bool isDown = false;

            BarButtonItem barButton = this.GetButtonWithDefaultProperties();

            // Product.None is the all-products button. It starts pressed and has no overlay.
            if (Product.None == product)
            {
                isDown = true;
                productImageName = "Cart.png";
                overlayName = string.Empty;
                superTipContent = StringTable.ReadString(1264);
                productName = this.localization.Get<string>(StringTable.ReadString(1335), this.GetType());
            }
            else
            {
                // Real products take their display name and image from the product helper, with a
                // filter overlay drawn at the bottom left.
                productName = DorsaVoProductHelper.DisplayName(product);
                productImageName = DorsaVoProductHelper.GetProductImageName(product);
                overlayName = "FilterProduct.png";
                // The localized text is a format string that receives the product name as {0}.
                superTipContent = string.Format(this.localization.Get<string>(StringTable.ReadString(1421), this.GetType()), productName);
            }

            barButton.SuperTip = this.superTip.GetSuperTip(
                this.localization.Get<string>(StringTable.ReadString(1502), this.GetType()),
                this.buttonImages.GetImage(productImageName, overlayName, OverlayPosition.BottomLeft, ButtonImageSize.Normal),
                superTipContent, null, SuperTipCommonFooter.None);

            barButton.Glyph = this.buttonImages.GetImage(productImageName, overlayName, OverlayPosition.BottomLeft, ButtonImageSize.Large);

            // Check style with GroupIndex 1 and AllowAllUp false makes the filter buttons mutually
            // exclusive. One of them is always down, and clicking it again does not release it.
            barButton.ButtonStyle = BarButtonStyle.Check;
            barButton.GroupIndex = 1;
            barButton.AllowAllUp = false;
            // productFilterItemClick casts this Tag back to a Product to decide which filter to
            // apply.
            barButton.Tag = product;
            barButton.ItemClick += this.productFilterItemClick;

            BarItemLink link = this.productFilterToolbar.AddItem(barButton);
            // Down is set after the button has been added to the toolbar. Only the all-products
            // button starts pressed.
            barButton.Down = isDown;

            if (true == beginGroup)
            {
                try
                {
                    // ForceLinkCreate makes the link for the button that was just added exist now,
                    // so Links[0] can be read. Any failure here only costs the separator and does
                    // not stop the toolbar from being built.
                    this.barManager.ForceLinkCreate();
                    if (null != barButton.Links[0])
                    {
                        barButton.Links[0].BeginGroup = true;
                    }
                }
                catch
                {
                }
            }
        }

        private void expandAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExpandAllLicenseInformation();
        }

        private void ExpandAllLicenseInformation()
        {
            this.ExpandView(this.seatCountView);
            this.ExpandView(this.seatsView);
            // Expansion follows the same rules as collapsing: counts, then seats, then connections
            // only when the flag is set.
            if (true == this.state.GetState<bool>(StringTable.ReadString(597)))
            {
                this.ExpandView(this.seatConnectionsView);
            }
        }

        private void ExpandView(GridView view)
        {
            // Groups always open. The flag below only decides what happens to the detail rows.
            view.ExpandAllGroups();
            // While that flag is set, expanding opens groups but forces detail rows closed.
            if (false == this.state.GetState<bool>(StringTable.ReadString(660)))
            {
                view.ExpandAllDetails();
            }
            else
            {
                view.CollapseAllDetails();
            }
        }

        /// <summary>
        /// Rebuilds the toolbar from the Product column of the count rows. Each parsed product is
        /// passed through AddNoDuplicate into productList, and one filter button is made per entry,
        /// after the fixed buttons. For example, rows naming one product plus a row reading None
        /// and a row with unparsable text give exactly one product button.
        /// </summary>
        private void FillToolbar(DataTable countsTable)
        {
            var productList = new List<Product>();

            foreach (DataRow countRow in countsTable.Rows)
            {
                var foundProduct = Product.None;
                // Matching is case-insensitive. Product.None and Product text that does not parse
                // are skipped, because the all-products button is added separately.
                if (EnumHelper.TryParse(countRow["Product"].ToString(), true, out foundProduct) && Product.None != foundProduct)
                {
                    // A product enters the list the first time one of its rows is reached, so the
                    // button order follows the row order.
                    productList.AddNoDuplicate(foundProduct);
                }
            }

            // Items.Clear removes every button made through GetButtonWithDefaultProperties, so
            // each rebuild starts from an empty toolbar. The order is: expand, collapse, best fit,
            // then the all-products button with a separator in front of it, then one button per
            // product.
            this.barManager.Items.Clear();
            this.CreateExpandButton();
            this.CreateCollapseButton();
            this.CreateBestFitButton();
            this.CreateProductFilterButton(Product.None, true);

            foreach (Product product in productList)
            {
                this.CreateProductFilterButton(product, false);
            }
        }

        /// <summary>
        /// CaptionInMenu with an empty caption means the button shows only its glyph on the bar.
        /// The text lives in the supertip.
        /// </summary>
        private BarButtonItem GetButtonWithDefaultProperties()
        {
            // Buttons are created through barManager.Items, which is what lets FillToolbar's
            // Items.Clear remove them again.
            BarButtonItem button = this.barManager.Items.CreateButton(string.Empty);
            button.Caption = string.Empty;
            button.PaintStyle = BarItemPaintStyle.CaptionInMenu;
            return button;
        }

        private void productFilterItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag and item type are checked before the cast, so a click on an item without a
            // Product tag changes nothing.
            if (null != e.Item.Tag && e.Item is BarButtonItem && e.Item.Tag is Product)
            {
                BarButtonItem barButton = e.Item as BarButtonItem;
                Product selectedProduct = (Product)barButton.Tag;

                if (Product.None == selectedProduct)
                {
                    // The all-products button clears the filter instead of filtering on None.
                    this.seatsView.ActiveFilterString = string.Empty;
                    this.seatsView.ActiveFilterEnabled = false;
                }
                else
                {
                    // The filter uses the enum name, so Product value X gives "Product = 'X'".
                    // This matches only if the Product column holds that same text.
                    this.seatsView.ActiveFilterString = string.Format("Product = '{0}'", selectedProduct);
                    this.seatsView.ActiveFilterEnabled = true;
                }
                // The seat count grid copies the seat list filter, so both grids always show the
                // same product.
                this.seatCountView.ActiveFilterString = this.seatsView.ActiveFilterString;
                this.seatCountView.ActiveFilterEnabled = this.seatsView.ActiveFilterEnabled;
                // Down is set again so that the clicked button stays shown as pressed, matching
                // the filter just applied.
                barButton.Down = true;
            }
        }

        /// <summary>
        /// Only the agents tab's visibility gates this method. Each call that passes the check
        /// sends a new request and rebinds the grid.
        /// </summary>
        private void RefreshAgentGrid()
        {
            // Agents are requested only while their tab is visible. In simple view the tab is
            // hidden and no message is sent.
            if (DevExpress.XtraLayout.Utils.LayoutVisibility.Always == this.agentsLayoutGroup.Visibility)
            {
                DataSet agentDataSet = null;

                // The previous DataSet is released before the new request. If sending fails, the
                // grid ends up bound to null.
                if (null != this.agentsGrid.DataSource && this.agentsGrid.DataSource is DataSet)
                {
                    // The old DataSet is disposed before the grid is unbound. From here until the
                    // reply arrives, the grid has no source.
                    DataSet tmpDs = this.agentsGrid.DataSource as DataSet;
                    tmpDs.Dispose();
                    tmpDs = null;

                    this.agentsGrid.DataSource = null;
                }

                // The request has an empty payload and must be answered. Apart from its first
                // number, it has the same shape as the locked licence request.
                QuickLinkMessage<EmptyPayload> requestAgents = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(),
                    113,
                    254,
                    MustRespondType.MustRespond,
                    new MessageVector(MessageVectorEnum.HubLocal));

                string returnXml;
                // SendMessage returns the reply XML through returnXml. When it returns false,
                // agentDataSet stays null.
                if (this.clientConnection.SendMessage(requestAgents, out returnXml))
                {
                    // The reply XML is parsed as a message that carries a DataSet payload.
                    QuickLinkMessage<DataSetPayload> agentResponseMsg = new QuickLinkMessage<DataSetPayload>(returnXml);
                    agentDataSet = agentResponseMsg.Payload.GetDataSet();
                }

                // When agentDataSet is null the grid shows nothing, but DataMember is still set to
                // Agents.
                this.agentsGrid.DataSource = agentDataSet;
                this.agentsGrid.DataMember = "Agents";
            }
        }

        private void refreshLockedLicenseButton_Click(object sender, EventArgs e)
        {
            this.RefreshLockedLicenseGrid();
        }

        private void RefreshLockedLicenseGrid()
        {
            DataSet lockedDataSet = null;

            // Same dispose-then-unbind step as the agents grid, so a failed request leaves the
            // grid empty rather than showing old rows.
            if (null != this.lockedLicensesGrid.DataSource && this.lockedLicensesGrid.DataSource is DataSet)
            {
                DataSet tmpDs = this.lockedLicensesGrid.DataSource as DataSet;
                tmpDs.Dispose();
                tmpDs = null;

                this.lockedLicensesGrid.DataSource = null;
            }

            // The request has an empty payload, must be answered and is local to the hub. It is
            // sent each time the button is pressed or a LockedLicenseDetected event arrives.
            QuickLinkMessage<EmptyPayload> requestLockedLicense = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(),
                128,
                254,
                MustRespondType.MustRespond,
                new MessageVector(MessageVectorEnum.HubLocal));

            string returnXml;
            if (this.clientConnection.SendMessage(requestLockedLicense, out returnXml))
            {
                QuickLinkMessage<DataSetPayload> lockedLicenseMsg = new QuickLinkMessage<DataSetPayload>(returnXml);
                lockedDataSet = lockedLicenseMsg.Payload.GetDataSet();
            }

            if (null != lockedDataSet)
            {
                this.lockedLicensesGrid.DataSource = lockedDataSet;
                // The first table is bound whatever its name. A non-null result must therefore
                // hold at least one table.
                this.lockedLicensesGrid.DataMember = lockedDataSet.Tables[0].TableName;

                // Columns are regenerated from the reply table on every load. The locked view
                // therefore follows whatever columns that table holds.
                this.lockedLicensesGridView.PopulateColumns(lockedDataSet.Tables[0]);
                XtraGridSpecialInstructions.ApplySpecialInstructions(lockedDataSet.Tables[0], this.lockedLicensesGridView);
                // The caption image shows whether any locked licence rows came back. When the
                // request fails, the image keeps its previous state.
                this.SetLicenseLockedImage(0 < lockedDataSet.Tables[0].Rows.Count);
            }
            else
            {
                // On failure both source and member are cleared. The caption image keeps its last
                // state.
                this.lockedLicensesGrid.DataSource = null;
                this.lockedLicensesGrid.DataMember = null;
            }

            // Columns are fitted even when the grid was just emptied.
            this.lockedLicensesGridView.BestFitColumns();
        }

        private void RefreshSeatsGrid()
        {
            // The seat list and seat counts share one DataSet, so disposing it here also releases
            // what seatCountGrid was showing until it is rebound below.
            if (null != this.seatsGrid.DataSource)
            {
                if (this.seatsGrid.DataSource is DataSet)
                {
                    DataSet tmpDs = this.seatsGrid.DataSource as DataSet;
                    tmpDs.Dispose();
                    tmpDs = null;

                    this.seatsGrid.DataSource = null;
                }
            }

            // The same flag also decides whether the connection detail view is collapsed or
            // expanded.
            bool isInDevMode = this.state.GetState<bool>(StringTable.ReadString(597));

            // The request always names Product.None. Product filtering happens later, in the grid
            // views, through the toolbar.
            RequestUsedSeatDataSetPayload requestSeatsDataSet = new RequestUsedSeatDataSetPayload(Product.None, isInDevMode);

            QuickLinkMessage<RequestUsedSeatDataSetPayload> requestSeatLoc = new QuickLinkMessage<RequestUsedSeatDataSetPayload>(requestSeatsDataSet,
                114,
                254,
                MustRespondType.MustRespond,
                new MessageVector(MessageVectorEnum.HubLocal));

            DataSet seatDataSet = null;
            string returnXml;
            // A false return leaves seatDataSet null. The grids are then bound to null and the
            // toolbar is cleared further down.
            if (this.clientConnection.SendMessage(requestSeatLoc, out returnXml))
            {
                QuickLinkMessage<DataSetPayload> seatConnectionsMsg = new QuickLinkMessage<DataSetPayload>(returnXml);
                seatDataSet = seatConnectionsMsg.Payload.GetDataSet();
            }

            // Both grids bind to the same DataSet under different members. SeatConnections is
            // reached through the detail level set up on seatsGrid.
            this.seatsGrid.DataSource = seatDataSet;
            this.seatsGrid.DataMember = "SeatsInUse";
            this.seatCountGrid.DataSource = seatDataSet;
            this.seatCountGrid.DataMember = "SeatCounts";

            if (null != seatDataSet)
            {
                // A non-null reply must hold the SeatsInUse and SeatConnections tables, because
                // both are indexed by name. Only SeatCounts is checked with Contains.
                this.seatsView.PopulateColumns(seatDataSet.Tables["SeatsInUse"]);
                this.seatConnectionsView.PopulateColumns(seatDataSet.Tables["SeatConnections"]);
                XtraGridSpecialInstructions.ApplySpecialInstructions(seatDataSet.Tables["SeatsInUse"], this.seatsView);
                // Special instructions for the connection columns are applied only in the mode
                // that shows that detail view.
                if (isInDevMode)
                {
                    XtraGridSpecialInstructions.ApplySpecialInstructions(seatDataSet.Tables["SeatConnections"], this.seatConnectionsView);
                }

                // SeatCounts is optional. Without it, the count columns and the product toolbar
                // are left as they were.
                if (seatDataSet.Tables.Contains("SeatCounts"))
                {
                    DataTable countsTable = seatDataSet.Tables["SeatCounts"];
                    this.seatCountView.PopulateColumns(countsTable);
                    XtraGridSpecialInstructions.ApplySpecialInstructions(countsTable, this.seatCountView);

                    this.FillToolbar(countsTable);
                }
            }
            else
            {
                // When the request fails, the whole toolbar is emptied, including the expand,
                // collapse and best fit buttons.
                this.barManager.Items.Clear();
                this.seatsGrid.DataSource = null;
            }

            // Every refresh ends fully expanded, whatever the user had collapsed before.
            this.ExpandAllLicenseInformation();
        }

        private void seatsView_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            // Only a GridView sender is handled. A detail view that is not a GridView is left as
            // it is.
            if (sender is DevExpress.XtraGrid.Views.Grid.GridView)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                // Detail views are created per master row from seatConnectionsView, so their
                // columns are fitted each time a row opens.
                if (null != view.GetDetailView(e.RowHandle, e.RelationIndex) as DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    (view.GetDetailView(e.RowHandle, e.RelationIndex) as DevExpress.XtraGrid.Views.Grid.GridView).BestFitColumns();
                }
            }
        }

        /// <summary>
        /// Sets the locked licence tab's caption to one of two large images.
        /// RefreshLockedLicenseGrid passes true when its reply has at least one row.
        /// </summary>
        private void SetLicenseLockedImage(bool isLocked)
        {
            if (isLocked)
            {
                this.lockedLicensingLayoutGroup.CaptionImage = this.buttonImages.GetImage(@"LicenseLocked.png", ButtonImageSize.Large);
            }
            else
            {
                this.lockedLicensingLayoutGroup.CaptionImage = this.buttonImages.GetImage(@"LicenseNotLocked.png", ButtonImageSize.Large);
            }
        }

        private void SetSimpleView()
        {
            // When this flag is set, the agents tab is hidden, which also stops RefreshAgentGrid
            // from sending requests. The same flag keeps detail rows closed in ExpandView and
            // CollapseView.
            if (this.state.GetState<bool>(StringTable.ReadString(660)))
            {
                this.agentsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                this.agentsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        #endregion

        private void refreshSeatListButton_Click(object sender, EventArgs e)
        {
            // Goes through RefreshStatus, so agents reload as well as seats. Locked licences do
            // not.
            this.RefreshStatus();
        }

        private void disconnectSelectedUserButton_Click(object sender, EventArgs e)
        {
            // Need to get the Selected Row Data
            var selectedSeatRow = GetSelectedSeatDataRow();

            // Without a focused row, the user is told and nothing is sent.
            if (null == selectedSeatRow)
            {
                notification.ShowModal(new ShowMessageEventArgs(
                                           "You must select a row to perform this action.",
                                           MessageType.Information));

                return;
            }

            // Rows from a table that has a QuickLinkServiceId column are not seat user rows, so
            // they are rejected before the role check and before the dialog opens.
            if (selectedSeatRow.Table.Columns.Contains("QuickLinkServiceId"))
            {
                notification.ShowModal(new ShowMessageEventArgs(
                                           "You must select a seat user row to perform this action.",
                                           MessageType.Information));

                return;
            }

            // Get the Product
            Product seatProduct = DorsaVoProductHelper.GetProductFromString(selectedSeatRow.Field<string>("Product"));

            // Verify the current user has seat management rights for this action
            ICurrentUser user = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            // The role check comes after the row checks, so a user without SeatManagement still
            // sees the row-selection messages first.
            if (!user.IsInRole("SeatManagement"))
            {
                notification.ShowModal(new ShowMessageEventArgs("Insufficient Rights to perform this Action:\"Disconnect User\"",
                                                                MessageType.Exclamation));
                return;
            }

            // Get Seat Information Data
            ISeatInformation seatInfo = new SeatInformation();
            // seatInfo is filled from the selected row and is used only to build the simple name
            // shown in the prompt.
            SeatInformationHelper.Clone(seatInfo, selectedSeatRow);

            // Create Message Dialog
            var message = string.Format("{0}:{1}\r\nEnter an optional User Message:",
                                                   DorsaVoProductHelper.DisplayName(seatProduct),
                                                   SeatInformationHelper.GetSimpleName(seatInfo));

            string caption = "Disconnect User";
            string defaultValue = "";
            string userResponseMessage = "";
            // The disconnect goes ahead only on OK. The user message may stay empty.
            if (DialogResult.OK == InputBox.ShowDialog(new InputBoxArgs(null, caption, message, defaultValue, 140), default(InputBoxStringType), ref userResponseMessage))
            {
                // Reads the DataSet bound to the seat grid at the time of the click. Its
                // SeatConnections table must exist for the lookup below.
                var seatDataTable = seatsGrid.DataSource as DataSet;

                // Select all Seat Connections that match the SeatData
                var rows = seatDataTable.Tables["SeatConnections"].Rows.Cast<DataRow>().Where(x => x.Field<Guid>("SeatId") == selectedSeatRow.Field<Guid>("SeatId"));

                // For each connection, Request Client Close.
                foreach (var row in rows)
                {
                    // The endpoint is parsed from the text in the connection row's IPEndPoint
                    // column.
                    IPEndPoint connectionEndPoint = IPSocketHelper.ParseIPEndPoint(row.Field<string>("IPEndPoint"));
                    // Matching is by the SeatId Guid, so every connection row of the seat is
                    // closed. A seat with two connections sends two requests with the same product
                    // and user message.
                    clientConnection.RequestClientForceClose(connectionEndPoint, seatProduct, userResponseMessage);
                }

                // Refresh
                RefreshSeatsGrid();
            }
        }

        private DataRow GetSelectedSeatDataRow()
        {
            // A null result means no usable row is focused. The caller then shows a message and
            // stops.
            var selectedRowView = XtraGridHelper.GetMainGridViewFocusedRowObject<DataRowView>(seatsView);

            // Returns the DataRow behind the focused row view. The caller checks its Table's
            // columns to tell seat rows apart from other rows.
            return null != selectedRowView ? selectedRowView.Row : null;
        }

        /// <summary>
        /// Disposes the designer container, which also disposes barManager because it was created
        /// inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout: three tab pages for seats, locked licences and agents.
        /// seatConnectionsView is registered as the detail level of seatsGrid, and
        /// productFilterToolbar is docked in productFilterBarDock. Control names and texts come
        /// from StringTable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.seatConnectionsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.seatsGrid = new DevExpress.XtraGrid.GridControl();
            this.seatsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.disconnectSelectedUserButton = new DevExpress.XtraEditors.SimpleButton();
            this.refreshSeatListButton = new DevExpress.XtraEditors.SimpleButton();
            this.lockedLicensesGrid = new DevExpress.XtraGrid.GridControl();
            this.lockedLicensesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.refreshLockedLicenseButton = new DevExpress.XtraEditors.SimpleButton();
            this.productFilterBarDock = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.seatCountGrid = new DevExpress.XtraGrid.GridControl();
            this.seatCountView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.agentsGrid = new DevExpress.XtraGrid.GridControl();
            this.agentsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.statusTabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.connectionLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.seatSummaryLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.seatSummaryLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.seatListLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.seatsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.productFilterLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.refreshSeatListLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.disconnectSelectedUserLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lockedLicensingLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lockedLicenseLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.refreshLockedLicenseLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.agentsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.agentsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.productFilterToolbar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.seatConnectionsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicensesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicensesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatCountGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatCountView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatSummaryLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatSummaryLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatListLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productFilterLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshSeatListLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disconnectSelectedUserLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicensingLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicenseLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshLockedLicenseLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // seatConnectionsView
            // 
            this.seatConnectionsView.DefaultRelationIndex = 1;
            this.seatConnectionsView.GridControl = this.seatsGrid;
            this.seatConnectionsView.Name = StringTable.ReadString(2447);
            // 
            // seatsGrid
            // 
            gridLevelNode1.LevelTemplate = this.seatConnectionsView;
            gridLevelNode1.RelationName = StringTable.ReadString(2486);
            this.seatsGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.seatsGrid.Location = new System.Drawing.Point(277, 103);
            this.seatsGrid.MainView = this.seatsView;
            this.seatsGrid.Name = StringTable.ReadString(2517);
            this.seatsGrid.Size = new System.Drawing.Size(516, 321);
            this.seatsGrid.TabIndex = 4;
            this.seatsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.seatsView,
            this.seatConnectionsView});
            // 
            // seatsView
            // 
            this.seatsView.GridControl = this.seatsGrid;
            this.seatsView.Name = StringTable.ReadString(2536);
            this.seatsView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.seatsView_MasterRowExpanded);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.disconnectSelectedUserButton);
            this.layoutControl.Controls.Add(this.refreshSeatListButton);
            this.layoutControl.Controls.Add(this.lockedLicensesGrid);
            this.layoutControl.Controls.Add(this.refreshLockedLicenseButton);
            this.layoutControl.Controls.Add(this.productFilterBarDock);
            this.layoutControl.Controls.Add(this.seatCountGrid);
            this.layoutControl.Controls.Add(this.agentsGrid);
            this.layoutControl.Controls.Add(this.seatsGrid);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = StringTable.ReadString(126);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(454, 277, 250, 350);
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(829, 486);
            this.layoutControl.TabIndex = 1;
            // 
            // disconnectSelectedUserButton
            // 
            this.disconnectSelectedUserButton.Location = new System.Drawing.Point(470, 440);
            this.disconnectSelectedUserButton.Name = StringTable.ReadString(2555);
            this.disconnectSelectedUserButton.Size = new System.Drawing.Size(184, 22);
            this.disconnectSelectedUserButton.StyleController = this.layoutControl;
            this.disconnectSelectedUserButton.TabIndex = 11;
            this.disconnectSelectedUserButton.Text = StringTable.ReadString(2612);
            this.disconnectSelectedUserButton.Click += new System.EventHandler(this.disconnectSelectedUserButton_Click);
            // 
            // refreshSeatListButton
            // 
            this.refreshSeatListButton.Location = new System.Drawing.Point(658, 440);
            this.refreshSeatListButton.Name = StringTable.ReadString(2661);
            this.refreshSeatListButton.Size = new System.Drawing.Size(147, 22);
            this.refreshSeatListButton.StyleController = this.layoutControl;
            this.refreshSeatListButton.TabIndex = 9;
            this.refreshSeatListButton.Text = StringTable.ReadString(2704);
            this.refreshSeatListButton.Click += new System.EventHandler(this.refreshSeatListButton_Click);
            // 
            // lockedLicensesGrid
            // 
            this.lockedLicensesGrid.Location = new System.Drawing.Point(24, 46);
            this.lockedLicensesGrid.MainView = this.lockedLicensesGridView;
            this.lockedLicensesGrid.Name = StringTable.ReadString(2739);
            this.lockedLicensesGrid.Size = new System.Drawing.Size(781, 390);
            this.lockedLicensesGrid.TabIndex = 6;
            this.lockedLicensesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lockedLicensesGridView});
            // 
            // lockedLicensesGridView
            // 
            this.lockedLicensesGridView.GridControl = this.lockedLicensesGrid;
            this.lockedLicensesGridView.Name = StringTable.ReadString(2776);
            this.lockedLicensesGridView.OptionsBehavior.Editable = false;
            this.lockedLicensesGridView.OptionsBehavior.ReadOnly = true;
            this.lockedLicensesGridView.OptionsView.ColumnAutoWidth = false;
            this.lockedLicensesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // refreshLockedLicenseButton
            // 
            this.refreshLockedLicenseButton.Location = new System.Drawing.Point(556, 440);
            this.refreshLockedLicenseButton.Name = StringTable.ReadString(2821);
            this.refreshLockedLicenseButton.Size = new System.Drawing.Size(249, 22);
            this.refreshLockedLicenseButton.StyleController = this.layoutControl;
            this.refreshLockedLicenseButton.TabIndex = 7;
            this.refreshLockedLicenseButton.Text = StringTable.ReadString(2874);
            this.refreshLockedLicenseButton.Click += new System.EventHandler(this.refreshLockedLicenseButton_Click);
            // 
            // productFilterBarDock
            // 
            this.productFilterBarDock.AutoSizeInLayoutControl = false;
            this.productFilterBarDock.CausesValidation = false;
            this.productFilterBarDock.Location = new System.Drawing.Point(22, 44);
            this.productFilterBarDock.MaximumSize = new System.Drawing.Size(0, 26);
            this.productFilterBarDock.MinimumSize = new System.Drawing.Size(0, 26);
            this.productFilterBarDock.Name = StringTable.ReadString(2929);
            this.productFilterBarDock.Size = new System.Drawing.Size(785, 26);
            this.productFilterBarDock.Text = StringTable.ReadString(2970);
            // 
            // seatCountGrid
            // 
            this.seatCountGrid.Location = new System.Drawing.Point(36, 103);
            this.seatCountGrid.MainView = this.seatCountView;
            this.seatCountGrid.Name = StringTable.ReadString(3021);
            this.seatCountGrid.Size = new System.Drawing.Size(208, 321);
            this.seatCountGrid.TabIndex = 6;
            this.seatCountGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.seatCountView});
            // 
            // seatCountView
            // 
            this.seatCountView.GridControl = this.seatCountGrid;
            this.seatCountView.Name = StringTable.ReadString(3048);
            // 
            // agentsGrid
            // 
            this.agentsGrid.Location = new System.Drawing.Point(24, 46);
            this.agentsGrid.MainView = this.agentsView;
            this.agentsGrid.Name = StringTable.ReadString(3075);
            this.agentsGrid.Size = new System.Drawing.Size(781, 416);
            this.agentsGrid.TabIndex = 5;
            this.agentsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.agentsView});
            // 
            // agentsView
            // 
            this.agentsView.GridControl = this.agentsGrid;
            this.agentsView.Name = StringTable.ReadString(3096);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = StringTable.ReadString(222);
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.statusTabbedGroup});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = StringTable.ReadString(3117);
            this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.rootLayoutGroup.Size = new System.Drawing.Size(829, 486);
            this.rootLayoutGroup.Text = StringTable.ReadString(3117);
            this.rootLayoutGroup.TextVisible = false;
            // 
            // statusTabbedGroup
            // 
            this.statusTabbedGroup.CustomizationFormText = StringTable.ReadString(3126);
            this.statusTabbedGroup.Location = new System.Drawing.Point(0, 0);
            this.statusTabbedGroup.Name = StringTable.ReadString(3165);
            this.statusTabbedGroup.SelectedTabPage = this.connectionLayoutGroup;
            this.statusTabbedGroup.SelectedTabPageIndex = 0;
            this.statusTabbedGroup.Size = new System.Drawing.Size(809, 466);
            this.statusTabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.connectionLayoutGroup,
            this.lockedLicensingLayoutGroup,
            this.agentsLayoutGroup});
            this.statusTabbedGroup.Text = StringTable.ReadString(3165);
            // 
            // connectionLayoutGroup
            // 
            this.connectionLayoutGroup.CustomizationFormText = StringTable.ReadString(3200);
            this.connectionLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterItem1,
            this.seatSummaryLayoutGroup,
            this.seatListLayoutGroup,
            this.productFilterLayoutItem,
            this.emptySpaceItem2,
            this.refreshSeatListLayoutItem,
            this.disconnectSelectedUserLayoutItem});
            this.connectionLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.connectionLayoutGroup.Name = StringTable.ReadString(3229);
            this.connectionLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.connectionLayoutGroup.Size = new System.Drawing.Size(785, 420);
            this.connectionLayoutGroup.Text = StringTable.ReadString(3200);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = StringTable.ReadString(3272);
            this.splitterItem1.Location = new System.Drawing.Point(236, 26);
            this.splitterItem1.Name = StringTable.ReadString(3272);
            this.splitterItem1.Size = new System.Drawing.Size(5, 368);
            // 
            // seatSummaryLayoutGroup
            // 
            this.seatSummaryLayoutGroup.CustomizationFormText = StringTable.ReadString(3299);
            this.seatSummaryLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.seatSummaryLayoutItem});
            this.seatSummaryLayoutGroup.Location = new System.Drawing.Point(0, 26);
            this.seatSummaryLayoutGroup.Name = StringTable.ReadString(3322);
            this.seatSummaryLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.seatSummaryLayoutGroup.Size = new System.Drawing.Size(236, 368);
            this.seatSummaryLayoutGroup.Text = StringTable.ReadString(3367);
            // 
            // seatSummaryLayoutItem
            // 
            this.seatSummaryLayoutItem.Control = this.seatCountGrid;
            this.seatSummaryLayoutItem.CustomizationFormText = StringTable.ReadString(313);
            this.seatSummaryLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.seatSummaryLayoutItem.Name = StringTable.ReadString(3392);
            this.seatSummaryLayoutItem.Size = new System.Drawing.Size(212, 325);
            this.seatSummaryLayoutItem.Text = StringTable.ReadString(3392);
            this.seatSummaryLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.seatSummaryLayoutItem.TextToControlDistance = 0;
            this.seatSummaryLayoutItem.TextVisible = false;
            // 
            // seatListLayoutGroup
            // 
            this.seatListLayoutGroup.CustomizationFormText = StringTable.ReadString(3435);
            this.seatListLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.seatsLayoutItem});
            this.seatListLayoutGroup.Location = new System.Drawing.Point(241, 26);
            this.seatListLayoutGroup.Name = StringTable.ReadString(3454);
            this.seatListLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.seatListLayoutGroup.Size = new System.Drawing.Size(544, 368);
            this.seatListLayoutGroup.Text = StringTable.ReadString(3435);
            // 
            // seatsLayoutItem
            // 
            this.seatsLayoutItem.Control = this.seatsGrid;
            this.seatsLayoutItem.CustomizationFormText = StringTable.ReadString(3493);
            this.seatsLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.seatsLayoutItem.Name = StringTable.ReadString(3493);
            this.seatsLayoutItem.Size = new System.Drawing.Size(520, 325);
            this.seatsLayoutItem.Text = StringTable.ReadString(3493);
            this.seatsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.seatsLayoutItem.TextToControlDistance = 0;
            this.seatsLayoutItem.TextVisible = false;
            // 
            // productFilterLayoutItem
            // 
            this.productFilterLayoutItem.Control = this.productFilterBarDock;
            this.productFilterLayoutItem.CustomizationFormText = StringTable.ReadString(3524);
            this.productFilterLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.productFilterLayoutItem.Name = StringTable.ReadString(3524);
            this.productFilterLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.productFilterLayoutItem.Size = new System.Drawing.Size(785, 26);
            this.productFilterLayoutItem.Text = StringTable.ReadString(3524);
            this.productFilterLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.productFilterLayoutItem.TextToControlDistance = 0;
            this.productFilterLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = StringTable.ReadString(381);
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 394);
            this.emptySpaceItem2.Name = StringTable.ReadString(381);
            this.emptySpaceItem2.Size = new System.Drawing.Size(446, 26);
            this.emptySpaceItem2.Text = StringTable.ReadString(381);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // refreshSeatListLayoutItem
            // 
            this.refreshSeatListLayoutItem.Control = this.refreshSeatListButton;
            this.refreshSeatListLayoutItem.CustomizationFormText = StringTable.ReadString(313);
            this.refreshSeatListLayoutItem.Location = new System.Drawing.Point(634, 394);
            this.refreshSeatListLayoutItem.Name = StringTable.ReadString(3571);
            this.refreshSeatListLayoutItem.Size = new System.Drawing.Size(151, 26);
            this.refreshSeatListLayoutItem.Text = StringTable.ReadString(3571);
            this.refreshSeatListLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.refreshSeatListLayoutItem.TextToControlDistance = 0;
            this.refreshSeatListLayoutItem.TextVisible = false;
            // 
            // disconnectSelectedUserLayoutItem
            // 
            this.disconnectSelectedUserLayoutItem.Control = this.disconnectSelectedUserButton;
            this.disconnectSelectedUserLayoutItem.CustomizationFormText = StringTable.ReadString(3622);
            this.disconnectSelectedUserLayoutItem.Location = new System.Drawing.Point(446, 394);
            this.disconnectSelectedUserLayoutItem.Name = StringTable.ReadString(3659);
            this.disconnectSelectedUserLayoutItem.Size = new System.Drawing.Size(188, 26);
            this.disconnectSelectedUserLayoutItem.Text = StringTable.ReadString(3659);
            this.disconnectSelectedUserLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.disconnectSelectedUserLayoutItem.TextToControlDistance = 0;
            this.disconnectSelectedUserLayoutItem.TextVisible = false;
            // 
            // lockedLicensingLayoutGroup
            // 
            this.lockedLicensingLayoutGroup.CustomizationFormText = StringTable.ReadString(3724);
            this.lockedLicensingLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lockedLicenseLayoutItem,
            this.refreshLockedLicenseLayoutItem,
            this.emptySpaceItem1});
            this.lockedLicensingLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.lockedLicensingLayoutGroup.Name = StringTable.ReadString(3755);
            this.lockedLicensingLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.lockedLicensingLayoutGroup.Size = new System.Drawing.Size(785, 420);
            this.lockedLicensingLayoutGroup.Text = StringTable.ReadString(3724);
            // 
            // lockedLicenseLayoutItem
            // 
            this.lockedLicenseLayoutItem.Control = this.lockedLicensesGrid;
            this.lockedLicenseLayoutItem.CustomizationFormText = StringTable.ReadString(3808);
            this.lockedLicenseLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.lockedLicenseLayoutItem.Name = StringTable.ReadString(3808);
            this.lockedLicenseLayoutItem.Size = new System.Drawing.Size(785, 394);
            this.lockedLicenseLayoutItem.Text = StringTable.ReadString(3808);
            this.lockedLicenseLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.lockedLicenseLayoutItem.TextToControlDistance = 0;
            this.lockedLicenseLayoutItem.TextVisible = false;
            // 
            // refreshLockedLicenseLayoutItem
            // 
            this.refreshLockedLicenseLayoutItem.Control = this.refreshLockedLicenseButton;
            this.refreshLockedLicenseLayoutItem.CustomizationFormText = StringTable.ReadString(3855);
            this.refreshLockedLicenseLayoutItem.Location = new System.Drawing.Point(532, 394);
            this.refreshLockedLicenseLayoutItem.Name = StringTable.ReadString(3855);
            this.refreshLockedLicenseLayoutItem.Size = new System.Drawing.Size(253, 26);
            this.refreshLockedLicenseLayoutItem.Text = StringTable.ReadString(3855);
            this.refreshLockedLicenseLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.refreshLockedLicenseLayoutItem.TextToControlDistance = 0;
            this.refreshLockedLicenseLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = StringTable.ReadString(350);
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 394);
            this.emptySpaceItem1.Name = StringTable.ReadString(350);
            this.emptySpaceItem1.Size = new System.Drawing.Size(532, 26);
            this.emptySpaceItem1.Text = StringTable.ReadString(350);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // agentsLayoutGroup
            // 
            this.agentsLayoutGroup.CustomizationFormText = StringTable.ReadString(3916);
            this.agentsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.agentsLayoutItem});
            this.agentsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.agentsLayoutGroup.Name = StringTable.ReadString(3937);
            this.agentsLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.agentsLayoutGroup.Size = new System.Drawing.Size(785, 420);
            this.agentsLayoutGroup.Text = StringTable.ReadString(3916);
            // 
            // agentsLayoutItem
            // 
            this.agentsLayoutItem.Control = this.agentsGrid;
            this.agentsLayoutItem.CustomizationFormText = StringTable.ReadString(3972);
            this.agentsLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.agentsLayoutItem.Name = StringTable.ReadString(3972);
            this.agentsLayoutItem.Size = new System.Drawing.Size(785, 420);
            this.agentsLayoutItem.Text = StringTable.ReadString(3972);
            this.agentsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.agentsLayoutItem.TextToControlDistance = 0;
            this.agentsLayoutItem.TextVisible = false;
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.productFilterToolbar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.productFilterBarDock);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 4;
            // 
            // productFilterToolbar
            // 
            this.productFilterToolbar.BarName = StringTable.ReadString(4005);
            this.productFilterToolbar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.productFilterToolbar.DockCol = 0;
            this.productFilterToolbar.DockRow = 0;
            this.productFilterToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.productFilterToolbar.FloatLocation = new System.Drawing.Point(154, 171);
            this.productFilterToolbar.OptionsBar.AllowQuickCustomization = false;
            this.productFilterToolbar.OptionsBar.DrawDragBorder = false;
            this.productFilterToolbar.OptionsBar.UseWholeRow = true;
            this.productFilterToolbar.StandaloneBarDockControl = this.productFilterBarDock;
            this.productFilterToolbar.Text = StringTable.ReadString(4005);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(829, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 486);
            this.barDockControlBottom.Size = new System.Drawing.Size(829, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 486);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(829, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 486);
            // 
            // HubStatusUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringTable.ReadString(4016);
            this.Size = new System.Drawing.Size(829, 486);
            ((System.ComponentModel.ISupportInitialize)(this.seatConnectionsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicensesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicensesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatCountGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatCountView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatSummaryLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatSummaryLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatListLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productFilterLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshSeatListLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disconnectSelectedUserLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicensingLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockedLicenseLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshLockedLicenseLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
