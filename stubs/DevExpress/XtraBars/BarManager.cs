// Stand-in for the DevExpress.XtraBars BarManager, Bar, bar dock controls and PopupMenu: bars are shown as ToolStrips in their dock controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    /// <summary>The items of a bar manager; removing an item removes its links.</summary>
    public class BarManagerItems : IEnumerable
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private readonly BarManager manager;

        internal BarManagerItems(BarManager manager) { this.manager = manager; }

        public int Count { get { return items.Count; } }
        public BarItem this[int index] { get { return items[index]; } }

        public BarItem this[string name]
        {
            get { return items.Find(i => i.Name == name); }
        }

        public int Add(BarItem item)
        {
            if (item == null) return -1;
            if (item.Manager != null && item.Manager != manager) item.Manager.Items.Remove(item);
            if (!items.Contains(item)) items.Add(item);
            item.Manager = manager;
            return items.IndexOf(item);
        }

        public void AddRange(BarItem[] newItems) { foreach (BarItem item in newItems) Add(item); }

        public bool Contains(BarItem item) { return items.Contains(item); }

        public void Remove(BarItem item)
        {
            if (item == null || !items.Remove(item)) return;
            item.RemoveAllLinks();
            item.Manager = null;
        }

        public void Clear() { foreach (BarItem item in items.ToArray()) Remove(item); }

        public BarButtonItem CreateButton(string caption) { return new BarButtonItem(manager, caption); }

        public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
    }

    public class Bars : IEnumerable
    {
        private readonly List<Bar> bars = new List<Bar>();
        private readonly BarManager manager;

        internal Bars(BarManager manager) { this.manager = manager; }

        public int Count { get { return bars.Count; } }
        public Bar this[int index] { get { return bars[index]; } }
        public Bar this[string barName] { get { return bars.Find(b => b.BarName == barName); } }

        public void Add(Bar bar)
        {
            if (bars.Contains(bar)) return;
            bars.Add(bar);
            bar.Manager = manager;
            manager.UpdateDocking();
        }

        public void AddRange(Bar[] newBars) { foreach (Bar bar in newBars) Add(bar); }

        public void Remove(Bar bar)
        {
            if (!bars.Remove(bar)) return;
            bar.ToolStrip.Parent = null;
            manager.UpdateDocking();
        }

        public IEnumerator GetEnumerator() { return bars.ToArray().GetEnumerator(); }
    }

    public class BarDockControls : IEnumerable
    {
        private readonly List<BarDockControl> controls = new List<BarDockControl>();
        private readonly BarManager manager;

        internal BarDockControls(BarManager manager) { this.manager = manager; }

        public int Count { get { return controls.Count; } }
        public BarDockControl this[int index] { get { return controls[index]; } }

        public void Add(BarDockControl control)
        {
            if (controls.Contains(control)) return;
            controls.Add(control);
            control.Manager = manager;
            manager.UpdateDocking();
        }

        public IEnumerator GetEnumerator() { return controls.ToArray().GetEnumerator(); }
    }

    /// <summary>Owns the bars and items of a form or user control and places each bar in the dock control of its side.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private int initCount;

        public BarManager()
        {
            Items = new BarManagerItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ItemClickEventHandler ItemClick;

        public BarManagerItems Items { get; private set; }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// AllowCustomization, AllowMoveBarOnToolbar and AllowQuickCustomization are only stored in
        /// this stub, which has no customization window or runtime bar moving as DevExpress does.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public Bar StatusBar { get; set; }
        public Bar MainMenu { get; set; }

        /// <summary>The editor of the bar edit item the user worked with last.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get; internal set; }

        public Control Form
        {
            get { return form; }
            set { form = value; UpdateDocking(); }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; UpdateDocking(); }
        public void ForceLinkCreate() { UpdateDocking(); }
        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }

        internal void RaiseItemClick(BarItem item, BarItemLink link)
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(item, link));
        }

        /// <summary>Puts every bar's ToolStrip into the dock control of its side and sizes the dock controls.</summary>
        internal void UpdateDocking()
        {
            if (initCount > 0) return;
            foreach (Bar bar in Bars)
            {
                BarDockControl target = FindDockControl(bar);
                if (target != null && bar.ToolStrip.Parent != target) target.Controls.Add(bar.ToolStrip);
                if (target != null) target.Controls.SetChildIndex(bar.ToolStrip, 0);
            }
            foreach (BarDockControl control in DockControls) control.UpdateSize();
        }

        private BarDockControl FindDockControl(Bar bar)
        {
            // A bar with dock style None, which DevExpress shows floating, falls through to the
            // top dock control here, because the mapping below turns every style other than
            // Bottom, Left and Right into Top.
            if (bar.DockStyle == BarDockStyle.Standalone || bar.StandaloneBarDockControl != null) return bar.StandaloneBarDockControl;
            DockStyle side = bar.DockStyle == BarDockStyle.Bottom || bar == StatusBar ? DockStyle.Bottom
                : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            foreach (BarDockControl control in DockControls)
                if (!(control is StandaloneBarDockControl) && control.Dock == side) return control;
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (Bar bar in Bars) bar.ToolStrip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// These options are stored but never read by the stub, so MultiLine does not wrap a bar's
    /// items and UseWholeRow does not stretch it as they do in DevExpress.
    /// </summary>
    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
    }

    /// <summary>A toolbar, shown as a ToolStrip holding its links.</summary>
    public class Bar : Component, BarLinksHolder
    {
        private bool visible = true;
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private StandaloneBarDockControl standalone;

        public Bar()
        {
            ToolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top, CanOverflow = true, Tag = this };
            ItemLinks = new BarItemLinkCollection(() => Manager);
            ItemLinks.Changed += delegate { ItemLinks.Render(ToolStrip.Items, BarItemRenderMode.Toolbar); };
            LinksPersistInfo = new LinksInfo(ItemLinks);
            OptionsBar = new OptionsBar();
            BarName = string.Empty;
        }

        public Bar(BarManager manager, string name) : this()
        {
            BarName = name;
            Text = name;
            if (manager != null) manager.Bars.Add(this);
        }

        internal ToolStrip ToolStrip { get; private set; }

        public BarManager Manager { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public OptionsBar OptionsBar { get; private set; }
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        /// <summary>
        /// CanDockStyle, DockCol, DockRow and FloatLocation are only stored here. UpdateDocking
        /// places bars by their order in Bars, not by row and column as DevExpress does.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point FloatLocation { get; set; }

        public string Text
        {
            get { return ToolStrip.Text; }
            set { ToolStrip.Text = value; }
        }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; if (Manager != null) Manager.UpdateDocking(); }
        }

        public StandaloneBarDockControl StandaloneBarDockControl
        {
            get { return standalone; }
            set { standalone = value; if (Manager != null) Manager.UpdateDocking(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                ToolStrip.Visible = value;
                if (Manager != null) Manager.UpdateDocking();
            }
        }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        public void AddItems(BarItem[] items) { foreach (BarItem item in items) ItemLinks.Add(item); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ToolStrip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The strip along one side of a form that holds the docked bars.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; }

        internal BarManager Manager { get; set; }

        internal void UpdateSize()
        {
            int size = 0;
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            foreach (Control child in Controls)
            {
                Bar bar = child.Tag as Bar;
                if (bar == null || bar.Visible) size += vertical ? child.PreferredSize.Width : child.PreferredSize.Height;
            }
            if (vertical) { if (Dock != DockStyle.None) Width = size; }
            else if (this is StandaloneBarDockControl || Dock != DockStyle.None) Height = Math.Max(size, this is StandaloneBarDockControl ? Height : 0);
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            if (Manager != null) Manager.UpdateDocking();
        }

    }

    /// <summary>A dock control placed anywhere on a form, holding bars whose dock style is Standalone.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
        public bool AutoSizeInLayoutControl { get; set; }
    }

    /// <summary>A context menu made of item links, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, BarLinksHolder, ISupportInitialize
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(() => Manager);
            ItemLinks.Changed += delegate { ItemLinks.Render(menu.Items, BarItemRenderMode.Menu); };
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public string Name { get; set; }

        public void AddItem(BarItem item) { ItemLinks.Add(item); }
        public void ShowPopup(Point screenPoint) { if (menu.Items.Count > 0) menu.Show(screenPoint); }
        public void HidePopup() { menu.Close(); }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
