/*
 * Edits named filters in a DevExpress user control: a list box of FilterItem entries sits on the
 * left, and on the right are a caller-supplied FilterControl and an "Ignore case" check box. After
 * construction, Initialize must be called. It hosts the filter control, subscribes to its
 * FilterChanged event, resolves button images, tooltips, localization and help through
 * CreationFactory, then sets up the buttons, the layout and the list. Selecting a list entry
 * copies its filter string and ignore-case flag into the editors, and every edit is written
 * straight back to the selected entry. When ShowFilterList is false, the list and toolbar are
 * hidden and one FilterItem built from the given filter string is edited instead. Close unhooks
 * the event and detaches the filter control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class FilterEditUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        // Constants
        private const int maxLengthFilterName = 35;
        // Fields
        private IButtonImages buttonImages;
        private Type filterClass;
        private string filterColumns;
        private DevExpress.XtraEditors.FilterControl filterControl;
        /// <summary>
        /// Bound collection behind the list box; its Filters become the list's DataSource, and add,
        /// delete and rename go through it.
        /// </summary>
        private FilterList filterList;
        private ILocalization localization;
        private Form owner;
        private ISuperTip superTip;
        private IHelp help;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem addButton;
        private DevExpress.XtraBars.BarButtonItem deleteButton;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private DevExpress.XtraEditors.ListBoxControl listBox;
        private DevExpress.XtraBars.BarStaticItem filterText;
        private DevExpress.XtraBars.BarButtonItem renameButton;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.CheckEdit ignoreCaseCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem ignoreCaseLayoutItem;

        // Methods
        public FilterEditUserControl()
        {
            InitializeComponent();
            // List mode is the default, so Initialize needs a filterList unless the caller sets
            // this to false before calling it.
            this.ShowFilterList = true;
        }

        /// <summary>
        /// Read by Initialize and most helpers to choose between list mode and single-filter mode,
        /// so it must be set before Initialize and not changed afterwards.
        /// </summary>
        public bool ShowFilterList { get; set; }

        /// <summary>
        /// A positive value opens that help topic on F1; zero or a negative value opens the help
        /// table of contents.
        /// </summary>
        public int HelpContextID { get; set; }

        /// <summary>
        /// Assigned only when Initialize runs in single-filter mode; in that mode every filter and
        /// ignore-case edit is stored here for the caller to read.
        /// </summary>
        public FilterItem SingleFilterItem { get; private set; }

        public void Initialize(Form owner, DevExpress.XtraEditors.FilterControl filterControl, Type filterClass, string filterColumns, FilterList filterList, string filterString)
        {
            // In list mode filterList is checked through GuardAgainst; in single mode filterList
            // is not checked and filterString seeds a new item named "Single Filter".
            if (ShowFilterList)
                GuardAgainst.ArgumentIsNotNull(filterList, "filterList");
            else
                SingleFilterItem = new FilterItem("Single Filter", false, filterString);

            this.owner = owner;
            this.filterControl = filterControl;
            // The handler is removed again in Close, which is why it is wired here on the caller's
            // control rather than in InitializeComponent.
            this.filterControl.FilterChanged += new FilterChangedEventHandler(filterControl_FilterChanged);
            this.filterList = filterList;
            this.filterClass = filterClass;
            this.filterColumns = filterColumns;
            this.buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
            this.superTip = CreationFactory.Factory.GetInterfacedInstance<ISuperTip>();
            this.localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            this.help = CreationFactory.Factory.GetInterfacedInstance<IHelp>();
            // The three setup steps run after the services are resolved because InitializeButtons
            // uses them; InitializeFilterList runs last because it pushes the first item into the
            // filter control assigned above.
            this.InitializeButtons();
            this.InitializeFilterControl();
            this.InitializeFilterList();
        }

        /// <summary>
        /// Unhooks FilterChanged (delegate removal matches on target and method, so a new delegate
        /// instance works) and takes the caller's filter control out of this control's layout.
        /// </summary>
        internal void Close()
        {
            filterControl.FilterChanged -= new FilterChangedEventHandler(filterControl_FilterChanged);
            filterControl.Parent = null;
        }

        private void addButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            string itemName = string.Empty;
            // The validation rule gets filterList and no current item; on OK the entered name is
            // returned through itemName.
            if (InputBox.ShowDialog(new InputBoxArgs(owner, 
                localization.Get<string>("Filter New Filter Prompt", this.GetType()), 
                string.Empty, 
                localization.Get<string>("Filter New Filter Hint", this.GetType()), 
                new FilterNameCustomValidationRule(filterList, null),
                maxLengthFilterName), 
                InputBoxStringType.Normal, ref itemName) == DialogResult.OK)
            {
                // The add and the selection are batched into one list repaint.
                listBox.BeginUpdate();
                try
                {
                    FilterItem newFilterItem = new FilterItem(itemName);
                    filterList.Add(newFilterItem);
                    // Because the list box is bound to filterList, FindItem can locate the new
                    // entry; selecting it raises SelectedIndexChanged, which loads the new item
                    // into the editors.
                    listBox.SelectedIndex = listBox.FindItem(newFilterItem);
                }
                finally
                {
                    listBox.EndUpdate();
                }
                // New filters start with ignore case on; if the check value changes, its
                // EditValueChanged handler stores the flag into the newly selected item.
                this.ignoreCaseCheckEdit.Checked = true;
                SetButtonsEnabled();
                UpdateControls();
            }
        }

        private void deleteButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (listBox.SelectedItem != null)
            {
                if (QpMessageBox.AskQuestionYesNo(owner, string.Format(localization.Get<string>("Filter Delete Filter Confirmation", this.GetType()), listBox.SelectedItem.ToString())) == DialogResult.Yes)
                {
                    listBox.BeginUpdate();
                    try
                    {
                        // The index is remembered before removal so a nearby entry stays selected.
                        // Example: with 3 items, deleting index 2 leaves 2 items and selects index
                        // 1; deleting index 0 keeps index 0, which is now the former second item.
                        int selectedIndex = listBox.SelectedIndex;
                        bool b = this.filterList.Remove((FilterItem)listBox.SelectedItem);
                        if (listBox.ItemCount > 0)
                        {
                            if (selectedIndex > listBox.ItemCount - 1)
                                listBox.SelectedIndex = listBox.ItemCount - 1;
                            else
                                listBox.SelectedIndex = selectedIndex;
                        }
                    }
                    finally
                    {
                        listBox.EndUpdate();
                    }
                    // Once the last item is removed, these calls disable Delete and Rename,
                    // disable the editors and clear the filter string.
                    SetButtonsEnabled();
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Keeps the Delete tooltip text in step with the button state by swapping between the
        /// normal hint and the disabled hint.
        /// </summary>
        private void EnableDeleteButton(bool enabled)
        {
            this.deleteButton.Enabled = enabled;
            if (enabled)
                this.superTip.ChangeContentText(deleteButton.SuperTip, localization.Get<string>("Filter Delete Filter Hint", this.GetType()));
            else
                this.superTip.ChangeContentText(deleteButton.SuperTip, localization.Get<string>("Filter Delete Filter Disabled Hint", this.GetType()));
        }

        private void EnableRenameButton(bool enabled)
        {
            this.renameButton.Enabled = enabled;
            if (enabled)
                this.superTip.ChangeContentText(this.renameButton.SuperTip, localization.Get<string>("Filter Rename Filter Hint", this.GetType()));
            else
                this.superTip.ChangeContentText(this.renameButton.SuperTip, localization.Get<string>("Filter Rename Filter Disabled Hint", this.GetType()));
        }

        /// <summary>
        /// Every change made in the filter control is saved immediately to the current item; there
        /// is no separate save step.
        /// </summary>
        private void filterControl_FilterChanged(object sender, FilterChangedEventArgs e)
        {
            SaveFilterItemChanges();
        }

        private void ignoreCaseCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            SaveFilterItemChanges();
        }

        private void InitializeButtons()
        {
            // List mode gets images and super tips on Add, Rename and Delete. Single mode hides
            // the whole toolbar and the ignore-case row, so case handling in that mode follows
            // SingleFilterItem's initial value.
            if (this.ShowFilterList)
            {
                this.buttonImages.ApplyImageToControl("Filter Add", this.addButton);
                this.addButton.SuperTip = this.superTip.GetButtonSuperTip("Filter Add", this.localization.Get<string>("Filter Add Filter Hint Title", this.GetType()), this.localization.Get<string>("Filter Add Filter Hint", this.GetType()), SuperTipCommonFooter.None);
                this.buttonImages.ApplyImageToControl("Filter Rename", this.renameButton);
                this.renameButton.SuperTip = this.superTip.GetButtonSuperTip("Filter Rename", this.localization.Get<string>("Filter Rename Filter Hint Title", this.GetType()), this.localization.Get<string>("Filter Rename Filter Hint", this.GetType()), SuperTipCommonFooter.None);
                bool b = this.buttonImages.ApplyImageToControl("Filter Delete", this.deleteButton);
                this.deleteButton.SuperTip = this.superTip.GetButtonSuperTip("Filter Delete", this.localization.Get<string>("Filter Delete Filter Hint Title", this.GetType()), this.localization.Get<string>("Filter Delete Filter Hint", this.GetType()), SuperTipCommonFooter.None);
            }
            else
            {
                this.toolBar.Visible = false;
                this.ignoreCaseLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        private void InitializeFilterControl()
        {
            LayoutControlItem filterItem = new LayoutControlItem();
            // The filter control's layout item copies the check box item's padding so both rows
            // line up, and it is added to the same root group.
            filterItem.Padding = new DevExpress.XtraLayout.Utils.Padding(ignoreCaseLayoutItem.Padding.All);
            filterItem.TextVisible = false;
            filterItem.Control = filterControl;
            rootLayoutGroup.Add(filterItem);
        }

        private void InitializeFilterList()
        {
            if (!this.ShowFilterList)
            {
                // Only Panel2, which holds the editors, is shown, so the list box is hidden in
                // single mode.
                splitContainer.PanelVisibility = SplitPanelVisibility.Panel2;
                SyncFilterControlWithItem(SingleFilterItem);
            }
            else
            {
                // The selection handler is unhooked while the DataSource and members are assigned,
                // so rebinding cannot trigger a sync partway through; the finally block reattaches
                // it even if binding throws.
                this.listBox.SelectedIndexChanged -= new EventHandler(this.listBox_SelectedIndexChanged);
                this.listBox.BeginUpdate();
                try
                {
                    this.listBox.DataSource = this.filterList.Filters;
                    this.listBox.DisplayMember = "Name";
                    this.listBox.ValueMember = "Name";
                }
                finally
                {
                    this.listBox.EndUpdate();
                    this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
                }
                // The sync is called explicitly because after binding the index may already be 0,
                // and then setting it raises no change event.
                if (this.filterList.Count > 0)
                {
                    this.listBox.SelectedIndex = 0;
                    SyncFilterControlWithListItem();
                }

                SetButtonsEnabled();
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SyncFilterControlWithListItem();
        }

        private void renameButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null selection, as with an empty list, makes the click do nothing.
            FilterItem selectedItem = (FilterItem)listBox.SelectedItem;
            if (selectedItem != null)
            {
                string selectedItemName = selectedItem.Name;
                // Unlike add, the validation rule receives the item being renamed, and the input
                // box opens with its current name.
                if (InputBox.ShowDialog(new InputBoxArgs(owner, 
                    this.localization.Get<string>("Filter Rename Filter Prompt", this.GetType()),
                    string.Format(this.localization.Get<string>("Filter Rename Filter Value Prompt", this.GetType()), selectedItem.Name),
                    this.localization.Get<string>("Filter New Filter Hint", this.GetType()), 
                    new FilterNameCustomValidationRule(filterList, selectedItem),
                    maxLengthFilterName), 
                    InputBoxStringType.Normal, 
                    ref selectedItemName) == DialogResult.OK)
                {
                    listBox.BeginUpdate();
                    try
                    {
                        // The bound FilterItem is renamed in place; FindItem then reselects it so
                        // the list shows the new name while keeping the same entry selected.
                        selectedItem.Name = selectedItemName;
                        listBox.SelectedIndex = listBox.FindItem(selectedItem);
                    }
                    finally
                    {
                        listBox.EndUpdate();
                    }
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// In single mode both editor values go to SingleFilterItem and the status text is
        /// refreshed. In list mode they go to the selected item if there is one, and UpdateControls
        /// refreshes the status text.
        /// </summary>
        private void SaveFilterItemChanges()
        {
            if (!this.ShowFilterList)
            {
                SingleFilterItem.IgnoreCase = this.ignoreCaseCheckEdit.Checked;
                SingleFilterItem.Filter = this.filterControl.FilterString;
                SetFilterText();
            }
            else
            {
                FilterItem selectedItem = this.listBox.SelectedItem as FilterItem;
                if (selectedItem != null)
                {
                    selectedItem.IgnoreCase = this.ignoreCaseCheckEdit.Checked;
                    selectedItem.Filter = this.filterControl.FilterString;
                }
                UpdateControls();
            }
        }

        private void SetButtonsEnabled()
        {
            // The Delete button's Enabled state stands in for both buttons, so the enable helpers
            // and their tooltip updates run only when the state actually flips. Outside list mode
            // the list box is unbound, its count is 0, and both buttons are disabled.
            if (ShowFilterList && this.listBox.ItemCount > 0)
            {
                if (this.deleteButton.Enabled == false)
                {
                    this.EnableDeleteButton(true);
                    this.EnableRenameButton(true);
                }
            }
            else if (this.listBox.ItemCount == 0)
            {
                if (this.deleteButton.Enabled == true)
                {
                    this.EnableDeleteButton(false);
                    this.EnableRenameButton(false);
                }
            }
        }

        private void SetFilterControlFilterString(string filterString)
        {
            // The filter string is assigned with layout suspended; the finally block resumes
            // layout even if parsing the string throws.
            this.filterControl.SuspendLayout();
            try
            {
                this.filterControl.FilterString = filterString;
            }
            finally
            {
                this.filterControl.ResumeLayout();
            }
        }

        private void SetFilterText()
        {
            // The status bar shows the raw criteria text of the filter control.
            filterText.Caption = filterControl.FilterString;
        }

        private void SyncFilterControlWithItem(FilterItem item)
        {
            // Assigning the filter string can throw CriteriaParserException for unparsable text;
            // callers that load list items catch it.
            SetFilterControlFilterString(item.Filter);
            this.ignoreCaseCheckEdit.Checked = item.IgnoreCase;
            UpdateControls();
        }

        private void SyncFilterControlWithListItem()
        {
            // An unparsable stored filter is logged with its text, and the editor is cleared
            // instead of the exception escaping to the selection handler.
            if (listBox.SelectedItem != null)
            {
                FilterItem item = null;
                try
                {
                    item = (FilterItem)listBox.SelectedItem;
                    SyncFilterControlWithItem(item);
                }
                catch (DevExpress.Data.Filtering.Exceptions.CriteriaParserException exc)
                {
                    if (item == null)
                        EventBroker.LogException("Filter string was null.", exc, LoggerLevel.Error);
                    else
                        EventBroker.LogException(string.Format("Could not parse the following filter string: {0}", item.Filter), exc, LoggerLevel.Error);
                    this.filterControl.FilterString = string.Empty;
                }
            }
            UpdateControls();
        }

        /// <summary>
        /// In list mode the editors are enabled only while at least one filter exists, and an empty
        /// list also clears the filter string. In both modes the status text is refreshed last, so
        /// it shows the result.
        /// </summary>
        private void UpdateControls()
        {
            if (this.ShowFilterList)
            {
                this.filterControl.Enabled = this.listBox.ItemCount > 0;
                this.ignoreCaseCheckEdit.Enabled = filterControl.Enabled;
                if (this.listBox.ItemCount == 0)
                    filterControl.FilterString = string.Empty;
            }
            SetFilterText();
        }

        // Events
        private void FilterEditUserControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Wired to HelpRequested in InitializeComponent; see HelpContextID for how the topic
            // is chosen.
            if (HelpContextID > 0)
                help.ShowHelpByTopicID(this, HelpContextID);
            else
                help.ShowHelpTableOfContents(this);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the BarManager created in InitializeComponent, so disposing it also
            // disposes the bars.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a toolbar with Add, Rename and Delete, a status bar showing filterText, and a
        /// split container with the list box in Panel1 and the layout control holding the
        /// ignore-case check box in Panel2. Event handlers are wired here, including the list box
        /// SelectedIndexChanged that InitializeFilterList unhooks and re-adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.addButton = new DevExpress.XtraBars.BarButtonItem();
            this.renameButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.filterText = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.listBox = new DevExpress.XtraEditors.ListBoxControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.ignoreCaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ignoreCaseLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCaseCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCaseLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar,
            this.statusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addButton,
            this.deleteButton,
            this.filterText,
            this.renameButton});
            this.barManager.MaxItemId = 6;
            this.barManager.StatusBar = this.statusBar;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "Tools";
            this.toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.addButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.deleteButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DisableClose = true;
            this.toolBar.OptionsBar.DisableCustomization = true;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "Tools";
            // 
            // addButton
            // 
            this.addButton.Caption = "Add";
            this.addButton.Id = 0;
            this.addButton.Name = "addButton";
            this.addButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.addButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addButton_ItemClick);
            // 
            // renameButton
            // 
            this.renameButton.Caption = "Rename";
            this.renameButton.Id = 5;
            this.renameButton.Name = "renameButton";
            this.renameButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.renameButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renameButton_ItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Delete";
            this.deleteButton.Id = 2;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteButton_ItemClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Status bar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.filterText)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status bar";
            // 
            // filterText
            // 
            this.filterText.Caption = "Filter text";
            this.filterText.Id = 4;
            this.filterText.Name = "filterText";
            this.filterText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.listBox);
            this.splitContainer.Panel1.Text = "Panel1";
            this.splitContainer.Panel2.Controls.Add(this.layoutControl);
            this.splitContainer.Panel2.Text = "Panel2";
            this.splitContainer.Size = new System.Drawing.Size(520, 313);
            this.splitContainer.SplitterPosition = 238;
            this.splitContainer.TabIndex = 4;
            // 
            // listBox
            // 
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(238, 313);
            this.listBox.TabIndex = 0;
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.ignoreCaseCheckEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(276, 313);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // ignoreCaseCheckEdit
            // 
            this.ignoreCaseCheckEdit.Location = new System.Drawing.Point(12, 12);
            this.ignoreCaseCheckEdit.Name = "ignoreCaseCheckEdit";
            this.ignoreCaseCheckEdit.Properties.Caption = "Ignore case";
            this.ignoreCaseCheckEdit.Size = new System.Drawing.Size(252, 19);
            this.ignoreCaseCheckEdit.StyleController = this.layoutControl;
            this.ignoreCaseCheckEdit.TabIndex = 4;
            this.ignoreCaseCheckEdit.EditValueChanged += new System.EventHandler(this.ignoreCaseCheckEdit_EditValueChanged);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "Root";
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ignoreCaseLayoutItem});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "Root";
            this.rootLayoutGroup.Size = new System.Drawing.Size(276, 313);
            this.rootLayoutGroup.Text = "Root";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // ignoreCaseLayoutItem
            // 
            this.ignoreCaseLayoutItem.Control = this.ignoreCaseCheckEdit;
            this.ignoreCaseLayoutItem.CustomizationFormText = "ignoreCaseLayoutItem";
            this.ignoreCaseLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.ignoreCaseLayoutItem.Name = "ignoreCaseLayoutItem";
            this.ignoreCaseLayoutItem.Size = new System.Drawing.Size(256, 293);
            this.ignoreCaseLayoutItem.Text = "ignoreCaseLayoutItem";
            this.ignoreCaseLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.ignoreCaseLayoutItem.TextToControlDistance = 0;
            this.ignoreCaseLayoutItem.TextVisible = false;
            // 
            // FilterEditUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FilterEditUserControl";
            this.Size = new System.Drawing.Size(520, 362);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FilterEditUserControl_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCaseCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCaseLayoutItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
