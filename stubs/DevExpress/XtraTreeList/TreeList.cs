// Stand-in for the DevExpress.XtraTreeList types (TreeList, nodes, columns, events): unbound, list-bound and virtual trees shown in a TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Keeps the tree as TreeListNode objects and redraws it into one WinForms TreeView. Each
    /// redraw clears and refills the TreeView, and each node becomes a single line of text made
    /// from its visible column values. The echo counter hides the TreeView's own select and expand
    /// events while the stub changes the TreeView itself. In DevExpress, by contrast, the TreeList
    /// draws its own grid of column cells.
    /// </summary>
    public enum TreeListState { Regular, Editing, ColumnDragging, ColumnSizing, NodePressed }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
    public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);
    public delegate void VirtualTreeGetCellValueEventHandler(object sender, VirtualTreeGetCellValueInfo e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { CanExpand = true; }
        public bool CanExpand { get; set; }
    }

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; CanFocus = true; }
        public TreeListNode OldNode { get; private set; }
        public bool CanFocus { get; set; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int index) : base(node) { NodeImageIndex = index; }
        public int NodeImageIndex { get; set; }
    }

    /// <summary>Asks for the children of a data object of a virtual tree (the root is the tree's DataSource).</summary>
    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; private set; }
        public IList Children { get; set; }
    }

    /// <summary>Asks for the value a data object of a virtual tree shows in a column.</summary>
    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellData { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        /// <summary>
        /// Nothing in this stub reads these appearance objects, so setting them changes nothing. In
        /// DevExpress they style the cells and rows.
        /// </summary>
        internal TreeListAppearanceCollection() { FocusedCell = new AppearanceObject(); FocusedRow = new AppearanceObject(); Row = new AppearanceObject(); }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject Row { get; private set; }
    }

    /// <summary>
    /// Editable is only stored, because this stub has no in-place editors. In DevExpress it decides
    /// whether cells can be edited.
    /// </summary>
    public class TreeListOptionsBehavior { public TreeListOptionsBehavior() { Editable = true; } public bool Editable { get; set; } public bool EnableFiltering { get; set; } }
    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } public bool EnableFooterMenu { get; set; } }

    public class TreeListOptionsView
    {
        internal Action Changed;
        private bool showButtons = true, showRoot = true;
        /// <summary>
        /// Only ShowButtons and ShowRoot reach the TreeView, through Changed. The other options are
        /// stored and have no effect here. In DevExpress they change what the tree draws, such as
        /// column headers, the indicator and grid lines.
        /// </summary>
        public TreeListOptionsView() { AutoWidth = true; ShowColumns = true; ShowIndicator = true; ShowHorzLines = true; ShowVertLines = true; ShowFocusedFrame = true; }
        public bool AutoWidth { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowColumns { get; set; }
        public bool ShowFocusedFrame { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowButtons { get { return showButtons; } set { showButtons = value; if (Changed != null) Changed(); } }
        public bool ShowRoot { get { return showRoot; } set { showRoot = value; if (Changed != null) Changed(); } }
    }

    /// <summary>
    /// A tree with columns. Nodes come from AppendNode (unbound), from DataSource rows linked by KeyFieldName and
    /// ParentFieldName, or, when VirtualTreeGetChildNodes is handled, from that event starting at DataSource.
    /// Each node is shown as a TreeView node whose text is its visible column values.
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        private readonly TreeView view = new TreeView();
        private object dataSource;
        private string dataMember = string.Empty, keyFieldName = "ID", parentFieldName = "ParentID";
        private TreeListNode focusedNode;
        private int lockCount, nextId, echo;
        private object stateImageList;
        private PropertyDescriptorCollection properties = PropertyDescriptorCollection.Empty;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Appearance = new TreeListAppearanceCollection();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsMenu = new TreeListOptionsMenu();
            OptionsView = new TreeListOptionsView { Changed = RefreshView };
            RepositoryItems = new RepositoryItemCollection();
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.FullRowSelect = true;
            view.BorderStyle = BorderStyle.None;
            view.BeforeExpand += (s, e) => OnViewBeforeExpand(e);
            view.AfterExpand += (s, e) => OnViewExpandChanged(e.Node, true);
            view.AfterCollapse += (s, e) => OnViewExpandChanged(e.Node, false);
            view.BeforeSelect += (s, e) => { if (echo == 0 && !CanFocusNode(e.Node.Tag as TreeListNode)) e.Cancel = true; };
            view.AfterSelect += (s, e) => { if (echo == 0) FocusNodeCore(e.Node.Tag as TreeListNode, false); };
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseClick += (s, e) => OnMouseClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(view);
        }

        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event FilterNodeEventHandler FilterNode;
        public event GetStateImageEventHandler GetStateImage;
        public event VirtualTreeGetChildNodesEventHandler VirtualTreeGetChildNodes;
        public event VirtualTreeGetCellValueEventHandler VirtualTreeGetCellValue;

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListAppearanceCollection Appearance { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsMenu OptionsMenu { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        /// <summary>
        /// State always gives Regular in this stub. In DevExpress it reports the control's current
        /// state, such as editing or column dragging.
        /// </summary>
        public TreeListState State { get { return TreeListState.Regular; } }

        /// <summary>The tree's data; a changed row of a bound list shows its new values.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                IBindingList old = dataSource as IBindingList, list = value as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                dataSource = value;
                if (list != null) list.ListChanged += OnListChanged;
                RefreshDataSource();
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Only ItemChanged redraws the nodes. Rows added to or removed from the list do not
            // change the nodes until DataSource or a key field is set again or RefreshDataSource
            // is called. A DevExpress TreeList bound to an IBindingList also follows added and
            // deleted rows.
            if (e.ListChangedType != ListChangedType.ItemChanged || IsDisposed) return;
            if (InvokeRequired) { if (IsHandleCreated) BeginInvoke(new MethodInvoker(RefreshView)); }
            else RefreshView();
        }

        public string DataMember { get { return dataMember; } set { dataMember = value ?? string.Empty; RefreshDataSource(); } }
        public string KeyFieldName { get { return keyFieldName; } set { keyFieldName = value ?? string.Empty; RefreshDataSource(); } }
        public string ParentFieldName { get { return parentFieldName; } set { parentFieldName = value ?? string.Empty; RefreshDataSource(); } }

        /// <summary>Images shown before the nodes; GetStateImage picks each node's image.</summary>
        public object StateImageList
        {
            get { return stateImageList; }
            set { stateImageList = value; view.ImageList = value as ImageList; RefreshView(); }
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNode(value); }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (node == focusedNode || !CanFocusNode(node)) return;
            FocusNodeCore(node, true);
        }

        private bool CanFocusNode(TreeListNode node)
        {
            BeforeFocusNodeEventArgs e = new BeforeFocusNodeEventArgs(focusedNode, node);
            if (BeforeFocusNode != null) BeforeFocusNode(this, e);
            return e.CanFocus;
        }

        private void FocusNodeCore(TreeListNode node, bool select)
        {
            if (node == focusedNode) return;
            TreeListNode old = focusedNode;
            focusedNode = node;
            if (select) SelectViewNode();
            if (AfterFocusNode != null) AfterFocusNode(this, new NodeEventArgs(node));
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        private void SelectViewNode()
        {
            echo++;
            try { view.SelectedNode = focusedNode != null ? focusedNode.ViewNode : null; }
            finally { echo--; }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, nextId++) { Values = nodeData as object[] ?? new object[] { nodeData } };
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            RefreshView();
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, FindNodeByID(parentNodeId));
        }

        public TreeListNode FindNodeByID(int id)
        {
            foreach (TreeListNode node in AllNodes()) if (node.Id == id) return node;
            return null;
        }

        /// <summary>The node whose KeyFieldName value equals the key, or null.</summary>
        public TreeListNode FindNodeByKeyID(object key)
        {
            foreach (TreeListNode node in AllNodes()) if (Equals(node.GetValue(keyFieldName), key)) return node;
            return null;
        }

        public void ClearNodes()
        {
            Nodes.Clear();
            focusedNode = null;
            RefreshView();
        }

        /// <summary>The data row or object of a bound or virtual node (null for an unbound node).</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.Record; }

        public void BeginInit() { lockCount++; }
        public void EndInit() { if (lockCount > 0) lockCount--; if (lockCount == 0) { RefreshDataSource(); } }
        public void BeginUpdate() { lockCount++; view.BeginUpdate(); }
        public void EndUpdate() { if (lockCount > 0) lockCount--; view.EndUpdate(); RefreshView(); }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void ExpandAll() { foreach (TreeListNode node in AllNodes()) node.Expanded = true; }
        public void CollapseAll() { foreach (TreeListNode node in AllNodes()) node.Expanded = false; }
        /// <summary>
        /// BestFitColumns does nothing in this stub. In DevExpress it resizes the columns to fit
        /// their contents.
        /// </summary>
        public void BestFitColumns() { }

        /// <summary>Raises FilterNode for every node; nodes the handlers leave alone stay visible.</summary>
        public void FilterNodes()
        {
            foreach (TreeListNode node in AllNodes())
            {
                FilterNodeEventArgs e = new FilterNodeEventArgs(node);
                if (FilterNode != null) FilterNode(this, e);
                if (!e.Handled) node.visible = true;
            }
            RefreshView();
        }

        /// <summary>Builds the nodes again from DataSource, keeping the focused node's key focused.</summary>
        public void RefreshDataSource()
        {
            if (lockCount > 0) return;
            if (dataSource == null && Nodes.Count > 0 && Nodes[0].Record == null) { RefreshView(); return; }
            object focusedKey = focusedNode == null ? null : focusedNode.Record != null ? (object)focusedNode.GetValue(keyFieldName) ?? focusedNode.Record : null;
            Nodes.Clear();
            TreeListNode old = focusedNode;
            focusedNode = null;
            if (dataSource != null)
            {
                if (VirtualTreeGetChildNodes != null) LoadVirtualChildren(Nodes, dataSource);
                else LoadList();
            }
            RefreshView();
            TreeListNode refocus = null;
            if (focusedKey != null)
                foreach (TreeListNode node in AllNodes())
                    if (Equals(node.GetValue(keyFieldName), focusedKey) || Equals(node.Record, focusedKey)) { refocus = node; break; }
            if (refocus == null && Nodes.Count > 0) refocus = Nodes[0];
            if (refocus != null) FocusNodeCore(refocus, true);
            else if (old != null) FocusNodeCore(null, true);
        }

        private void LoadList()
        {
            IList list = ListBindingHelper.GetList(dataSource, dataMember) as IList;
            if (list == null) return;
            properties = ListBindingHelper.GetListItemProperties(list);
            if (properties.Count == 0 && list.Count > 0 && list[0] != null) properties = TypeDescriptor.GetProperties(list[0]);
            PropertyDescriptor key = properties.Find(keyFieldName, true);
            PropertyDescriptor parent = string.IsNullOrEmpty(parentFieldName) ? null : properties.Find(parentFieldName, true);
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            List<TreeListNode> all = new List<TreeListNode>();
            foreach (object record in list)
            {
                TreeListNode node = new TreeListNode(this, nextId++) { Record = record };
                all.Add(node);
                object id = key == null ? null : key.GetValue(record);
                if (id != null && !(id is DBNull) && !byKey.ContainsKey(id)) byKey[id] = node;
            }
            foreach (TreeListNode node in all)
            {
                object parentId = parent == null ? null : parent.GetValue(node.Record);
                TreeListNode parentNode;
                if (parentId != null && !(parentId is DBNull) && byKey.TryGetValue(parentId, out parentNode) && parentNode != node) parentNode.Nodes.Add(node);
                else Nodes.Add(node);
            }
        }

        private void LoadVirtualChildren(TreeListNodes target, object parentRecord)
        {
            VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(parentRecord);
            VirtualTreeGetChildNodes(this, info);
            if (info.Children == null) return;
            foreach (object child in info.Children)
                target.Add(new TreeListNode(this, nextId++) { Record = child, IsVirtual = true });
        }

        /// <summary>The value a node shows in a column: its own value (unbound), the record's field (bound) or what VirtualTreeGetCellValue gives.</summary>
        internal object GetNodeValue(TreeListNode node, TreeListColumn column, string fieldName)
        {
            if (node.Values != null)
            {
                int index = column != null ? column.AbsoluteIndex : -1;
                return index >= 0 && index < node.Values.Length ? node.Values[index] : null;
            }
            if (node.IsVirtual)
            {
                if (VirtualTreeGetCellValue == null || column == null) return null;
                VirtualTreeGetCellValueInfo info = new VirtualTreeGetCellValueInfo(node.Record, column);
                VirtualTreeGetCellValue(this, info);
                return info.CellData;
            }
            if (node.Record == null || string.IsNullOrEmpty(fieldName)) return null;
            PropertyDescriptor property = properties.Find(fieldName, false) ?? properties.Find(fieldName, true) ?? TypeDescriptor.GetProperties(node.Record).Find(fieldName, true);
            object value = property == null ? null : property.GetValue(node.Record);
            return value is DBNull ? null : value;
        }

        internal string GetNodeDisplayText(TreeListNode node, TreeListColumn column)
        {
            object value = GetNodeValue(node, column, column == null ? null : column.FieldName);
            if (value == null) return string.Empty;
            if (column != null && !column.Format.IsEmpty) return column.Format.Format(value);
            if (column != null && column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(value);
            return Convert.ToString(value);
        }

        internal Type GetColumnType(TreeListColumn column)
        {
            PropertyDescriptor property = properties.Find(column.FieldName ?? string.Empty, true);
            if (property != null) return property.PropertyType;
            foreach (TreeListNode node in AllNodes())
            {
                object value = GetNodeValue(node, column, column.FieldName);
                if (value != null) return value.GetType();
            }
            return typeof(object);
        }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            List<TreeListNode> result = new List<TreeListNode>();
            Collect(Nodes, result);
            return result;
        }

        private static void Collect(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode node in nodes) { result.Add(node); Collect(node.Nodes, result); }
        }

        /// <summary>The visible nodes in display order.</summary>
        internal List<TreeListNode> VisibleOrder()
        {
            List<TreeListNode> result = new List<TreeListNode>();
            AddVisible(Nodes, result);
            return result;
        }

        private static void AddVisible(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!node.Visible) continue;
                result.Add(node);
                if (node.Expanded) AddVisible(node.Nodes, result);
            }
        }

        /// <summary>Shows the nodes in the TreeView again.</summary>
        internal void RefreshView()
        {
            if (lockCount > 0 || IsDisposed) return;
            echo++;
            view.BeginUpdate();
            try
            {
                view.ShowRootLines = OptionsView.ShowRoot;
                view.ShowPlusMinus = OptionsView.ShowButtons;
                view.Nodes.Clear();
                Fill(view.Nodes, Nodes);
                view.SelectedNode = focusedNode != null ? focusedNode.ViewNode : null;
            }
            finally
            {
                view.EndUpdate();
                echo--;
            }
        }

        private void Fill(TreeNodeCollection target, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.ViewNode = null;
                if (!node.Visible) continue;
                TreeNode viewNode = new TreeNode(NodeText(node)) { Tag = node };
                node.ViewNode = viewNode;
                ApplyStateImage(node);
                target.Add(viewNode);
                if (node.IsVirtual && !node.ChildrenLoaded) viewNode.Nodes.Add(new TreeNode());
                else Fill(viewNode.Nodes, node.Nodes);
                if (node.expanded && viewNode.Nodes.Count > 0) viewNode.Expand();
            }
        }

        internal string NodeText(TreeListNode node)
        {
            List<TreeListColumn> shown = Columns.VisibleColumns();
            List<string> parts = new List<string>();
            foreach (TreeListColumn column in shown) parts.Add(GetNodeDisplayText(node, column));
            while (parts.Count > 1 && parts[parts.Count - 1].Length == 0) parts.RemoveAt(parts.Count - 1);
            return string.Join("    ", parts.ToArray());
        }

        private void ApplyStateImage(TreeListNode node)
        {
            if (GetStateImage == null || node.ViewNode == null) return;
            GetStateImageEventArgs e = new GetStateImageEventArgs(node, -1);
            GetStateImage(this, e);
            node.ViewNode.ImageIndex = node.ViewNode.SelectedImageIndex = e.NodeImageIndex;
        }

        private void OnViewBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null || echo > 0) return;
            BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
            if (BeforeExpand != null) BeforeExpand(this, args);
            if (!args.CanExpand) { e.Cancel = true; return; }
            if (node.IsVirtual && !node.ChildrenLoaded)
            {
                node.ChildrenLoaded = true;
                LoadVirtualChildren(node.Nodes, node.Record);
                echo++;
                try
                {
                    e.Node.Nodes.Clear();
                    Fill(e.Node.Nodes, node.Nodes);
                }
                finally { echo--; }
                if (node.Nodes.Count == 0 && AfterExpand != null) AfterExpand(this, new NodeEventArgs(node));
            }
        }

        private void OnViewExpandChanged(TreeNode viewNode, bool expanded)
        {
            TreeListNode node = viewNode.Tag as TreeListNode;
            if (node == null || echo > 0) return;
            node.expanded = expanded;
            ApplyStateImage(node);
            if (expanded) { if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(node)); }
            else if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(node));
        }

        internal void SetNodeExpanded(TreeListNode node, bool expanded)
        {
            if (node.ViewNode == null) return;
            if (expanded) node.ViewNode.Expand();
            else node.ViewNode.Collapse();
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn() { AllowEdit = true; AllowSort = true; ShowInCustomizationForm = true; }
        public bool AllowEdit { get; set; }
        public bool AllowSort { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; }
    }

    /// <summary>A column of a tree list: the field its nodes show.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class TreeListColumn : Component
    {
        private string caption, fieldName = string.Empty;
        private int visibleIndex = -1;

        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell = new AppearanceObject();
            Format = new FormatInfo();
            Width = 75;
        }

        internal TreeList TreeList { get; set; }

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Width is only stored, because nodes show as one line of text. In DevExpress it sets the
        /// column's width on screen.
        /// </summary>
        public int Width { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public FormatInfo Format { get; private set; }
        public RepositoryItem ColumnEdit { get; set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }
        public Type ColumnType { get { return TreeList == null ? typeof(object) : TreeList.GetColumnType(this); } }

        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? string.Empty; Changed(); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? (TreeList == null ? 0 : TreeList.Columns.NextVisibleIndex()) : -1;
                Changed();
            }
        }

        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Changed(); } }

        private void Changed() { if (TreeList != null) TreeList.RefreshView(); }

        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : IEnumerable
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public int Count { get { return columns.Count; } }
        public TreeListColumn this[int index] { get { return columns[index]; } }
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public TreeListColumn ColumnByFieldName(string fieldName) { return columns.Find(c => c.FieldName == fieldName); }

        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            Add(column);
            return column;
        }

        public void Add(TreeListColumn column)
        {
            if (columns.Contains(column)) return;
            columns.Add(column);
            column.TreeList = treeList;
            treeList.RefreshView();
        }

        public void AddRange(TreeListColumn[] items) { foreach (TreeListColumn column in items) Add(column); }

        public void Remove(TreeListColumn column)
        {
            if (!columns.Remove(column)) return;
            column.TreeList = null;
            treeList.RefreshView();
        }

        public void Clear() { foreach (TreeListColumn column in columns.ToArray()) Remove(column); }
        public int IndexOf(TreeListColumn column) { return columns.IndexOf(column); }

        internal int NextVisibleIndex()
        {
            int next = 0;
            foreach (TreeListColumn column in columns) if (column.VisibleIndex >= next) next = column.VisibleIndex + 1;
            return next;
        }

        internal List<TreeListColumn> VisibleColumns()
        {
            List<TreeListColumn> shown = columns.FindAll(c => c.Visible);
            shown.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : columns.IndexOf(a).CompareTo(columns.IndexOf(b)));
            return shown;
        }

        public IEnumerator GetEnumerator() { return columns.ToArray().GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parent) { TreeList = treeList; ParentNode = parent; }

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public TreeListNode FirstNode { get { return nodes.Count > 0 ? nodes[0] : null; } }
        public TreeListNode LastNode { get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; } }

        internal void Add(TreeListNode node) { nodes.Add(node); node.ParentNode = ParentNode; }
        internal void Clear() { nodes.Clear(); }
        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }

        public IEnumerator GetEnumerator() { return nodes.ToArray().GetEnumerator(); }
    }

    /// <summary>A node of a tree list.</summary>
    public class TreeListNode
    {
        internal bool visible = true, expanded;

        internal TreeListNode(TreeList treeList, int id)
        {
            TreeList = treeList;
            Id = id;
            Nodes = new TreeListNodes(treeList, this);
        }

        internal object[] Values { get; set; }
        internal object Record { get; set; }
        internal bool IsVirtual { get; set; }
        internal bool ChildrenLoaded { get; set; }
        internal System.Windows.Forms.TreeNode ViewNode { get; set; }

        public TreeList TreeList { get; private set; }
        public int Id { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public bool HasChildren { get { return Nodes.Count > 0 || (IsVirtual && !ChildrenLoaded); } }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; TreeList.RefreshView(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                if (ViewNode != null) TreeList.SetNodeExpanded(this, value);
                expanded = value;
            }
        }

        /// <summary>The next node in display order, or null.</summary>
        public TreeListNode NextVisibleNode
        {
            get
            {
                List<TreeListNode> order = TreeList.VisibleOrder();
                int index = order.IndexOf(this);
                return index >= 0 && index + 1 < order.Count ? order[index + 1] : null;
            }
        }

        public TreeListNode PrevVisibleNode
        {
            get
            {
                List<TreeListNode> order = TreeList.VisibleOrder();
                int index = order.IndexOf(this);
                return index > 0 ? order[index - 1] : null;
            }
        }

        /// <summary>The value of a column (given as column, field name or index), or of a field of the node's data.</summary>
        public object GetValue(object columnID)
        {
            TreeListColumn column = columnID as TreeListColumn;
            if (column == null && columnID is int && (int)columnID >= 0 && (int)columnID < TreeList.Columns.Count) column = TreeList.Columns[(int)columnID];
            string fieldName = column != null ? column.FieldName : columnID as string;
            if (column == null && fieldName != null) column = TreeList.Columns.ColumnByFieldName(fieldName);
            return TreeList.GetNodeValue(this, column, fieldName);
        }

        public string GetDisplayText(object columnID)
        {
            TreeListColumn column = columnID as TreeListColumn;
            if (column == null && columnID is string) column = TreeList.Columns.ColumnByFieldName((string)columnID);
            if (column == null && columnID is int && (int)columnID >= 0 && (int)columnID < TreeList.Columns.Count) column = TreeList.Columns[(int)columnID];
            if (column != null) return TreeList.GetNodeDisplayText(this, column);
            object value = GetValue(columnID);
            return value == null ? string.Empty : Convert.ToString(value);
        }

        public void SetValue(object columnID, object value)
        {
            TreeListColumn column = columnID as TreeListColumn ?? (columnID is string ? TreeList.Columns.ColumnByFieldName((string)columnID) : null);
            if (Values != null && column != null && column.AbsoluteIndex >= 0)
            {
                if (Values.Length <= column.AbsoluteIndex) { object[] grown = new object[column.AbsoluteIndex + 1]; Values.CopyTo(grown, 0); Values = grown; }
                Values[column.AbsoluteIndex] = value;
            }
            else if (Record != null)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(Record).Find(column != null ? column.FieldName : Convert.ToString(columnID), true);
                if (property != null && !property.IsReadOnly) property.SetValue(Record, value);
            }
            TreeList.RefreshView();
        }
    }
}
