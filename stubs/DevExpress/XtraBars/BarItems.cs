// Stand-in for the DevExpress.XtraBars item types (BarItem and its kinds, item links, click arguments, enums), shown as ToolStrip items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText, LargeImagesTextDescription }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4, KeyTip = 8 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    /// <summary>A keyboard shortcut of a bar item; Empty when the item has none.</summary>
    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
    }

    /// <summary>Anything that holds item links and belongs to a bar manager (bars, sub menus, popup menus).</summary>
    public interface BarLinksHolder
    {
        BarItemLinkCollection ItemLinks { get; }
        BarManager Manager { get; }
    }

    /// <summary>One appearance of an item in a bar, menu or ribbon group.</summary>
    public class BarItemLink
    {
        private bool beginGroup;

        internal BarItemLink(BarItem item, BarItemLinkCollection owner) { Item = item; Owner = owner; }

        public BarItem Item { get; private set; }
        internal BarItemLinkCollection Owner { get; set; }
        public string Caption { get { return Item.Caption; } }
        /// <summary>
        /// Only Never counts as hidden here, so an item set to OnlyInCustomizing is shown at run
        /// time; in DevExpress such an item appears only while the bars are being customized.
        /// </summary>
        public bool Visible { get { return Item.Visibility != BarItemVisibility.Never; } }
        public BarItemPaintStyle UserPaintStyle { get; set; }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; if (Owner != null) Owner.OnChanged(); }
        }
    }

    /// <summary>The links of a bar, menu or ribbon group; Changed tells the owner to show them again.</summary>
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly Func<BarManager> manager;

        internal BarItemLinkCollection(Func<BarManager> manager) { this.manager = manager; }

        internal event EventHandler Changed;

        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item)
        {
            BarManager owner = manager == null ? null : manager();
            if (item.Manager == null && owner != null) owner.Items.Add(item);
            BarItemLink link = new BarItemLink(item, this);
            links.Add(link);
            item.AddLink(link);
            OnChanged();
            return link;
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        public void Remove(BarItemLink link)
        {
            if (!links.Remove(link)) return;
            link.Item.RemoveLink(link);
            link.Owner = null;
            OnChanged();
        }

        public void Clear()
        {
            foreach (BarItemLink link in links.ToArray()) { link.Item.RemoveLink(link); link.Owner = null; }
            links.Clear();
            OnChanged();
        }

        internal void AddPersistInfo(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                if (info == null || info.Item == null) continue;
                BarItemLink link = Add(info.Item);
                link.BeginGroup = info.BeginGroup;
                // UserDefine is not read here, and the stored UserPaintStyle does not reach the
                // strip items, which follow the item's own PaintStyle. In DevExpress, a link whose
                // user defines include PaintStyle is drawn in its own paint style.
                link.UserPaintStyle = info.PaintStyle;
            }
        }

        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public IEnumerator GetEnumerator() { return links.ToArray().GetEnumerator(); }

        /// <summary>Fills a ToolStrip item list with one ToolStrip item per link, separators where a group begins.</summary>
        internal void Render(ToolStripItemCollection target, BarItemRenderMode mode)
        {
            foreach (ToolStripItem old in new ArrayList(target)) old.Dispose();
            target.Clear();
            Append(target, mode);
        }

        /// <summary>Adds the ToolStrip items of the links after those already in the list.</summary>
        internal void Append(ToolStripItemCollection target, BarItemRenderMode mode)
        {
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                ToolStripItem stripItem = link.Item.CreateStripItem(link, mode);
                if (stripItem != null) target.Add(stripItem);
            }
        }
    }

    internal enum BarItemRenderMode { Toolbar, Menu, Ribbon, StatusBar }

    /// <summary>The persisted form of a link in designer code; the links are made when the list is added.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) { Item = item; UserDefine = userDefine; PaintStyle = paintStyle; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public class LinksInfo : IEnumerable
    {
        private readonly List<LinkPersistInfo> infos = new List<LinkPersistInfo>();
        private readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public int Count { get { return infos.Count; } }
        public void AddRange(LinkPersistInfo[] items) { infos.AddRange(items); links.AddPersistInfo(items); }
        public IEnumerator GetEnumerator() { return infos.GetEnumerator(); }
    }

    public class BarItemLinkReadOnlyCollection : IEnumerable
    {
        private readonly List<BarItemLink> links;
        internal BarItemLinkReadOnlyCollection(List<BarItemLink> links) { this.links = links; }
        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }
        public IEnumerator GetEnumerator() { return links.ToArray().GetEnumerator(); }
    }

    /// <summary>A command of a bar, menu or ribbon; each of its links is shown as a ToolStrip item kept in step with it.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BarItem : Component
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly List<ToolStripItem> stripItems = new List<ToolStripItem>();
        private string caption = string.Empty, hint = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private BarItemPaintStyle paintStyle;
        private Image glyph, imageLarge;
        private SuperToolTip superTip;

        public BarItem() { ItemShortcut = BarShortcut.Empty; Links = new BarItemLinkReadOnlyCollection(links); }

        public BarItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarManager Manager { get; internal set; }
        public BarItemLinkReadOnlyCollection Links { get; private set; }
        public RibbonItemStyles RibbonStyle { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnItemChanged(); } }
        public string Hint { get { return hint; } set { hint = value ?? string.Empty; OnItemChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnItemChanged(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; OnItemChanged(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; OnItemChanged(); } }
        public Image ImageLarge { get { return imageLarge; } set { imageLarge = value; OnItemChanged(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; OnItemChanged(); } }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value) return;
                visibility = value;
                OnItemChanged();
                foreach (BarItemLink link in links.ToArray()) if (link.Owner != null) link.Owner.OnChanged();
            }
        }

        /// <summary>Raises ItemClick as a click on the item's first link would.</summary>
        public void PerformClick() { OnClick(links.Count > 0 ? links[0] : null); }

        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, link));
            if (Manager != null) Manager.RaiseItemClick(this, link);
        }

        internal void AddLink(BarItemLink link) { links.Add(link); }
        internal void RemoveLink(BarItemLink link) { links.Remove(link); }

        internal void RemoveAllLinks()
        {
            foreach (BarItemLink link in links.ToArray()) if (link.Owner != null) link.Owner.Remove(link);
            links.Clear();
        }

        /// <summary>Makes the ToolStrip item that shows one link of this item.</summary>
        internal virtual ToolStripItem CreateStripItem(BarItemLink link, BarItemRenderMode mode)
        {
            ToolStripItem stripItem = mode == BarItemRenderMode.Menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            Track(stripItem, link, mode);
            stripItem.Click += delegate { ClickLater(stripItem, link); };
            return stripItem;
        }

        /// <summary>Raises the click once the ToolStrip has finished its own click handling, since handlers may rebuild the strip.</summary>
        internal void ClickLater(ToolStripItem stripItem, BarItemLink link)
        {
            Control ui = stripItem.Owner;
            while (ui is ToolStripDropDown && ((ToolStripDropDown)ui).OwnerItem != null) ui = ((ToolStripDropDown)ui).OwnerItem.Owner;
            if (ui != null && ui.IsHandleCreated && !ui.IsDisposed) ui.BeginInvoke(new MethodInvoker(() => OnClick(link)));
            else OnClick(link);
        }

        protected void Track(ToolStripItem stripItem, BarItemLink link, object mode)
        {
            stripItem.Tag = new object[] { link, mode };
            stripItems.Add(stripItem);
            stripItem.Disposed += delegate { stripItems.Remove(stripItem); };
            UpdateStripItem(stripItem, (BarItemRenderMode)mode);
        }

        protected void OnItemChanged()
        {
            foreach (ToolStripItem stripItem in stripItems.ToArray())
                UpdateStripItem(stripItem, (BarItemRenderMode)((object[])stripItem.Tag)[1]);
        }

        internal virtual void UpdateStripItem(ToolStripItem stripItem, BarItemRenderMode mode)
        {
            stripItem.Text = Caption;
            stripItem.Enabled = Enabled;
            // As with BarItemLink.Visible, only Never hides the strip item, so OnlyInCustomizing
            // and OnlyInRuntime items are both shown.
            stripItem.Visible = Visibility != BarItemVisibility.Never;
            string tip = SuperTip != null && !SuperTip.IsEmpty ? SuperTip.ToString() : Hint;
            stripItem.ToolTipText = string.IsNullOrEmpty(tip) ? null : tip;
            bool large = mode == BarItemRenderMode.Ribbon && ImageLarge != null && (RibbonStyle == RibbonItemStyles.Default || (RibbonStyle & RibbonItemStyles.Large) != 0);
            Image image = large ? ImageLarge : (Glyph ?? (mode == BarItemRenderMode.Ribbon ? ImageLarge : null));
            stripItem.Image = image;
            if (mode == BarItemRenderMode.Ribbon)
            {
                stripItem.ImageScaling = ToolStripItemImageScaling.None;
                stripItem.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                stripItem.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
            else if (mode == BarItemRenderMode.Menu)
            {
                stripItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else
            {
                bool showImage = image != null && PaintStyle != BarItemPaintStyle.Caption && PaintStyle != BarItemPaintStyle.CaptionInMenu;
                bool showText = image == null || PaintStyle == BarItemPaintStyle.Caption || PaintStyle == BarItemPaintStyle.CaptionGlyph;
                stripItem.DisplayStyle = showImage && showText ? ToolStripItemDisplayStyle.ImageAndText
                    : showImage ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveAllLinks();
                if (Manager != null) Manager.Items.Remove(this);
            }
            base.Dispose(disposing);
        }

        public override string ToString() { return Caption; }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;
        private BarButtonStyle buttonStyle;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public BarButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; OnItemChanged(); } }

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value) return;
                down = value;
                if (down && GroupIndex != 0 && Manager != null)
                    foreach (BarItem other in Manager.Items)
                    {
                        BarButtonItem button = other as BarButtonItem;
                        if (button != null && button != this && button.GroupIndex == GroupIndex) button.Down = false;
                    }
                OnItemChanged();
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            if (Enabled && ButtonStyle == BarButtonStyle.Check && !(Down && GroupIndex != 0 && !AllowAllUp)) Down = !Down;
            base.OnClick(link);
        }

        internal override void UpdateStripItem(ToolStripItem stripItem, BarItemRenderMode mode)
        {
            base.UpdateStripItem(stripItem, mode);
            bool check = ButtonStyle == BarButtonStyle.Check && Down;
            if (stripItem is ToolStripButton) ((ToolStripButton)stripItem).Checked = check;
            if (stripItem is ToolStripMenuItem) ((ToolStripMenuItem)stripItem).Checked = check;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarCheckItem(BarManager manager, bool check) : base(manager, string.Empty) { isChecked = check; }

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnItemChanged();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this, null));
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            if (Enabled) Checked = !Checked;
            base.OnClick(link);
        }

        internal override void UpdateStripItem(ToolStripItem stripItem, BarItemRenderMode mode)
        {
            base.UpdateStripItem(stripItem, mode);
            if (stripItem is ToolStripButton) ((ToolStripButton)stripItem).Checked = Checked;
            if (stripItem is ToolStripMenuItem) ((ToolStripMenuItem)stripItem).Checked = Checked;
        }
    }

    /// <summary>A sub menu: its links drop down from it; ItemClick is raised when it opens.</summary>
    public class BarSubItem : BarItem, BarLinksHolder
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(() => Manager); }
        public BarSubItem(BarManager manager, string caption) : base(manager, caption) { ItemLinks = new BarItemLinkCollection(() => Manager); }

        public BarItemLinkCollection ItemLinks { get; private set; }
        BarManager BarLinksHolder.Manager { get { return Manager; } }

        public void AddItem(BarItem item) { ItemLinks.Add(item); }

        internal override ToolStripItem CreateStripItem(BarItemLink link, BarItemRenderMode mode)
        {
            ToolStripDropDownItem stripItem = mode == BarItemRenderMode.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Track(stripItem, link, mode);
            EventHandler fill = delegate { ItemLinks.Render(stripItem.DropDownItems, BarItemRenderMode.Menu); };
            fill(this, EventArgs.Empty);
            ItemLinks.Changed += fill;
            stripItem.Disposed += delegate { ItemLinks.Changed -= fill; };
            stripItem.DropDownOpening += delegate { OnClick(link); };
            return stripItem;
        }
    }

    /// <summary>A text shown in a bar or status bar.</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItem() { TextAlignment = StringAlignment.Near; }

        public BarItemLinkAlignment Alignment { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; }
        public int Width { get; set; }

        internal override ToolStripItem CreateStripItem(BarItemLink link, BarItemRenderMode mode)
        {
            if (mode == BarItemRenderMode.Menu) return base.CreateStripItem(link, mode);
            // Width and AutoSize are not applied, so the label sizes itself to its text; in
            // DevExpress they set the static item's width in a bar or status bar.
            ToolStripStatusLabel label = new ToolStripStatusLabel();
            label.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            label.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            Track(label, link, mode);
            label.Click += delegate { ClickLater(label, link); };
            return label;
        }
    }

    /// <summary>An item hosting an editor made from Edit; its value is EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private DevExpress.XtraEditors.Repository.RepositoryItem edit;
        private readonly List<DevExpress.XtraEditors.BaseEdit> editors = new List<DevExpress.XtraEditors.BaseEdit>();

        public BarEditItem() { Width = 100; }
        public BarEditItem(BarManager manager, DevExpress.XtraEditors.Repository.RepositoryItem edit) : base(manager, string.Empty) { Width = 100; Edit = edit; }

        public event EventHandler EditValueChanged;

        public int Width { get; set; }

        public DevExpress.XtraEditors.Repository.RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; foreach (BarItemLink link in Links) if (link.Owner != null) link.Owner.OnChanged(); }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (DevExpress.XtraEditors.BaseEdit editor in editors.ToArray()) editor.EditValue = value;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateStripItem(BarItemLink link, BarItemRenderMode mode)
        {
            if (edit == null) return base.CreateStripItem(link, mode);
            DevExpress.XtraEditors.BaseEdit editor = edit.CreateEditor();
            editor.Width = Width;
            editor.EditValue = editValue;
            editor.EditValueChanged += delegate
            {
                if (Manager != null) Manager.ActiveEditor = editor;
                EditValue = editor.EditValue;
            };
            editor.Enter += delegate { if (Manager != null) Manager.ActiveEditor = editor; };
            editors.Add(editor);
            if (Manager != null && Manager.ActiveEditor == null) Manager.ActiveEditor = editor;
            ToolStripControlHost host = new ToolStripControlHost(editor) { AutoSize = false, Width = Width, ToolTipText = Caption };
            host.Disposed += delegate { editors.Remove(editor); if (Manager != null && Manager.ActiveEditor == editor) Manager.ActiveEditor = null; };
            return host;
        }
    }
}
