/*
 * A split-panel WinForms control built on DevExpress: the left panel holds an organization combo
 * box, a filter bar and a tree list, and the right panel holds a data-bound detail layout. The
 * host sets StoreFilterGroup, StoreFilterName and FilterClassType, then calls Initialize.
 * Initialize hands ApplyFilter to the filter bar as its callback. A chosen filter's text goes into
 * a FilterControl, and dataTree_FilterNode evaluates the resulting criteria against each node's
 * record to show or hide it. Detail edits are tracked through TextChanged handlers that
 * InitializeDetails attaches. The right-click menu calls host delegates and refreshes the list
 * when they return true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class TwoPanelSelectorUserControlBase<T> : XtraUserControl, IUserControl
    {
        /// <summary>
        /// Signature of the add and delete callbacks used by the right-click menu; a true return
        /// makes the menu handler refresh the tree list.
        /// </summary>
        public delegate bool BooleanResultMethod();

        /// <summary>
        /// Prefix joined with a class name by LoadLayout and SaveLayout, giving keys such as
        /// "Settings_Customer" for a class name of "Customer".
        /// </summary>
        private const string LayoutName = "Settings";
        /// <summary>
        /// Created in Initialize, so Initialize must run before any filter is applied. ApplyFilter
        /// writes its FilterString and dataTree_FilterNode reads back the parsed FilterCriteria.
        /// </summary>
        private FilterControl filterControl;
        /// <summary>
        /// Written by FilterDataTreeNodes just before FilterNodes runs and read by
        /// dataTree_FilterNode during that pass.
        /// </summary>
        private bool filterIgnoreCase;
        /// <summary>
        /// The handler SetOrganizationItemsAndEvent attached to the combo box, kept so Close can
        /// detach it.
        /// </summary>
        private EventHandler organizationComboBoxIndexChangedEvent;
        /// <summary>
        /// Set to false by InitializeDetails and to true by any TextChanged from a hooked detail
        /// editor.
        /// </summary>
        private bool detailsAreDirty;
        private IContainer components;
        private DataLayoutControl dataLayoutControl;
        public TreeList dataTree;
        private LayoutControlItem dataTreeLayoutItem;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem1;
        private LayoutControl listLayoutControl;
        private TreeListColumn nameTreeListColumn;
        private SplitContainerControl splitContainerControl;
        private FilterUserControl filterUserControl;
        private LayoutControlItem filterLayoutItem;
        public ComboBoxEdit organizationComboBox;
        private LayoutControlItem organizationControlItem;
        private TreeListColumn treeListSecondaryColumn;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu treeListRightClickMenu;
        private BarButtonItem addNewBarButtonItem;
        private BarButtonItem deleteSelectedBarButtonItem;

        public TwoPanelSelectorUserControlBase()
        {
            // UseOrganizationSorting touches organizationControlItem and the tree columns, so it
            // is set only after InitializeComponent has created them.
            this.InitializeComponent();
            this.UseOrganizationSorting = false;
            this.UsePredefinedRightClickMenu = false;
        }

        public BooleanResultMethod OnAddNewItem { get; set; }

        public BooleanResultMethod OnDeleteSelectedItem { get; set; }

        public bool UsePredefinedRightClickMenu { get; set; }

        public bool DetailsAreDirty
        {
            get { return this.detailsAreDirty; }
        }

        public bool AutoWidthTreeColumns
        {
            get { return this.dataTree.OptionsView.AutoWidth; }

            set { this.dataTree.OptionsView.AutoWidth = value; }
        }

        public DataLayoutControl DataLayoutControl
        {
            get { return this.dataLayoutControl; }
        }

        public Object DetailDataSource
        {
            get { return this.dataLayoutControl.DataSource; }

            set { this.dataLayoutControl.DataSource = value; }
        }

        public LayoutControlItem DetailLayoutItem
        {
            get { return this.layoutControlItem1; }
        }

        public QpDXValidationProvider DetailDxValidationProvider{ get; set; }

        public bool DetailsEnabled
        {
            get { return this.dataLayoutControl.Enabled; }

            // Disabling also drops the data source, so the detail editors stop binding to the
            // record shown last.
            set
            {
                this.dataLayoutControl.Enabled = value;

                if (!value)
                {
                    this.dataLayoutControl.DataSource = null;
                }
            }
        }

        public Type FilterClassType { get; set; }

        public string KeyFieldName
        {
            get { return this.dataTree.KeyFieldName; }

            set { this.dataTree.KeyFieldName = value; }
        }

        public LayoutControl LayoutControl
        {
            get { return this.layoutControl; }
        }

        public Object ListDataSource
        {
            get { return this.dataTree.DataSource; }

            set { this.dataTree.DataSource = value; }
        }

        public String ListDisplayMember
        {
            get { return this.dataTree.DataMember; }

            set { this.dataTree.DataMember = value; }
        }

        /// <summary>
        /// Caption of tree column 0. The getter returns an empty string and the setter does nothing
        /// while the tree has no columns.
        /// </summary>
        public String ListMainColumnCaption
        {
            get
            {
                var result = String.Empty;

                if (this.dataTree.Columns.Count > 0)
                {
                    result = this.dataTree.Columns[0].Caption;
                }
                return result;
            }

            set
            {
                if (this.dataTree.Columns.Count > 0)
                {
                    this.dataTree.Columns[0].Caption = value;
                }
            }
        }

        public String ListMainColumnFieldName
        {
            get
            {
                var result = String.Empty;

                if (this.dataTree.Columns.Count > 0)
                {
                    result = this.dataTree.Columns[0].FieldName;
                }
                return result;
            }

            set
            {
                if (this.dataTree.Columns.Count > 0)
                {
                    this.dataTree.Columns[0].FieldName = value;
                }
            }
        }

        /// <summary>
        /// Column 1 is shown only while its caption is non-empty, and the getter reports an empty
        /// string for a hidden column. For example, setting "" hides the column and a later get
        /// returns "" even though the column keeps that caption.
        /// </summary>
        public String ListSecondaryColumnCaption
        {
            get
            {
                var result = String.Empty;

                if (this.dataTree.Columns.Count > 1)
                {
                    if (this.dataTree.Columns[1].Visible)
                    {
                        result = this.dataTree.Columns[1].Caption;
                    }
                }
                return result;
            }

            set
            {
                if (this.dataTree.Columns.Count > 1)
                {
                    this.dataTree.Columns[1].Caption = value;
                    this.dataTree.Columns[1].Visible = !String.IsNullOrEmpty(value);
                }
            }
        }

        /// <summary>
        /// Same visibility rule as the secondary caption: a null or empty field name hides column
        /// 1, and a non-empty one shows it.
        /// </summary>
        public String ListSecondaryColumnFieldName
        {
            get
            {
                String result = String.Empty;

                if (this.dataTree.Columns.Count > 1)
                {
                    if (this.dataTree.Columns[1].Visible)
                    {
                        result = this.dataTree.Columns[1].FieldName;
                    }
                }
                return result;
            }

            set
            {
                if (this.dataTree.Columns.Count > 1)
                {
                    this.dataTree.Columns[1].FieldName = value;
                    this.dataTree.Columns[1].Visible = !String.IsNullOrEmpty(value);
                }
            }
        }

        public HorzAlignment ListSecondaryColumnHeaderAlignment
        {
            get { return this.dataTree.Columns[1].AppearanceHeader.TextOptions.HAlignment; }

            set { this.dataTree.Columns[1].AppearanceHeader.TextOptions.HAlignment = value; }
        }

        public String ParentFieldName
        {
            get { return this.dataTree.ParentFieldName; }

            set { this.dataTree.ParentFieldName = value; }
        }

        public String StoreFilterGroup { get; set; }

        public String StoreFilterName { get; set; }

        /// <summary>
        /// Reads AllowSort from column 0 only but writes both columns. With no columns the getter
        /// reports false and the setter does nothing.
        /// </summary>
        public bool UseDataTreeSorting
        {
            get
            {
                if (this.dataTree.Columns.Count > 0)
                {
                    return this.dataTree.Columns[0].OptionsColumn.AllowSort;
                }
                return false;
            }

            set
            {
                if (this.dataTree.Columns.Count > 0)
                {
                    this.dataTree.Columns[0].OptionsColumn.AllowSort = value;
                    this.dataTree.Columns[1].OptionsColumn.AllowSort = value;
                }
            }
        }

        public bool UseFiltering
        {
            get { return this.filterLayoutItem.Visible; }

            set { this.filterLayoutItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never; }
        }

        /// <summary>
        /// The getter reads the combo box's own Visible flag, while the setter switches the
        /// visibility of the layout item that wraps it.
        /// </summary>
        public bool UseOrganizationSorting
        {
            get { return this.organizationComboBox.Visible; }

            set
            {
                if (value)
                {
                    this.organizationControlItem.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.organizationControlItem.Visibility = LayoutVisibility.Never;
                }

                if (this.dataTree.Columns.Count > 0)
                {
                    // Column sorting is changed only while it is currently allowed. For example,
                    // with sorting allowed, setting this to true turns AllowSort off on both
                    // columns so the organization choice drives the order.
                    if (this.UseDataTreeSorting)
                    {
                        this.dataTree.Columns[0].OptionsColumn.AllowSort = !value;
                        this.dataTree.Columns[1].OptionsColumn.AllowSort = !value;
                    }
                }
            }
        }

        /// <summary>
        /// Lets derived or host code react to tree focus changes without reaching into dataTree.
        /// Pair each call with the matching Remove method.
        /// </summary>
        public void AddDataTreeAfterFocusNode(NodeEventHandler nodeEventHandler)
        {
            this.dataTree.AfterFocusNode += nodeEventHandler;
        }

        public void AddDataTreeBeforeFocusNode(BeforeFocusNodeEventHandler nodeEventHandler)
        {
            this.dataTree.BeforeFocusNode += nodeEventHandler;
        }

        /// <summary>
        /// Clears a detail editor's error by setting empty text with ErrorType.None. An unknown
        /// field name is ignored, and DetailDxValidationProvider must already be set.
        /// </summary>
        public void ClearDataError(string fieldName)
        {
            Control control = XtraLayoutHelper.GetControlByFieldName(fieldName, this.dataLayoutControl);

            if (control != null)
            {
                this.DetailDxValidationProvider.SetControlError(control, String.Empty, ErrorType.None);
            }
        }

        /// <summary>
        /// Detaches the given handler if there is one, and always forgets the stored handler so a
        /// later Close will not detach anything.
        /// </summary>
        public void ClearEvents(EventHandler indexChangedEvent)
        {
            if (indexChangedEvent != null)
            {
                this.organizationComboBox.SelectedIndexChanged -= indexChangedEvent;
            }
            this.organizationComboBoxIndexChangedEvent = null;
        }

        /// <summary>
        /// Detaches the stored combo box handler and removes the control from its parent; it does
        /// not dispose the control.
        /// </summary>
        public void Close()
        {
            if (this.organizationComboBoxIndexChangedEvent != null)
            {
                this.organizationComboBox.SelectedIndexChanged -= this.organizationComboBoxIndexChangedEvent;
            }
            this.Parent = null;
        }

        /// <summary>
        /// Empty hook for derived controls to release their own resources.
        /// </summary>
        public virtual void Finalization()
        {
        }

        public LayoutControlItem GetLayoutControlItem(string fieldName)
        {
            return XtraLayoutHelper.GetItemByFieldName(fieldName, this.dataLayoutControl);
        }

        /// <summary>
        /// Looks for the node that will take focus once the focused one is gone, trying the next
        /// visible node first and then the previous one. For example, with visible nodes A, B and C
        /// and focus on C, it returns A? No: it returns B's ID, since C has no next visible node.
        /// It returns Guid.Empty when there is no focus, no neighbour, or a null value in that
        /// field.
        /// </summary>
        public Guid GetNextSelectedItemUniqueID(String fieldName)
        {
            if (this.dataTree.FocusedNode != null)
            {
                var node = this.dataTree.FocusedNode.NextVisibleNode ?? this.dataTree.FocusedNode.PrevVisibleNode;
                var result = node != null ? node.GetValue(fieldName) : null;
                if (result != null)
                {
                    return (Guid) result;
                }
            }
            return Guid.Empty;
        }

        public Guid GetSelectedItemUniqueID(String fieldName)
        {
            return this.GetSelectedItemUniqueID(fieldName, false);
        }

        /// <summary>
        /// A focused node with a null field value returns Guid.Empty without logging. Only the
        /// no-focus case logs a warning, and only when okIfNoFocusedNode is false.
        /// </summary>
        public Guid GetSelectedItemUniqueID(String fieldName, bool okIfNoFocusedNode)
        {
            if (this.dataTree.FocusedNode != null)
            {
                var result = this.dataTree.FocusedNode.GetValue(fieldName);
                if (result != null)
                {
                    return (Guid) result;
                }
                return Guid.Empty;
            }

            if (!okIfNoFocusedNode)
            {
                EventBroker.Log(String.Format(@"Unique ID Field, {0}, is invalid", fieldName), LoggerLevel.Warn);
            }
            return Guid.Empty;
        }

        public virtual void Initialize()
        {
            // These three properties must be set before Initialize; the guards reject a null or
            // empty group or name and a null filter class type.
            GuardAgainst.ValueIsNullOrEmpty(this.StoreFilterGroup, "StoreFilterGroup");
            GuardAgainst.ValueIsNullOrEmpty(this.StoreFilterName, "StoreFilterName");
            GuardAgainst.ValueIsNull(this.FilterClassType, "FilterClassType");

            // Reads an optional field named FilterText from the filter class. GetValue(null) suits
            // a static field, and a missing field yields an empty default filter string.
            System.Reflection.FieldInfo filterText = this.FilterClassType.GetField("FilterText");
            var filterValue = filterText == null ? String.Empty : (string) filterText.GetValue(null);

            this.filterControl = new FilterControl();

            // ApplyFilter is passed as the filter bar's callback, so filter choices made there
            // come back through ApplyFilter.
            this.filterUserControl.Initialize(this.ApplyFilter, this.FilterClassType, filterValue,
                                              this.StoreFilterGroup, this.StoreFilterName);

            this.filterLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            // Fixes the filter row's height to the filter bar's maximum height plus the item's
            // padding and spacing. For example, a MaximumHeight of 27 with top and bottom padding
            // of 2 and no spacing gives 31. The width may range from 0 to 1000.
            this.filterLayoutItem.MaxSize = new Size(1000,
                                                     this.filterUserControl.MaximumHeight + this.filterLayoutItem.Padding.Top +
                                                     this.filterLayoutItem.Padding.Bottom + this.filterLayoutItem.Spacing.Top +
                                                     this.filterLayoutItem.Spacing.Bottom);
            // Setting the minimum height equal to the maximum keeps the row from stretching or
            // shrinking vertically.
            this.filterLayoutItem.MinSize = new Size(0, this.filterLayoutItem.MaxSize.Height);

            this.dataTree.FilterNode += this.dataTree_FilterNode;

            this.organizationComboBox.Visible = this.UseOrganizationSorting;

            this.Focus();
        }

        /// <summary>
        /// Resets the dirty flag and hooks TextChanged on every direct child of the detail layout
        /// that is a TextEdit, which also matches DevExpress editors derived from TextEdit.
        /// </summary>
        public void InitializeDetails()
        {
            this.detailsAreDirty = false;

            foreach (Control control in this.dataLayoutControl.Controls)
            {
                if (control is TextEdit)
                {
                    (control as TextEdit).TextChanged += this.DetailsControlTextChangedEvent;
                }
            }
        }

        private void DetailsControlTextChangedEvent(Object sender, EventArgs e)
        {
            this.detailsAreDirty = true;
        }

        /// <summary>
        /// Restores the splitter layout stored under "Settings_&lt;className&gt;". The
        /// factory-supplied manager is released in finally even if loading throws.
        /// </summary>
        public void LoadLayout(string className)
        {
            var layoutManager = CreationFactory.Factory.Get<UxLayoutManager>();

            try
            {
                layoutManager.LoadLayout(String.Format("{0}_{1}", LayoutName, className), this.splitContainerControl);
            }
            finally
            {
                CreationFactory.Factory.Release(layoutManager);
            }
        }

        public void PostActiveControlChanges()
        {
            XtraEditorsHelper.PostControlChanges(this.ActiveControl);
        }

        public void RefreshList()
        {
            this.dataTree.RefreshDataSource();
        }

        public void RemoveDataTreeAfterFocusNode(NodeEventHandler nodeEventHandler)
        {
            this.dataTree.AfterFocusNode -= nodeEventHandler;
        }

        public void RemoveDataTreeBeforeFocusNode(BeforeFocusNodeEventHandler nodeEventHandler)
        {
            this.dataTree.BeforeFocusNode -= nodeEventHandler;
        }

        /// <summary>
        /// Sets error text and type on the editor bound to fieldName. Unknown field names are
        /// ignored.
        /// </summary>
        public void SetDataError(string fieldName, string errorText, ErrorType errorType)
        {
            Control control = XtraLayoutHelper.GetControlByFieldName(fieldName, this.dataLayoutControl);

            if (control != null)
            {
                this.DetailDxValidationProvider.SetControlError(control, errorText, errorType);
            }
        }

        /// <summary>
        /// A CheckEdit shows its caption in its own text, so the layout item's label is cleared to
        /// avoid showing the caption twice. Other editors use the layout label. Unknown field names
        /// are logged as errors.
        /// </summary>
        public void SetDetailCaption(string fieldName, string caption)
        {
            LayoutControlItem layoutControlItem = XtraLayoutHelper.GetItemByFieldName(fieldName, this.dataLayoutControl);

            if (layoutControlItem != null)
            {
                if (layoutControlItem.Control is CheckEdit)
                {
                    layoutControlItem.Control.Text = caption;
                    layoutControlItem.Text = String.Empty;
                }
                else
                {
                    layoutControlItem.Text = caption;
                }
            }
            else
            {
                EventBroker.Log(String.Format(@"FieldName, {0}, not found in DataLayoutControl", fieldName),
                                LoggerLevel.Error);
            }
        }

        /// <summary>
        /// Replaces the combo box items with the given list, selects defaultSelection, and then
        /// attaches the handler.
        /// </summary>
        public void SetOrganizationItemsAndEvent(List<String> items, EventHandler indexChangedEvent,
                                                 string defaultSelection)
        {
            this.organizationComboBox.Properties.Items.Clear();
            this.organizationComboBoxIndexChangedEvent = indexChangedEvent;

            foreach (String item in items)
            {
                this.organizationComboBox.Properties.Items.Add(item);
            }
            // IndexOf returns -1 when defaultSelection is not in the list, which leaves nothing
            // selected.
            this.organizationComboBox.SelectedIndex = this.organizationComboBox.Properties.Items.IndexOf(defaultSelection);

            // The handler is attached only after the initial selection, so setting the default
            // does not raise it.
            if (this.organizationComboBoxIndexChangedEvent != null)
            {
                this.organizationComboBox.SelectedIndexChanged += this.organizationComboBoxIndexChangedEvent;
            }
        }

        /// <summary>
        /// A value not in the list gives index -1 and clears the selection. Any attached
        /// index-changed handler sees this change like a user selection.
        /// </summary>
        public void SetOrganizationSelectedStringValue(String selectedValue)
        {
            this.organizationComboBox.SelectedIndex = this.organizationComboBox.Properties.Items.IndexOf(selectedValue);
        }
        /// <summary>
        /// Convert.ToString turns a null SelectedItem into an empty string.
        /// </summary>
        public String GetOrganizationSelectedStringValue()
        {
            return Convert.ToString(this.organizationComboBox.SelectedItem);
        }

        /// <summary>
        /// Attaches a validation rule to the editor bound to fieldName. A missing editor is logged
        /// as an error and skipped.
        /// </summary>
        public void SetValidationRule(String fieldName, ValidationRule rule)
        {
            Control control = XtraLayoutHelper.GetControlByFieldName(fieldName, this.dataLayoutControl);

            if (control == null)
            {
                EventBroker.Log(String.Format(@"FieldName, {0}, not found in DataLayoutControl", fieldName),
                                LoggerLevel.Error);
                return;
            }

            this.DetailDxValidationProvider.SetValidationRule(control, rule);
        }

        /// <summary>
        /// Only LayoutControlItem entries carry an editor, so groups and other layout items are
        /// skipped before each bound control's changes are undone.
        /// </summary>
        public void UndoDetails()
        {
            foreach (BaseLayoutItem item in this.dataLayoutControl.Items)
            {
                if (!(item is LayoutControlItem))
                {
                    continue;
                }

                XtraEditorsHelper.UndoChanges((item as LayoutControlItem).Control);
            }
        }

        /// <summary>
        /// BestFit is skipped under AutoWidth because AutoWidth already sizes the columns to fill
        /// the tree's width.
        /// </summary>
        public void BestFitColumns()
        {
            if (!this.AutoWidthTreeColumns)
            {
                this.dataTree.BestFitColumns();
            }
        }

        /// <summary>
        /// Returns the editor's display text, or an empty string when no editor is bound to
        /// fieldName.
        /// </summary>
        public String GetFieldValue(String fieldName)
        {
            Control control = XtraLayoutHelper.GetControlByFieldName(fieldName, this.dataLayoutControl);

            if (control != null)
            {
                return control.Text;
            }

            return String.Empty;
        }

        public void SaveLayout(string className)
        {
            var layoutManager = CreationFactory.Factory.Get<UxLayoutManager>();

            try
            {
                layoutManager.SaveLayout(String.Format(@"{0}_{1}", LayoutName, className), this.splitContainerControl);
            }
            finally
            {
                CreationFactory.Factory.Release(layoutManager);
            }
        }

        /// <summary>
        /// Focuses the node whose UniqueID equals uid and returns true. Otherwise it focuses the
        /// most recently seen visible node and returns false.
        /// </summary>
        public bool SelectNodeFromUniqueID(Guid uid)
        {
            bool result = false;
            TreeListNode firstvisible = null;

            foreach (TreeListNode node in this.dataTree.Nodes)
            {
                // Despite its name, firstvisible is overwritten on every visible node, so it holds
                // the latest visible node met so far.
                if (node.Visible == true)
                {
                    firstvisible = node;
                }
                // Every node's UniqueID value must be a Guid for this cast to succeed.
                var id = (Guid) node.GetValue("UniqueID");

                if (id == uid)
                {
                    this.dataTree.FocusedNode = node;
                    result = true;

                    // The loop stops at a match only if a visible node has already been seen.
                    // Otherwise it keeps scanning, and focus stays on the match unless a later
                    // node also matches.
                    if (firstvisible != null)
                    {
                        break;
                    }
                }
            }

            // For example, with visible nodes A and B and no match, focus goes to B.
            if (!result && firstvisible != null)
            {
                this.dataTree.FocusedNode = firstvisible;
            }

            return result;
        }
        /// <summary>
        /// Callback from the filter bar. A null filterItem clears the filter, with case-sensitive
        /// matching. The focused node is captured first because FilterDataTreeNodes moves focus to
        /// the first visible node.
        /// </summary>
        private void ApplyFilter(FilterItem filterItem)
        {
            String filterText = String.Empty;
            bool ignoreCase = false;
            TreeListNode focusedNode = this.dataTree.FocusedNode;

            if (filterItem != null)
            {
                filterText = filterItem.Filter;
                ignoreCase = filterItem.IgnoreCase;
            }

            // Assigning the string lets filterControl parse it into the FilterCriteria that
            // dataTree_FilterNode evaluates.
            this.filterControl.FilterString = filterText;

            this.FilterDataTreeNodes(ignoreCase);

            // The previous selection is restored if it survived the filter. For example, if B was
            // focused and still matches, focus returns to B and not the first node.
            if (focusedNode != null && focusedNode.Visible)
            {
                this.dataTree.SetFocusedNode(focusedNode);
            }
            else
            {
                this.SetFirstVisibleFocusedNode();
            }
        }

        /// <summary>
        /// Runs for each node during FilterNodes. With null criteria the event is left unhandled,
        /// so the tree's default filtering decides visibility.
        /// </summary>
        private void dataTree_FilterNode(object sender, FilterNodeEventArgs e)
        {
            // A null node is marked handled so that no further filtering is attempted for it.
            if (e.Node == null)
            {
                e.Handled = true;
                return;
            }
            CriteriaOperator filterCriteria = this.filterControl.FilterCriteria;

            if (!ReferenceEquals(filterCriteria, null))
            {
                var rec = this.dataTree.GetDataRecordByNode(e.Node);
                // The evaluator's last argument is the case-sensitive flag, hence the negation:
                // ignore case true means a case-insensitive comparison.
                var ev = new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(rec.GetType()), filterCriteria,
                                                 !this.filterIgnoreCase);
                var visible = (bool) ev.Evaluate(rec);
                e.Node.Visible = visible;
                e.Handled = true;
            }
        }
        /// <summary>
        /// The case flag is stored before FilterNodes so the FilterNode handler reads the value for
        /// this pass. BeginUpdate and EndUpdate in try/finally make sure painting resumes even if
        /// filtering throws.
        /// </summary>
        private void FilterDataTreeNodes(bool ignoreCase)
        {
            this.dataTree.BeginUpdate();

            try
            {
                this.filterIgnoreCase = ignoreCase;
                this.dataTree.FilterNodes();
            }
            finally
            {
                this.dataTree.EndUpdate();
            }
            // After filtering, focus moves to the first visible node, since the old focused node
            // may now be hidden.
            this.SetFirstVisibleFocusedNode();
        }

        /// <summary>
        /// Scans the tree's Nodes collection in order and focuses the first visible node. If none
        /// is visible, focus is left unchanged.
        /// </summary>
        private void SetFirstVisibleFocusedNode()
        {
            TreeListNode firstVisibleNode = null;

            foreach (TreeListNode n in this.dataTree.Nodes)
            {
                if (n.Visible == true)
                {
                    firstVisibleNode = n;
                    break;
                }
            }

            if (firstVisibleNode != null)
            {
                this.dataTree.SetFocusedNode(firstVisibleNode);
            }
        }

        /// <summary>
        /// Reads display text from the "Name" field of the focused node, or returns an empty string
        /// when nothing is focused.
        /// </summary>
        public String GetFocusedNodeCaption()
        {
            var result = String.Empty;

            if (this.dataTree.FocusedNode != null)
            {
                result = this.dataTree.FocusedNode.GetDisplayText("Name");
            }
            return result;
        }

        public String GetCurrentFilterName()
        {
            var result = String.Empty;

            FilterItem filterItem = this.filterUserControl.GetCurrentFilterItem();

            if (filterItem != null)
            {
                result = filterItem.Name;
            }
            return result;
        }

        /// <summary>
        /// A null or empty name leaves the current filter as it is.
        /// </summary>
        public void SetCurrentFilter(String filterName)
        {
            if (!String.IsNullOrEmpty(filterName))
            {
                this.filterUserControl.SetCurrentFilter(filterName);
            }
        }

        /// <summary>
        /// Overridable hook that the add and delete menu handlers call first. A false result stops
        /// the host callback from running.
        /// </summary>
        public virtual bool Validate()
        {
            var result = base.Validate();
            return result;
        }

        /// <summary>
        /// Runs the host's add callback only if one is set and validation passes. The list is
        /// refreshed only when the callback reports success.
        /// </summary>
        private void addNewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.OnAddNewItem != null)
            {
                if (this.Validate())
                {
                    if (this.OnAddNewItem())
                    {
                        this.RefreshList();
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as add: delegate present, validation passes, and a refresh only when the
        /// delete callback returns true.
        /// </summary>
        private void deleteSelectedBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.OnDeleteSelectedItem != null)
            {
                if (this.Validate())
                {
                    if (this.OnDeleteSelectedItem())
                    {
                        this.RefreshList();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the add/delete menu only when UsePredefinedRightClickMenu is set, on a
        /// right-button release with no modifier keys and with the tree in Regular state, not
        /// editing or dragging. MousePosition is in screen coordinates, which the popup expects.
        /// </summary>
        private void dataTree_MouseUp(Object sender, MouseEventArgs e)
        {
            if (this.UsePredefinedRightClickMenu)
            {
                var tree = sender as TreeList;

                if (e.Button == MouseButtons.Right && Control.ModifierKeys == 0 && tree.State == TreeListState.Regular)
                {
                    this.treeListRightClickMenu.ShowPopup(MousePosition);
                }
            }
        }

        /// <summary>
        /// The components container owns barManager and the popup menu, so disposing it releases
        /// them along with the control.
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
        /// Builds the control tree: the split container with the list layout on the left and the
        /// detail layout on the right. The default tree columns are bound to "Name" and "Date
        /// Added", the FilterNode and MouseUp handlers are wired, and the bar manager and popup
        /// menu provide the add and delete items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainerControl = new SplitContainerControl();
            this.listLayoutControl = new LayoutControl();
            this.organizationComboBox = new ComboBoxEdit();
            this.filterUserControl = new FilterUserControl();
            this.dataTree = new TreeList();
            this.nameTreeListColumn = new TreeListColumn();
            this.treeListSecondaryColumn = new TreeListColumn();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.dataTreeLayoutItem = new LayoutControlItem();
            this.filterLayoutItem = new LayoutControlItem();
            this.organizationControlItem = new LayoutControlItem();
            this.layoutControl = new LayoutControl();
            this.dataLayoutControl = new DataLayoutControl();
            this.layoutControlGroup2 = new LayoutControlGroup();
            this.layoutControlGroup3 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.barManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.addNewBarButtonItem = new BarButtonItem();
            this.deleteSelectedBarButtonItem = new BarButtonItem();
            this.treeListRightClickMenu = new PopupMenu(this.components);
            ((ISupportInitialize) (this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((ISupportInitialize) (this.listLayoutControl)).BeginInit();
            this.listLayoutControl.SuspendLayout();
            ((ISupportInitialize) (this.organizationComboBox.Properties)).BeginInit();
            ((ISupportInitialize) (this.dataTree)).BeginInit();
            ((ISupportInitialize) (this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize) (this.dataTreeLayoutItem)).BeginInit();
            ((ISupportInitialize) (this.filterLayoutItem)).BeginInit();
            ((ISupportInitialize) (this.organizationControlItem)).BeginInit();
            ((ISupportInitialize) (this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize) (this.dataLayoutControl)).BeginInit();
            ((ISupportInitialize) (this.layoutControlGroup2)).BeginInit();
            ((ISupportInitialize) (this.layoutControlGroup3)).BeginInit();
            ((ISupportInitialize) (this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize) (this.barManager)).BeginInit();
            ((ISupportInitialize) (this.treeListRightClickMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = DockStyle.Fill;
            this.splitContainerControl.Location = new Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            // 
            // splitContainerControl.Panel1
            // 
            this.splitContainerControl.Panel1.Controls.Add(this.listLayoutControl);
            this.splitContainerControl.Panel1.Text = "Panel1";
            // 
            // splitContainerControl.Panel2
            // 
            this.splitContainerControl.Panel2.Controls.Add(this.layoutControl);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new Size(584, 475);
            this.splitContainerControl.SplitterPosition = 178;
            this.splitContainerControl.TabIndex = 0;
            this.splitContainerControl.Text = "splitContainerControl1";
            // 
            // listLayoutControl
            // 
            this.listLayoutControl.AllowCustomizationMenu = false;
            this.listLayoutControl.Controls.Add(this.organizationComboBox);
            this.listLayoutControl.Controls.Add(this.filterUserControl);
            this.listLayoutControl.Controls.Add(this.dataTree);
            this.listLayoutControl.Dock = DockStyle.Fill;
            this.listLayoutControl.Location = new Point(0, 0);
            this.listLayoutControl.Name = "titleLayoutControl";
            this.listLayoutControl.Root = this.layoutControlGroup1;
            this.listLayoutControl.Size = new Size(178, 475);
            this.listLayoutControl.TabIndex = 0;
            this.listLayoutControl.Text = "layoutControl1";
            // 
            // organizationComboBox
            // 
            this.organizationComboBox.Location = new Point(77, 12);
            this.organizationComboBox.Name = "organizationComboBox";
            this.organizationComboBox.Properties.Buttons.AddRange(new[]
                                                                        {
                                                                            new EditorButton(ButtonPredefines.
                                                                                                 Combo)
                                                                        });
            this.organizationComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.organizationComboBox.Size = new Size(89, 20);
            this.organizationComboBox.StyleController = this.listLayoutControl;
            this.organizationComboBox.TabIndex = 7;
            // 
            // filterUserControl
            // 
            this.filterUserControl.HelpContextID = -1;
            this.filterUserControl.Location = new Point(12, 36);
            this.filterUserControl.Name = "filterUserControl";
            this.filterUserControl.Size = new Size(154, 27);
            this.filterUserControl.TabIndex = 6;
            //
            // dataTree
            // 
            this.dataTree.Appearance.FocusedCell.BackColor = SystemColors.Highlight;
            this.dataTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.dataTree.Columns.AddRange(new[]
                                     {
                                         this.nameTreeListColumn,
                                         this.treeListSecondaryColumn
                                     });
            this.dataTree.Location = new Point(10, 65);
            this.dataTree.Name = "dataTree";
            this.dataTree.OptionsBehavior.EnableFiltering = true;
            this.dataTree.OptionsView.ShowButtons = false;
            this.dataTree.OptionsView.ShowIndicator = false;
            this.dataTree.OptionsView.ShowRoot = false;
            this.dataTree.ParentFieldName = "";
            this.dataTree.Size = new Size(158, 400);
            this.dataTree.TabIndex = 5;
            this.dataTree.FilterNode += this.dataTree_FilterNode;
            this.dataTree.MouseUp += this.dataTree_MouseUp;
            // 
            // filterTreeListColumn
            // 
            this.nameTreeListColumn.Caption = "Name";
            this.nameTreeListColumn.FieldName = "Name";
            this.nameTreeListColumn.Name = "filterTreeListColumn";
            this.nameTreeListColumn.OptionsColumn.AllowEdit = false;
            this.nameTreeListColumn.OptionsColumn.ReadOnly = true;
            this.nameTreeListColumn.Visible = true;
            this.nameTreeListColumn.VisibleIndex = 0;
            // 
            // secondaryTreeListColumn
            // 
            this.treeListSecondaryColumn.Caption = "Date Added";
            this.treeListSecondaryColumn.FieldName = "Date Added";
            this.treeListSecondaryColumn.Name = "secondaryTreeListColumn";
            this.treeListSecondaryColumn.OptionsColumn.AllowEdit = false;
            this.treeListSecondaryColumn.OptionsColumn.ReadOnly = true;
            this.treeListSecondaryColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
                                              {
                                                  this.dataTreeLayoutItem,
                                                  this.filterLayoutItem,
                                                  this.organizationControlItem
                                              });
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(178, 475);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // dataTreeLayoutItem
            // 
            this.dataTreeLayoutItem.Control = this.dataTree;
            this.dataTreeLayoutItem.CustomizationFormText = "dataTreeLayoutItem";
            this.dataTreeLayoutItem.Location = new Point(0, 55);
            this.dataTreeLayoutItem.Name = "dataTreeLayoutItem";
            this.dataTreeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.dataTreeLayoutItem.Size = new Size(158, 400);
            this.dataTreeLayoutItem.Text = "dataTreeLayoutItem";
            this.dataTreeLayoutItem.TextSize = new Size(0, 0);
            this.dataTreeLayoutItem.TextToControlDistance = 0;
            this.dataTreeLayoutItem.TextVisible = false;
            // 
            // filterLayoutItem
            // 
            this.filterLayoutItem.Control = this.filterUserControl;
            this.filterLayoutItem.CustomizationFormText = "Filter";
            this.filterLayoutItem.Location = new Point(0, 24);
            this.filterLayoutItem.Name = "filterLayoutItem";
            this.filterLayoutItem.Size = new Size(158, 31);
            this.filterLayoutItem.Text = "Filter";
            this.filterLayoutItem.TextSize = new Size(0, 0);
            this.filterLayoutItem.TextToControlDistance = 0;
            this.filterLayoutItem.TextVisible = false;
            // 
            // organizationLayoutItem
            // 
            this.organizationControlItem.Control = this.organizationComboBox;
            this.organizationControlItem.CustomizationFormText = "organizationLayoutItem";
            this.organizationControlItem.Location = new Point(0, 0);
            this.organizationControlItem.Name = "organizationLayoutItem";
            this.organizationControlItem.Size = new Size(158, 24);
            this.organizationControlItem.Text = "Organization";
            this.organizationControlItem.TextSize = new Size(61, 13);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.dataLayoutControl);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup3;
            this.layoutControl.Size = new Size(400, 475);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // dataLayoutControl
            // 
            this.dataLayoutControl.AllowCustomizationMenu = false;
            this.dataLayoutControl.Location = new Point(10, 10);
            this.dataLayoutControl.Name = "dataLayoutControl";
            this.dataLayoutControl.Root = this.layoutControlGroup2;
            this.dataLayoutControl.Size = new Size(380, 455);
            this.dataLayoutControl.TabIndex = 0;
            this.dataLayoutControl.Text = "layoutControl1";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Location = new Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new Size(380, 455);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {this.layoutControlItem1});
            this.layoutControlGroup3.Location = new Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new Size(400, 475);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dataLayoutControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new Size(380, 455);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[]
                                               {
                                                   this.addNewBarButtonItem,
                                                   this.deleteSelectedBarButtonItem
                                               });
            this.barManager.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(584, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 475);
            this.barDockControlBottom.Size = new Size(584, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 475);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(584, 0);
            this.barDockControlRight.Size = new Size(0, 475);
            // 
            // addNewBarButtonItem
            // 
            this.addNewBarButtonItem.Caption = "&Add New...";
            this.addNewBarButtonItem.Id = 0;
            this.addNewBarButtonItem.Name = "addNewBarButtonItem";
            this.addNewBarButtonItem.ItemClick += this.addNewBarButtonItem_ItemClick;
            // 
            // deleteSelectedBarButtonItem
            // 
            this.deleteSelectedBarButtonItem.Caption = "&Delete Selected";
            this.deleteSelectedBarButtonItem.Id = 1;
            this.deleteSelectedBarButtonItem.Name = "deleteSelectedBarButtonItem";
            this.deleteSelectedBarButtonItem.ItemClick += this.deleteSelectedBarButtonItem_ItemClick;
            // 
            // treeListRightClickMenu
            // 
            this.treeListRightClickMenu.LinksPersistInfo.AddRange(new[]
                                                      {
                                                          new LinkPersistInfo(this.addNewBarButtonItem),
                                                          new LinkPersistInfo(this.deleteSelectedBarButtonItem)
                                                      });
            this.treeListRightClickMenu.Manager = this.barManager;
            this.treeListRightClickMenu.Name = "treeListRightClickMenu";
            // 
            // TwoPanelSelectorUserControlBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TwoPanelSelectorUserControlBase";
            this.Size = new Size(584, 475);
            ((ISupportInitialize) (this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((ISupportInitialize) (this.listLayoutControl)).EndInit();
            this.listLayoutControl.ResumeLayout(false);
            ((ISupportInitialize) (this.organizationComboBox.Properties)).EndInit();
            ((ISupportInitialize) (this.dataTree)).EndInit();
            ((ISupportInitialize) (this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize) (this.dataTreeLayoutItem)).EndInit();
            ((ISupportInitialize) (this.filterLayoutItem)).EndInit();
            ((ISupportInitialize) (this.organizationControlItem)).EndInit();
            ((ISupportInitialize) (this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize) (this.dataLayoutControl)).EndInit();
            ((ISupportInitialize) (this.layoutControlGroup2)).EndInit();
            ((ISupportInitialize) (this.layoutControlGroup3)).EndInit();
            ((ISupportInitialize) (this.layoutControlItem1)).EndInit();
            ((ISupportInitialize) (this.barManager)).EndInit();
            ((ISupportInitialize) (this.treeListRightClickMenu)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
