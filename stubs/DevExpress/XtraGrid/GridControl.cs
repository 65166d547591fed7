// Stand-in for the DevExpress.XtraGrid GridControl, its view registration, level tree, navigator options and style format conditions: the main view is shown in a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>Colours rows whose values make Expression true.</summary>
    public class StyleFormatCondition
    {
        private string expression = string.Empty;

        public StyleFormatCondition() { Appearance = new AppearanceObject(); }

        internal event EventHandler Changed;

        public AppearanceObject Appearance { get; private set; }
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public bool ApplyToRow { get; set; }
        public object Tag { get; set; }

        public string Expression
        {
            get { return expression; }
            set { expression = value ?? string.Empty; if (Changed != null) Changed(this, EventArgs.Empty); }
        }
    }

    public class StyleFormatConditionCollection : IEnumerable
    {
        private readonly List<StyleFormatCondition> conditions = new List<StyleFormatCondition>();

        internal event EventHandler Changed;

        public int Count { get { return conditions.Count; } }
        public StyleFormatCondition this[int index] { get { return conditions[index]; } }

        public int Add(StyleFormatCondition condition)
        {
            conditions.Add(condition);
            condition.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
            return conditions.Count - 1;
        }

        public void AddRange(StyleFormatCondition[] items) { foreach (StyleFormatCondition item in items) Add(item); }
        public void Remove(StyleFormatCondition condition) { if (conditions.Remove(condition)) OnChanged(this, EventArgs.Empty); }
        public void Clear() { conditions.Clear(); OnChanged(this, EventArgs.Empty); }

        private void OnChanged(object sender, EventArgs e) { if (Changed != null) Changed(this, EventArgs.Empty); }

        public IEnumerator GetEnumerator() { return conditions.ToArray().GetEnumerator(); }
    }

    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(); }
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    public class NavigatorButton
    {
        internal NavigatorButton() { Visible = true; Enabled = true; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons()
        {
            Append = new NavigatorButton();
            CancelEdit = new NavigatorButton();
            Edit = new NavigatorButton();
            EndEdit = new NavigatorButton();
            Remove = new NavigatorButton();
        }

        public NavigatorButton Append { get; private set; }
        public NavigatorButton CancelEdit { get; private set; }
        public NavigatorButton Edit { get; private set; }
        public NavigatorButton EndEdit { get; private set; }
        public NavigatorButton Remove { get; private set; }
    }

    /// <summary>The grid's record navigator (options kept, not shown).</summary>
    public class ControlNavigator
    {
        internal ControlNavigator() { Buttons = new NavigatorButtons(); }
        public NavigatorButtons Buttons { get; private set; }
    }

    public class ViewRepositoryCollection : IEnumerable
    {
        private readonly List<BaseView> views = new List<BaseView>();

        public int Count { get { return views.Count; } }
        public BaseView this[int index] { get { return views[index]; } }
        public void Add(BaseView view) { if (view != null && !views.Contains(view)) views.Add(view); }
        public void AddRange(BaseView[] items) { foreach (BaseView view in items) Add(view); }
        public void Remove(BaseView view) { views.Remove(view); }
        public bool Contains(BaseView view) { return views.Contains(view); }
        public IEnumerator GetEnumerator() { return views.ToArray().GetEnumerator(); }
    }

    /// <summary>Shows the rows of DataSource (a list, DataView, DataTable, DataSet with DataMember, BindingSource or persistent collection) through its MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private readonly InfoCollection availableViews = new InfoCollection();
        private object dataSource;
        private string dataMember;
        private BaseView mainView;
        private IBindingList watched;
        private int initCount;

        public GridControl()
        {
            // Rows are drawn by a standard DataGridView in virtual mode, so DevExpress painting,
            // skins and built-in editors do not appear in this stub.
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersWidth = 24,
                BackgroundColor = System.Drawing.SystemColors.Window,
                BorderStyle = BorderStyle.None
            };
            Grid.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            Grid.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            Grid.MouseClick += delegate(object sender, MouseEventArgs e) { OnMouseClick(e); };
            Grid.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
            Grid.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            Controls.Add(Grid);
            RepositoryItems = new RepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection();
            LevelTree = new GridLevelTree();
            EmbeddedNavigator = new ControlNavigator();
            RegisterAvailableViewsCore(availableViews);
            BaseView view = CreateDefaultView();
            if (view != null) view.IsDefaultView = true;
            MainView = view;
        }

        internal DataGridView Grid { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        /// <summary>
        /// Nodes and level templates added here are kept, but in this stub no detail view is ever
        /// made from them; DevExpress builds detail views from each level's template by relation
        /// name, and ShowOnlyPredefinedDetails limits it to those levels.
        /// </summary>
        public GridLevelTree LevelTree { get; private set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        /// <summary>
        /// Setting this shows nothing in this stub; in DevExpress, true shows the embedded record
        /// navigator below the rows.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public InfoCollection AvailableViews { get { return availableViews; } }
        public BaseView DefaultView { get { return mainView; } }
        /// <summary>
        /// This is always the main view here, since no detail views exist; in DevExpress it is the
        /// view that holds focus, which can be an expanded detail view.
        /// </summary>
        public BaseView FocusedView { get { return mainView; } }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnDataSourceChanged(); }
        }

        public string DataMember
        {
            get { return dataMember ?? string.Empty; }
            set { dataMember = value; OnDataSourceChanged(); }
        }

        /// <summary>The view the grid shows.</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value || value == null) return;
                BaseView old = mainView;
                mainView = value;
                ViewCollection.Add(value);
                if (value.GridControl != this) value.GridControl = this;
                if (old != null && old.IsDefaultView) { ViewCollection.Remove(old); old.Dispose(); }
                value.OnDataSourceChanged();
            }
        }

        /// <summary>Makes a view of a registered kind for this grid (null when the name is unknown).</summary>
        public virtual BaseView CreateView(string name)
        {
            GridInfoRegistrator registrator = availableViews[name];
            return registrator == null ? null : registrator.CreateView(this);
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; OnDataSourceChanged(); }
        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }
        public void ForceInitialize()
        {
            GridView view = mainView as GridView;
            if (initCount == 0 && view != null && view.DataController.ListSource != List) view.OnDataSourceChanged();
        }
        public void RefreshDataSource() { if (mainView != null) mainView.RefreshData(); }

        internal bool IsLocked { get { return initCount > 0; } }

        /// <summary>The list the rows come from: DataSource resolved through DataMember (one list per source, so the view reads the list it watches).</summary>
        internal IList List { get; private set; }

        private IList ResolveList()
        {
            if (dataSource == null) return null;
            // A set of tables shows nothing until DataMember picks one (callers set it next).
            IListSource source = dataSource as IListSource;
            if (source != null && source.ContainsListCollection && string.IsNullOrEmpty(DataMember)) return null;
            object list;
            try { list = ListBindingHelper.GetList(dataSource, DataMember); }
            catch (ArgumentException) { list = ListBindingHelper.GetList(dataSource); }
            IList result = list as IList;
            if (result == null && list is IEnumerable)
            {
                ArrayList copy = new ArrayList();
                foreach (object item in (IEnumerable)list) copy.Add(item);
                result = copy;
            }
            return result;
        }

        private void OnDataSourceChanged()
        {
            List = ResolveList();
            if (initCount > 0) return;
            IBindingList list = List as IBindingList;
            if (watched != list)
            {
                if (watched != null) watched.ListChanged -= ListChanged;
                watched = list;
                if (watched != null) watched.ListChanged += ListChanged;
            }
            if (mainView != null) mainView.OnDataSourceChanged();
        }

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (mainView == null || IsDisposed) return;
            if (InvokeRequired)
            {
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => ListChanged(sender, e)));
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                mainView.OnDataSourceChanged();
            else
                mainView.RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && watched != null) watched.ListChanged -= ListChanged;
            base.Dispose(disposing);
        }
    }

}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Registers a kind of view with the grid under its ViewName.</summary>
    public class GridInfoRegistrator
    {
        public virtual string ViewName { get { return "GridView"; } }
        public virtual BaseView CreateView(GridControl grid) { return new GridView(grid); }
    }

    public class InfoCollection : IEnumerable
    {
        private readonly List<GridInfoRegistrator> items = new List<GridInfoRegistrator>();

        public int Count { get { return items.Count; } }

        public GridInfoRegistrator this[string viewName]
        {
            get
            {
                for (int i = items.Count - 1; i >= 0; i--) if (items[i].ViewName == viewName) return items[i];
                return null;
            }
        }

        public void Add(GridInfoRegistrator registrator) { items.Add(registrator); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
