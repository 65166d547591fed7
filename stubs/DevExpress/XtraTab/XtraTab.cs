// Stand-in for DevExpress.XtraTab: XtraTabControl and XtraTabPage on the WinForms TabControl and TabPage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;

        public XtraTabPage() { UseVisualStyleBackColor = true; }

        internal XtraTabControl Owner { get; set; }

        public XtraTabControl TabControl { get { return Owner; } }

        /// <summary>False hides the page (its tab) without taking it out of TabPages.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set { pageVisible = value; if (Owner != null) Owner.SyncPages(); }
        }

        public bool PageEnabled { get; set; } = true;
        /// <summary>
        /// Stored only; DevExpress draws this image on the page's tab.
        /// </summary>
        public Image Image { get; set; }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
    }

    /// <summary>The pages of an XtraTabControl (hidden ones included), in order.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>, ICollection
    {
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public XtraTabPage this[int index] { get { return pages[index]; } }
        public int Count { get { return pages.Count; } }

        public XtraTabPage Add() { return Add(string.Empty); }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage { Text = text };
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page) { Insert(pages.Count, page); }

        public void AddRange(XtraTabPage[] newPages)
        {
            foreach (XtraTabPage page in newPages)
            {
                if (page == null || pages.Contains(page)) continue;
                pages.Add(page);
                page.Owner = owner;
            }
            owner.SyncPages();
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (page == null || pages.Contains(page)) return;
            pages.Insert(Math.Max(0, Math.Min(index, pages.Count)), page);
            page.Owner = owner;
            owner.SyncPages();
        }

        public void Remove(XtraTabPage page)
        {
            if (page == null || !pages.Remove(page)) return;
            page.Owner = null;
            owner.SyncPages();
        }

        public void RemoveAt(int index) { Remove(pages[index]); }

        public void Clear()
        {
            foreach (XtraTabPage page in pages) page.Owner = null;
            pages.Clear();
            owner.SyncPages();
        }

        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }

        public IEnumerator<XtraTabPage> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)pages).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
    }

    /// <summary>A tab control whose TabPages also keeps hidden pages; raises SelectedPageChanging/SelectedPageChanged.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection pages;
        private XtraTabPage pendingSelected;
        private XtraTabPage lastSelected;
        private int syncing;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private Size headerItemSize;

        public XtraTabControl()
        {
            pages = new XtraTabPageCollection(this);
            headerItemSize = ItemSize;
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public new XtraTabPageCollection TabPages { get { return pages; } }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value == null) return;
                if (!pages.Contains(value) || !value.PageVisible) { pendingSelected = value; return; }
                pendingSelected = null;
                SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get { return pages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < pages.Count) SelectedTabPage = pages[value]; }
        }

        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = headerItemSize;
                }
            }
        }

        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(true); }
        public void BeginInit() { }
        public void EndInit() { SyncPages(); }

        /// <summary>Shows the visible pages of TabPages as tabs, in order, keeping the selection.</summary>
        internal void SyncPages()
        {
            List<TabPage> visible = new List<TabPage>();
            foreach (XtraTabPage page in pages)
                if (page.PageVisible) visible.Add(page);
            bool same = base.TabPages.Count == visible.Count;
            for (int i = 0; same && i < visible.Count; i++) same = base.TabPages[i] == visible[i];
            if (!same)
            {
                XtraTabPage selected = pendingSelected ?? SelectedTabPage;
                syncing++;
                try
                {
                    SuspendLayout();
                    base.TabPages.Clear();
                    base.TabPages.AddRange(visible.ToArray());
                    if (selected != null && visible.Contains(selected)) SelectedTab = selected;
                    if (selected == pendingSelected && visible.Contains(selected)) pendingSelected = null;
                    ResumeLayout(true);
                }
                finally { syncing--; }
            }
            RaiseChanged();
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (syncing > 0 || e.Cancel) return;
            XtraTabPage page = e.TabPage as XtraTabPage;
            // A disabled page only refuses selection here; its tab is still drawn as enabled,
            // unlike DevExpress.
            if (page != null && !page.PageEnabled) { e.Cancel = true; return; }
            if (SelectedPageChanging != null && page != lastSelected)
            {
                TabPageChangingEventArgs args = new TabPageChangingEventArgs(lastSelected, page);
                SelectedPageChanging(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing == 0) RaiseChanged();
        }

        private void RaiseChanged()
        {
            XtraTabPage page = SelectedTabPage;
            if (page == lastSelected) return;
            XtraTabPage prev = lastSelected;
            lastSelected = page;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, page));
        }
    }
}
