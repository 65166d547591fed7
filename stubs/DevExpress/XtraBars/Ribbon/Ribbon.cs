// Stand-in for the DevExpress.XtraBars.Ribbon types (RibbonControl, pages, groups, application menu, status bar, gallery item, RibbonForm), shown with ToolStrips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public class RibbonPageChangingEventArgs : EventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>The ribbon's own bar manager: it holds every ribbon item.</summary>
    public class RibbonBarManager : BarManager
    {
        internal RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; private set; }
    }

    /// <summary>The quick access toolbar (kept, not shown).</summary>
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            Ribbon = ribbon;
            ItemLinks = new BarItemLinkCollection(() => ribbon.Manager);
        }

        public RibbonControl Ribbon { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonPageCollection : IEnumerable
    {
        private readonly List<RibbonPage> pages = new List<RibbonPage>();
        private readonly RibbonControl ribbon;

        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        public int Count { get { return pages.Count; } }
        public RibbonPage this[int index] { get { return pages[index]; } }
        public RibbonPage this[string text] { get { return pages.Find(p => p.Text == text); } }

        public int Add(RibbonPage page)
        {
            pages.Add(page);
            page.Ribbon = ribbon;
            ribbon.OnPagesChanged();
            return pages.Count - 1;
        }

        public void AddRange(RibbonPage[] newPages) { foreach (RibbonPage page in newPages) Add(page); }

        public void Insert(int index, RibbonPage page)
        {
            pages.Insert(index, page);
            page.Ribbon = ribbon;
            ribbon.OnPagesChanged();
        }

        public void Remove(RibbonPage page)
        {
            if (!pages.Remove(page)) return;
            page.Ribbon = null;
            ribbon.OnPagesChanged();
        }

        public void Clear()
        {
            foreach (RibbonPage page in pages) page.Ribbon = null;
            pages.Clear();
            ribbon.OnPagesChanged();
        }

        public bool Contains(RibbonPage page) { return pages.Contains(page); }
        public int IndexOf(RibbonPage page) { return pages.IndexOf(page); }
        public IEnumerator GetEnumerator() { return pages.ToArray().GetEnumerator(); }
    }

    public class RibbonPageGroupCollection : IEnumerable
    {
        private readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }

        public int Count { get { return groups.Count; } }
        public RibbonPageGroup this[int index] { get { return groups[index]; } }

        public int Add(RibbonPageGroup group)
        {
            groups.Add(group);
            group.Page = page;
            page.OnChanged();
            return groups.Count - 1;
        }

        public void AddRange(RibbonPageGroup[] newGroups) { foreach (RibbonPageGroup group in newGroups) Add(group); }

        public void Remove(RibbonPageGroup group)
        {
            if (!groups.Remove(group)) return;
            group.Page = null;
            page.OnChanged();
        }

        public void Clear()
        {
            foreach (RibbonPageGroup group in groups) group.Page = null;
            groups.Clear();
            page.OnChanged();
        }

        public IEnumerator GetEnumerator() { return groups.ToArray().GetEnumerator(); }
    }

    /// <summary>A ribbon tab: a list of groups.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class RibbonPage : Component
    {
        private string text;
        private bool visible = true;

        public RibbonPage() : this(string.Empty) { }

        public RibbonPage(string text)
        {
            this.text = text ?? string.Empty;
            Groups = new RibbonPageGroupCollection(this);
        }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; internal set; }
        public RibbonPageGroupCollection Groups { get; private set; }
        public object Tag { get; set; }

        public string Text { get { return text; } set { text = value ?? string.Empty; OnChanged(); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; OnChanged(); } }

        internal void OnChanged() { if (Ribbon != null) Ribbon.OnPagesChanged(); }

        public override string ToString() { return Text; }
    }

    /// <summary>A group of a ribbon page: a list of item links.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class RibbonPageGroup : Component
    {
        private string text;
        private bool visible = true;

        public RibbonPageGroup() : this(string.Empty) { }

        public RibbonPageGroup(string text)
        {
            this.text = text ?? string.Empty;
            ItemLinks = new BarItemLinkCollection(() => Page != null && Page.Ribbon != null ? Page.Ribbon.Manager : null);
            ItemLinks.Changed += delegate { if (Page != null) Page.OnChanged(); };
            ShowCaptionButton = true;
        }

        public string Name { get; set; }
        public RibbonPage Page { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public bool ShowCaptionButton { get; set; }
        public Image ImageLarge { get; set; }
        public object Tag { get; set; }

        public string Text { get { return text; } set { text = value ?? string.Empty; if (Page != null) Page.OnChanged(); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; if (Page != null) Page.OnChanged(); } }

        public override string ToString() { return Text; }
    }

    /// <summary>The ribbon: a row of page tabs (with the application button and page header items) above the selected page's groups.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip header = new ToolStrip();
        private readonly ToolStrip body = new ToolStrip();
        private readonly ToolStripDropDownButton applicationButton = new ToolStripDropDownButton();
        private RibbonPage selectedPage;
        private bool minimized;
        private int initCount;
        private object applicationMenu;
        private Image applicationIcon;

        public RibbonControl()
        {
            Manager = new RibbonBarManager(this);
            Pages = new RibbonPageCollection(this);
            PageHeaderItemLinks = new BarItemLinkCollection(() => Manager);
            PageHeaderItemLinks.Changed += delegate { RefreshHeader(); };
            // This item is never added to the manager, shown or tied to Minimized in this stub. In
            // DevExpress it is the header button that collapses and expands the ribbon.
            ExpandCollapseItem = new BarButtonItem();
            Toolbar = new RibbonQuickAccessToolbar(this);
            header.GripStyle = ToolStripGripStyle.Hidden;
            header.Dock = DockStyle.Top;
            body.GripStyle = ToolStripGripStyle.Hidden;
            body.Dock = DockStyle.Top;
            body.ImageScalingSize = new Size(32, 32);
            body.AutoSize = false;
            body.Height = 62;
            applicationButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            applicationButton.DropDownOpening += delegate { FillApplicationMenu(); };
            Controls.Add(body);
            Controls.Add(header);
            Dock = DockStyle.Top;
            UpdateHeight();
        }

        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event EventHandler SelectedPageChanged;

        public RibbonBarManager Manager { get; private set; }
        public BarManagerItems Items { get { return Manager.Items; } }
        public RibbonPageCollection Pages { get; private set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; private set; }
        public BarButtonItem ExpandCollapseItem { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public string ApplicationButtonText { get; set; }
        public int MaxItemId { get { return Manager.MaxItemId; } set { Manager.MaxItemId = value; } }

        public object ApplicationButtonDropDownControl
        {
            get { return applicationMenu; }
            set { applicationMenu = value; RefreshHeader(); }
        }

        public Image ApplicationIcon
        {
            get { return applicationIcon; }
            set { applicationIcon = value; RefreshHeader(); }
        }

        public bool Minimized
        {
            get { return minimized; }
            set
            {
                if (minimized == value) return;
                minimized = value;
                // While minimized, clicking a tab only changes SelectedPage and the body stays
                // hidden. DevExpress instead shows the clicked page in a popup.
                body.Visible = !value;
                UpdateHeight();
            }
        }

        /// <summary>The page whose groups are shown; changing it raises SelectedPageChanging then SelectedPageChanged.</summary>
        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage || value == null || !Pages.Contains(value)) return;
                RibbonPageChangingEventArgs e = new RibbonPageChangingEventArgs(value);
                if (SelectedPageChanging != null) SelectedPageChanging(this, e);
                if (e.Cancel) return;
                selectedPage = value;
                RefreshHeader();
                if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty);
            }
        }

        public RibbonPageGroup GetGroupByName(string name)
        {
            foreach (RibbonPage page in Pages)
                foreach (RibbonPageGroup group in page.Groups)
                    if (group.Name == name) return group;
            return null;
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; OnPagesChanged(); }

        /// <summary>Keeps a visible page selected and shows the tabs and the selected page again.</summary>
        internal void OnPagesChanged()
        {
            if (initCount > 0) return;
            if (selectedPage != null && (!Pages.Contains(selectedPage) || !selectedPage.Visible)) selectedPage = null;
            if (selectedPage == null)
            {
                foreach (RibbonPage page in Pages)
                    if (page.Visible) { SelectedPage = page; break; }
                if (selectedPage != null) return;
            }
            RefreshHeader();
        }

        private void RefreshHeader()
        {
            if (initCount > 0) return;
            header.SuspendLayout();
            foreach (ToolStripItem old in new ArrayList(header.Items)) if (old != applicationButton) old.Dispose();
            header.Items.Clear();
            applicationButton.Image = ApplicationIcon;
            applicationButton.Text = string.IsNullOrEmpty(ApplicationButtonText) ? "Menu" : ApplicationButtonText;
            applicationButton.DisplayStyle = ApplicationIcon != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            applicationButton.Visible = applicationMenu != null;
            header.Items.Add(applicationButton);
            foreach (RibbonPage page in Pages)
            {
                if (!page.Visible) continue;
                RibbonPage tabPage = page;
                ToolStripButton tab = new ToolStripButton(page.Text) { Checked = page == selectedPage, Tag = page };
                tab.Click += delegate { SelectedPage = tabPage; };
                tab.DoubleClick += delegate { Minimized = !Minimized; };
                header.Items.Add(tab);
            }
            int first = header.Items.Count;
            PageHeaderItemLinks.Append(header.Items, BarItemRenderMode.Toolbar);
            for (int i = first; i < header.Items.Count; i++) header.Items[i].Alignment = ToolStripItemAlignment.Right;
            header.ResumeLayout();
            RefreshBody();
        }

        private void RefreshBody()
        {
            body.SuspendLayout();
            foreach (ToolStripItem old in new ArrayList(body.Items)) old.Dispose();
            body.Items.Clear();
            if (selectedPage != null)
            {
                foreach (RibbonPageGroup group in selectedPage.Groups)
                {
                    if (!group.Visible) continue;
                    // Groups appear only as runs of items split by separators. Their Text,
                    // ImageLarge and caption button are not drawn, whereas the DevExpress ribbon
                    // shows each group with its caption.
                    if (body.Items.Count > 0) body.Items.Add(new ToolStripSeparator());
                    group.ItemLinks.Append(body.Items, BarItemRenderMode.Ribbon);
                }
            }
            body.ResumeLayout();
        }

        private void FillApplicationMenu()
        {
            foreach (ToolStripItem old in new ArrayList(applicationButton.DropDownItems)) old.Dispose();
            applicationButton.DropDownItems.Clear();
            // Only an ApplicationMenu fills the drop-down. Any other control set as
            // ApplicationButtonDropDownControl, such as a backstage view, which DevExpress
            // supports, leaves the drop-down empty.
            ApplicationMenu menu = applicationMenu as ApplicationMenu;
            if (menu != null) menu.ItemLinks.Render(applicationButton.DropDownItems, BarItemRenderMode.Menu);
        }

        private void UpdateHeight() { Height = header.PreferredSize.Height + (minimized ? 0 : body.Height); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int height = header.Height + (minimized ? 0 : body.Height);
            if (Height != height) Height = height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Manager.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The menu of the ribbon's application button.</summary>
    public class ApplicationMenu : PopupMenu
    {
        private RibbonControl ribbon;

        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }

        public MenuDrawMode MenuDrawMode { get; set; }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; if (value != null && Manager == null) Manager = value.Manager; }
        }
    }

    /// <summary>The ribbon's status bar: a StatusStrip showing its item links.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly StatusStrip strip = new StatusStrip();
        private RibbonControl ribbon;

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(() => ribbon != null ? ribbon.Manager : null);
            ItemLinks.Changed += delegate { ItemLinks.Render(strip.Items, BarItemRenderMode.StatusBar); };
            strip.Dock = DockStyle.Fill;
            strip.SizingGrip = false;
            // Status bar items show their super tips, as the ribbon's own items do.
            strip.ShowItemToolTips = true;
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            Height = 24;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public bool ShowSizeGrip { get { return strip.SizingGrip; } set { strip.SizingGrip = value; } }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; }
        }
    }

    /// <summary>A form that carries a ribbon and a ribbon status bar.</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Setting Ribbon or StatusBar only stores the control here. The stub neither places it on
        /// the form nor draws the ribbon into the title bar as the DevExpress RibbonForm does, and
        /// it ignores AllowFormGlass.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public class GalleryItem
    {
        public GalleryItem() { Caption = string.Empty; }
        public GalleryItem(Image image, string caption, string description) { Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public object Value { get; set; }
        public bool Checked { get; set; }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new List<GalleryItem>(); Caption = string.Empty; }
        public string Caption { get; set; }
        public List<GalleryItem> Items { get; private set; }
    }

    /// <summary>The gallery of a gallery bar item: groups of pickable items.</summary>
    public class InRibbonGallery
    {
        internal InRibbonGallery(RibbonGalleryBarItem owner) { Owner = owner; Groups = new List<GalleryItemGroup>(); }

        internal RibbonGalleryBarItem Owner { get; private set; }

        /// <summary>Set by helpers that fill the gallery; runs before GalleryItemClick.</summary>
        internal Action<GalleryItem> ItemPicked;

        public List<GalleryItemGroup> Groups { get; private set; }
        /// <summary>
        /// ColumnCount is only stored. FillDropDown lists every item in a single column and does
        /// not show group captions.
        /// </summary>
        public int ColumnCount { get; set; }

        public void RefreshGallery() { Owner.RefreshItems(); }
    }

    /// <summary>A ribbon item showing a gallery, here as a drop-down list of the gallery items.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() { Gallery = new InRibbonGallery(this); }
        public RibbonGalleryBarItem(BarManager manager) : this() { if (manager != null) manager.Items.Add(this); }

        public event GalleryItemClickEventHandler GalleryItemClick;

        public InRibbonGallery Gallery { get; private set; }

        internal void RefreshItems() { OnItemChanged(); }

        internal override ToolStripItem CreateStripItem(BarItemLink link, BarItemRenderMode mode)
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton();
            Track(button, link, mode);
            if (string.IsNullOrEmpty(button.Text)) button.Text = Hint;
            button.DropDownOpening += delegate { FillDropDown(button); };
            return button;
        }

        private void FillDropDown(ToolStripDropDownButton button)
        {
            button.DropDownItems.Clear();
            foreach (GalleryItemGroup group in Gallery.Groups)
                foreach (GalleryItem item in group.Items)
                {
                    GalleryItem picked = item;
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image) { Checked = item.Checked, ToolTipText = item.Hint };
                    menuItem.Click += delegate { OnGalleryItemClick(picked); };
                    button.DropDownItems.Add(menuItem);
                }
        }

        internal void OnGalleryItemClick(GalleryItem item)
        {
            if (Gallery.ItemPicked != null) Gallery.ItemPicked(item);
            if (GalleryItemClick != null) GalleryItemClick(this, new GalleryItemClickEventArgs(item, Gallery));
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item, InRibbonGallery gallery) { Item = item; Gallery = gallery; }
        public GalleryItem Item { get; private set; }
        public InRibbonGallery Gallery { get; private set; }
    }
}
