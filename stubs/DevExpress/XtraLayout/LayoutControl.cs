// Stand-in for the DevExpress.XtraLayout.LayoutControl: places the controls of its items (labels, group frames and tab headers are painted).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Lays out and shows the controls of a tree of layout items rooted at Root. OnLayout walks the
    /// groups and places each item by its designed rectangle, scaled to the client width and
    /// stacked below the items designed above it. It gives spare or missing height to the tallest
    /// control that can grow, and leaves room for a vertical scroll bar when the content overflows.
    /// Captions, group frames and tab headers are collected as rectangles during that pass and
    /// drawn by OnPaint, and a click on a tab header selects its page. A layout control nested in
    /// another reports changes in its natural height, so the outer one lays out again.
    /// </summary>
    public class LayoutAppearanceCollection
    {
        internal LayoutAppearanceCollection()
        {
            DisabledLayoutGroupCaption = new AppearanceObject();
            DisabledLayoutItem = new AppearanceObject();
            Control = new AppearanceObject();
        }

        public AppearanceObject DisabledLayoutGroupCaption { get; private set; }
        public AppearanceObject DisabledLayoutItem { get; private set; }
        public AppearanceObject Control { get; private set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControlFocusHelper
    {
        private readonly LayoutControl owner;
        internal LayoutControlFocusHelper(LayoutControl owner) { this.owner = owner; }

        /// <summary>Shows the tab page holding the item and focuses its control.</summary>
        public bool FocusElement(BaseLayoutItem item, bool ensureVisible)
        {
            BaseLayoutItem current = item;
            while (current != null)
            {
                if (current.parentTabbedGroup != null)
                {
                    current.parentTabbedGroup.SelectedTabPage = (LayoutGroup)current;
                    current = current.parentTabbedGroup;
                }
                else current = current.parent;
            }
            owner.PerformLayout();
            LayoutControlItem controlItem = item as LayoutControlItem;
            return controlItem != null && controlItem.Control != null && controlItem.Control.Focus();
        }
    }

    /// <summary>Every item of a layout control (its root, groups, tab pages and items).</summary>
    public class ReadOnlyItemCollection : IEnumerable
    {
        private readonly LayoutControl owner;
        internal ReadOnlyItemCollection(LayoutControl owner) { this.owner = owner; }

        private List<BaseLayoutItem> All()
        {
            List<BaseLayoutItem> list = new List<BaseLayoutItem>();
            if (owner.Root != null) Collect(owner.Root, list);
            return list;
        }

        private static void Collect(BaseLayoutItem item, List<BaseLayoutItem> list)
        {
            list.Add(item);
            LayoutGroup group = item as LayoutGroup;
            if (group != null) foreach (BaseLayoutItem child in group.Items) Collect(child, list);
            TabbedGroup tabbed = item as TabbedGroup;
            if (tabbed != null) foreach (BaseLayoutItem page in tabbed.TabPages) Collect(page, list);
        }

        public int Count { get { return All().Count; } }
        public BaseLayoutItem this[int index] { get { return All()[index]; } }
        public BaseLayoutItem FindByName(string name) { return All().Find(i => i.Name == name); }
        public IEnumerator GetEnumerator() { return All().GetEnumerator(); }
    }

    /// <summary>
    /// Places the controls of the items of Root. Items keep their designed order: an item sits below the items
    /// designed above it, hidden items give their room up, widths stretch to the control's width.
    /// </summary>
    public class LayoutControl : ContainerControl, ISupportInitialize
    {
        private const int GroupCaptionHeight = 31, GroupBorder = 12, TabHeaderHeight = 27, TabBorder = 5, RootIndent = 10;
        private LayoutControlGroup root;
        private int lockCount, layoutDepth;
        private readonly Dictionary<Control, bool> shownControls = new Dictionary<Control, bool>();
        private readonly Dictionary<Control, Rectangle> assignedBounds = new Dictionary<Control, Rectangle>();
        private readonly List<KeyValuePair<Rectangle, BaseLayoutItem>> captions = new List<KeyValuePair<Rectangle, BaseLayoutItem>>();
        private readonly List<KeyValuePair<Rectangle, LayoutGroup>> frames = new List<KeyValuePair<Rectangle, LayoutGroup>>();
        private readonly List<KeyValuePair<Rectangle, LayoutGroup>> tabs = new List<KeyValuePair<Rectangle, LayoutGroup>>();

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            AutoScroll = true;
            Items = new ReadOnlyItemCollection(this);
            Appearance = new LayoutAppearanceCollection();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            FocusHelper = new LayoutControlFocusHelper(this);
            Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false, Name = "Root" };
        }

        public ReadOnlyItemCollection Items { get; private set; }
        public LayoutAppearanceCollection Appearance { get; private set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }
        public LayoutControlFocusHelper FocusHelper { get; private set; }
        /// <summary>
        /// Only stored in this stub: nothing here reads it, and a right-click never opens a
        /// customization menu, unlike DevExpress, where this property decides whether that menu is
        /// shown.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }
        public bool IsUpdateLocked { get { return lockCount > 0; } }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root == value) return;
                if (root != null) { HideItemControls(root); root.rootOwner = null; }
                root = value;
                if (root != null) root.rootOwner = this;
                RequestLayout();
            }
        }

        public LayoutControlItem AddItem(string text, Control control) { return Root.AddItem(text, control); }
        public LayoutControlItem AddItem() { return Root.AddItem(); }

        /// <summary>The item showing the control, or null.</summary>
        public LayoutControlItem GetItemByControl(Control control)
        {
            if (control == null) return null;
            foreach (BaseLayoutItem item in Items)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control == control) return controlItem;
            }
            return null;
        }

        public void BeginUpdate() { lockCount++; version++; }
        public void EndUpdate() { if (lockCount > 0) lockCount--; RequestLayout(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void ForceInitialize() { RequestLayout(); }
        public void BestFit() { RequestLayout(); }

        internal void RequestLayout()
        {
            version++;
            if (lockCount > 0 || layoutDepth > 0 || IsDisposed) return;
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e) { version++; base.OnControlAdded(e); }
        protected override void OnControlRemoved(ControlEventArgs e) { version++; base.OnControlRemoved(e); }

        internal void ForgetControl(Control control)
        {
            shownControls.Remove(control);
            assignedBounds.Remove(control);
        }

        /// <summary>Hides the controls of an item (and of the items inside it) that left the layout.</summary>
        internal void HideItemControls(BaseLayoutItem item)
        {
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null && controlItem.Control != null && !controlItem.Control.IsDisposed)
            {
                controlItem.Control.Visible = false;
                shownControls[controlItem.Control] = false;
            }
            item.LaidOut = Rectangle.Empty;
            LayoutGroup group = item as LayoutGroup;
            if (group != null) foreach (BaseLayoutItem child in group.Items) HideItemControls(child);
            TabbedGroup tabbed = item as TabbedGroup;
            if (tabbed != null) foreach (BaseLayoutItem page in tabbed.TabPages) HideItemControls(page);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (lockCount > 0 || layoutDepth > 0 || root == null) return;
            // Nothing the layout depends on changed since the last pass (the framework asks again after moving the controls).
            string signature = version + "|" + ClientSize + "|" + AutoScrollPosition + "|" + VerticalScroll.Visible;
            if (signature == laidOutSignature) return;
            laidOutSignature = signature;
            layoutDepth++;
            SuspendLayout();
            try
            {
                captions.Clear();
                frames.Clear();
                tabs.Clear();
                foreach (Control gone in new List<Control>(shownControls.Keys)) if (gone.IsDisposed) { shownControls.Remove(gone); assignedBounds.Remove(gone); }
                Point origin = AutoScrollPosition;
                Padding rootPad = root.paddingSet ? root.Padding : DesignedInsets(root, new Padding(RootIndent), false);
                int indentX = rootPad.Left, indentRight = rootPad.Right, indentY = rootPad.Top, indentBottom = rootPad.Bottom;
                int width = Math.Max(0, ClientSize.Width - indentX - indentRight);
                stretchItem = null;
                stretchCandidate = null;
                int height = ArrangeGroup(root, origin.X + indentX, origin.Y + indentY, width, true) + indentY + indentBottom;
                naturalHeight = height;
                int spare = ClientSize.Height - height;
                // The spare height goes to the tallest control that can grow (a grid, list, tree or user control), as the real layout would;
                // a missing height is given up by it as far as it holds a layout whose own items need less.
                if (stretchCandidate != null && spare < 0) spare = -Math.Min(-spare, Math.Max(0, stretchCandidate.LaidOut.Height - ShrinkFloor(stretchCandidate)));
                if (spare != 0 && stretchCandidate != null)
                {
                    stretchItem = stretchCandidate;
                    stretchExtra = spare;
                    captions.Clear();
                    frames.Clear();
                    tabs.Clear();
                    height = ArrangeGroup(root, origin.X + indentX, origin.Y + indentY, width, true) + indentY + indentBottom;
                }
                if (height > ClientSize.Height && (!VerticalScroll.Visible || ScrollBarOverlaysClient) && width > SystemInformation.VerticalScrollBarWidth)
                {
                    // The vertical scroll bar is (about to be) shown over the right edge: leave room for it.
                    width -= SystemInformation.VerticalScrollBarWidth;
                    captions.Clear();
                    frames.Clear();
                    tabs.Clear();
                    height = ArrangeGroup(root, origin.X + indentX, origin.Y + indentY, width, true) + indentY + indentBottom;
                }
                root.LaidOut = new Rectangle(origin.X, origin.Y, ClientSize.Width, height);
                // A canvas width of at least 1: Mono leaves its horizontal bar at Maximum -1 after a zero-width canvas, and then fails.
                if (AutoScrollMinSize != new Size(1, height)) AutoScrollMinSize = new Size(1, height);
                laidOutOrigin = origin == AutoScrollPosition ? origin : new Point(int.MinValue, int.MinValue);
            }
            finally
            {
                ResumeLayout(false);
                layoutDepth--;
            }
            Invalidate();
            int report = ClientSize.Height < naturalHeight ? -naturalHeight : naturalHeight;
            if (report != reportedHeight)
            {
                // The items of this layout need another height, or no longer fit (a tab control's header is only known once it is shown):
                // the layout holding it (as an item's control, or filling a page of a tab control that is one) sizes that item again.
                reportedHeight = report;
                Control item = Dock == DockStyle.Fill && Parent is TabPage && Parent.Parent is TabControl ? Parent.Parent : this;
                LayoutControl outer = item.Parent as LayoutControl;
                if (outer != null) outer.InnerHeightChanged();
            }
        }

        /// <summary>A layout in one of this layout's items needs another height: lays out again (after the pass under way).</summary>
        private void InnerHeightChanged()
        {
            if (layoutDepth == 0)
            {
                RequestLayout();
                return;
            }

            version++;
            if (IsHandleCreated && !relayoutQueued)
            {
                relayoutQueued = true;
                BeginInvoke(new MethodInvoker(() => { relayoutQueued = false; RequestLayout(); }));
            }
        }

        /// <summary>Lays out the items of a group inside the given content area; returns the content height.</summary>
        private int ArrangeGroup(LayoutGroup group, int x0, int y0, int width, bool shown)
        {
            BaseLayoutItem[] items = group.Items.ToArray();
            int designWidth = 0;
            foreach (BaseLayoutItem item in items) designWidth = Math.Max(designWidth, item.DesignRect.Right);
            double scale = designWidth > 0 ? (double)width / designWidth : 1;
            // Caption widths: items sharing a designed width (or none) line up at the widest caption among them.
            Dictionary<int, int> textWidths = new Dictionary<int, int>();
            foreach (BaseLayoutItem item in items)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || item is EmptySpaceItem || !item.TextVisible || !IsLeftText(item)) continue;
                int designed = Math.Max(0, item.TextSize.Width), known;
                int measured = controlItem.TextAlignMode == TextAlignModeItem.CustomSize && designed > 0 ? designed : MeasureCaption(item).Width;
                textWidths.TryGetValue(designed, out known);
                textWidths[designed] = Math.Max(known, Math.Max(designed, measured));
            }
            List<BaseLayoutItem> order = new List<BaseLayoutItem>(items);
            order.Sort((a, b) => a.DesignRect.Y != b.DesignRect.Y ? a.DesignRect.Y.CompareTo(b.DesignRect.Y) : Array.IndexOf(items, a).CompareTo(Array.IndexOf(items, b)));
            Dictionary<BaseLayoutItem, int> bottoms = new Dictionary<BaseLayoutItem, int>();
            int contentHeight = 0;
            foreach (BaseLayoutItem item in order)
            {
                int top = 0;
                foreach (KeyValuePair<BaseLayoutItem, int> placed in bottoms)
                    if (placed.Key.DesignRect.Bottom <= item.DesignRect.Y) top = Math.Max(top, placed.Value);
                int left = (int)Math.Round(item.DesignRect.X * scale);
                int itemWidth = (int)Math.Round(item.DesignRect.Right * scale) - left;
                if (item.MaxSize.Width > 0) itemWidth = Math.Min(itemWidth, item.MaxSize.Width);
                bool itemShown = shown && item.ShownByVisibility;
                int height = ArrangeItem(item, x0 + left, y0 + top, Math.Max(0, itemWidth), itemShown, textWidths);
                bottoms[item] = top + height;
                contentHeight = Math.Max(contentHeight, top + height);
            }
            return contentHeight;
        }

        /// <summary>Places one item at the given spot; returns the height it takes (0 when hidden).</summary>
        private int ArrangeItem(BaseLayoutItem item, int x, int y, int width, bool shown, Dictionary<int, int> textWidths)
        {
            LayoutGroup group = item as LayoutGroup;
            TabbedGroup tabbed = item as TabbedGroup;
            int height;
            if (group != null)
            {
                bool frame = group.GroupBordersVisible;
                Padding pad = frame ? DesignedInsets(group, new Padding(GroupBorder, GroupBorder, group.TextVisible ? GroupCaptionHeight : GroupBorder, GroupBorder), group.TextVisible)
                    : group.paddingSet ? group.Padding : new Padding(0);
                int content = ArrangeGroup(group, x + pad.Left, y + pad.Top, Math.Max(0, width - pad.Width), shown);
                if (group.Items.Count == 0 && !frame && group.hasDesignSize) content = group.DesignRect.Height;
                height = shown ? content + pad.Height : 0;
                if (shown && frame) frames.Add(new KeyValuePair<Rectangle, LayoutGroup>(new Rectangle(x, y, width, height), group));
            }
            else if (tabbed != null)
            {
                LayoutGroup selected = tabbed.SelectedTabPage;
                int content = 0, tabX = x + TabBorder;
                foreach (LayoutGroup page in tabbed.TabPages)
                {
                    bool pageShown = shown && page == selected;
                    Padding pad = page.paddingSet ? page.Padding : new Padding(0);
                    int pageHeight = ArrangeGroup(page, x + TabBorder + pad.Left, y + TabHeaderHeight + pad.Top, Math.Max(0, width - 2 * TabBorder - pad.Width), pageShown);
                    if (pageShown) { content = pageHeight + pad.Height; page.LaidOut = new Rectangle(x + TabBorder, y + TabHeaderHeight, width - 2 * TabBorder, content); }
                    else page.LaidOut = Rectangle.Empty;
                    if (shown && page.ShownByVisibility)
                    {
                        int tabWidth = TextRenderer.MeasureText(page.Text ?? string.Empty, Font).Width + 16;
                        tabs.Add(new KeyValuePair<Rectangle, LayoutGroup>(new Rectangle(tabX, y + 4, tabWidth, TabHeaderHeight - 6), page));
                        tabX += tabWidth + 2;
                    }
                }
                height = shown ? TabHeaderHeight + content + TabBorder : 0;
                if (shown) frames.Add(new KeyValuePair<Rectangle, LayoutGroup>(new Rectangle(x, y + TabHeaderHeight - 2, width, height - TabHeaderHeight + 2), null));
            }
            else
            {
                height = shown ? ItemHeight(item) : 0;
                if (shown && item == stretchItem) height += stretchExtra;
                if (shown && stretchItem == null && CanStretch(item as LayoutControlItem) && (stretchCandidate == null || height > stretchCandidate.LaidOut.Height)) stretchCandidate = item;
                PlaceControl(item as LayoutControlItem, new Rectangle(x, y, width, height), shown, textWidths);
            }
            item.LaidOut = shown ? new Rectangle(x, y, width, height) : Rectangle.Empty;
            return height;
        }

        private BaseLayoutItem stretchItem, stretchCandidate;
        private Point laidOutOrigin;
        private string laidOutSignature;
        private int version;
        private static readonly bool ScrollBarOverlaysClient = Type.GetType("Mono.Runtime") != null;
        private bool relayoutQueued;
        private int stretchExtra, naturalHeight, reportedHeight;

        /// <summary>True for an item whose control can usefully grow taller (not a one-line editor, button or label, not size-capped).</summary>
        private static bool CanStretch(LayoutControlItem item)
        {
            if (item == null || item is EmptySpaceItem || item.Control == null) return false;
            if (item.MaxSize.Height > 0 || item.ControlMaxSize.Height > 0) return false;
            Control control = item.Control;
            if (control is DevExpress.XtraEditors.BaseEdit) return control is DevExpress.XtraEditors.MemoEdit || control is DevExpress.XtraEditors.PictureEdit;
            return !(control is ButtonBase || control is Label || control is DevExpress.XtraEditors.LabelControl || control is DevExpress.XtraEditors.SimpleButton || control is TextBoxBase || control is ComboBox);
        }

        /// <summary>
        /// The height a control needs to show all the items of the layouts in it: a layout control its items' height, a tab control
        /// its tabs and the tallest layout filling one of its pages (as the real controls report their minimum size); 0 for any other.
        /// </summary>
        private static int NeededHeight(Control control)
        {
            LayoutControl layout = control as LayoutControl;
            if (layout != null) return layout.naturalHeight;
            TabControl tab = control as TabControl;
            if (tab == null || tab.Height <= 0) return 0;
            int pages = 0;
            foreach (TabPage page in tab.TabPages)
                foreach (Control child in page.Controls)
                    if (child.Dock == DockStyle.Fill && child is LayoutControl) pages = Math.Max(pages, NeededHeight(child) + page.Padding.Vertical);
            return pages > 0 ? pages + Math.Max(0, tab.Height - tab.DisplayRectangle.Height) : 0;
        }

        /// <summary>The least height a stretched item gives up to: what the layout in it needs; all its height for any other control.</summary>
        private static int ShrinkFloor(BaseLayoutItem item)
        {
            LayoutControlItem controlItem = (LayoutControlItem)item;
            int needed = NeededHeight(controlItem.Control);
            return needed > 0 ? Math.Max(needed + item.Padding.Height, item.MinSize.Height) : item.LaidOut.Height;
        }

        /// <summary>
        /// The room between a group's edge and its items as designed (the group's size less the extent of its items);
        /// the given defaults when the group was not sized in the designer.
        /// </summary>
        private static Padding DesignedInsets(LayoutGroup group, Padding defaults, bool caption)
        {
            if (!group.hasDesignSize || group.Items.Count == 0) return defaults;
            int right = 0, bottom = 0;
            foreach (BaseLayoutItem item in group.Items)
            {
                if (!item.hasDesignLocation || !item.hasDesignSize) return defaults;
                right = Math.Max(right, item.DesignRect.Right);
                bottom = Math.Max(bottom, item.DesignRect.Bottom);
            }
            int width = group.DesignRect.Width - right, height = group.DesignRect.Height - bottom;
            if (width < 0 || height < 0 || width > 60 || height > 80) return defaults;
            int bottomInset = caption ? Math.Min(GroupBorder, Math.Max(0, height - 20)) : height / 2;
            return new Padding(width / 2, width - width / 2, height - bottomInset, bottomInset);
        }

        private static int ItemHeight(BaseLayoutItem item)
        {
            int height = item.hasDesignSize && item.DesignRect.Height > 0 ? item.DesignRect.Height : item.PreferredHeight();
            // An item is never lower than the layouts in its control need (as the real layout keeps the control's minimum size).
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null && controlItem.Control != null) height = Math.Max(height, NeededHeight(controlItem.Control) + item.Padding.Height);
            if (item.MaxSize.Height > 0) height = Math.Min(height, item.MaxSize.Height);
            return height;
        }

        private static bool IsLeftText(BaseLayoutItem item)
        {
            return item.TextLocation == Locations.Default || item.TextLocation == Locations.Left || item.TextLocation == Locations.Right;
        }

        /// <summary>Puts the item's control in the item's area beside (or below) its caption.</summary>
        private void PlaceControl(LayoutControlItem item, Rectangle area, bool shown, Dictionary<int, int> textWidths)
        {
            if (item == null) return;
            Rectangle content = new Rectangle(area.X + item.Padding.Left, area.Y + item.Padding.Top,
                Math.Max(0, area.Width - item.Padding.Width), Math.Max(0, area.Height - item.Padding.Height));
            Rectangle controlArea = content;
            if (shown && item is SimpleLabelItem)
            {
                captions.Add(new KeyValuePair<Rectangle, BaseLayoutItem>(content, item));
            }
            else if (shown && item.TextVisible && !(item is EmptySpaceItem))
            {
                Size text = MeasureCaption(item);
                if (IsLeftText(item))
                {
                    int textWidth;
                    if (!textWidths.TryGetValue(Math.Max(0, item.TextSize.Width), out textWidth)) textWidth = Math.Max(0, item.TextSize.Width);
                    if (item.Image != null) textWidth = Math.Max(textWidth, item.Image.Width + item.ImageToTextDistance + text.Width);
                    int distance = textWidth > 0 ? item.TextToControlDistance : 0;
                    Rectangle caption = new Rectangle(content.X, content.Y, textWidth, content.Height);
                    controlArea = new Rectangle(content.X + textWidth + distance, content.Y, Math.Max(0, content.Width - textWidth - distance), content.Height);
                    if (item.TextLocation == Locations.Right)
                    {
                        caption.X = content.Right - textWidth;
                        controlArea.X = content.X;
                    }
                    captions.Add(new KeyValuePair<Rectangle, BaseLayoutItem>(caption, item));
                }
                else
                {
                    int textHeight = item.TextHeight();
                    int distance = item.TextToControlDistance;
                    Rectangle caption = new Rectangle(content.X, item.TextLocation == Locations.Bottom ? content.Bottom - textHeight : content.Y, content.Width, textHeight);
                    controlArea = new Rectangle(content.X, item.TextLocation == Locations.Bottom ? content.Y : content.Y + textHeight + distance, content.Width, Math.Max(0, content.Height - textHeight - distance));
                    captions.Add(new KeyValuePair<Rectangle, BaseLayoutItem>(caption, item));
                }
            }
            Control control = item.Control;
            if (control == null || control.IsDisposed) return;
            if (shown)
            {
                if (control.Parent != this) Controls.Add(control);
                // The layout places the control; a dock of its own would override the place.
                if (control.Dock != DockStyle.None) control.Dock = DockStyle.None;
                if (item.ControlMaxSize.Width > 0 && controlArea.Width > item.ControlMaxSize.Width) controlArea.Width = item.ControlMaxSize.Width;
                if (item.ControlMaxSize.Height > 0 && controlArea.Height > item.ControlMaxSize.Height) controlArea.Height = item.ControlMaxSize.Height;
                // A control that sizes itself (an auto-size label) keeps the size it chose for the same place.
                Rectangle assigned;
                if (!assignedBounds.TryGetValue(control, out assigned) || assigned != controlArea || control.Location != controlArea.Location)
                {
                    assignedBounds[control] = controlArea;
                    control.Bounds = controlArea;
                }
                int lastCaption = captions.Count - 1;
                if (lastCaption >= 0 && captions[lastCaption].Value == item && IsLeftText(item) && control.Height < controlArea.Height
                    && item.AppearanceItemCaption.TextOptions.VAlignment != VertAlignment.Top && item.AppearanceItemCaption.TextOptions.VAlignment != VertAlignment.Bottom)
                {
                    // A control that keeps its own height (a one-line editor) sits at the top; its caption lines up with it.
                    Rectangle caption = captions[lastCaption].Key;
                    captions[lastCaption] = new KeyValuePair<Rectangle, BaseLayoutItem>(new Rectangle(caption.X, control.Top, caption.Width, control.Height), item);
                }
            }
            bool last;
            if (!shownControls.TryGetValue(control, out last) || last != shown || (!shown && control.Visible))
            {
                shownControls[control] = shown;
                control.Visible = shown;
            }
        }

        private Size MeasureCaption(BaseLayoutItem item)
        {
            string text = CaptionText(item);
            return string.IsNullOrEmpty(text) ? Size.Empty : TextRenderer.MeasureText(text, CaptionFont(item));
        }

        private static string CaptionText(BaseLayoutItem item)
        {
            string text = item.Text ?? string.Empty;
            return item.AllowHtmlStringInCaption ? Regex.Replace(text, "<[^>]*>", string.Empty) : text;
        }

        private Font CaptionFont(BaseLayoutItem item)
        {
            return item.AppearanceItemCaption.Options.UseFont ? item.AppearanceItemCaption.Font : Font;
        }

        /// <summary>
        /// Frames, tab headers and captions are drawn with plain borders and system colors here,
        /// and the Appearance collection's disabled-item and disabled-group appearances are never
        /// read. DevExpress paints these elements with its skins and applies those appearances to
        /// disabled items.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (AutoScrollPosition != laidOutOrigin && layoutDepth == 0 && IsHandleCreated && !relayoutQueued)
            {
                // Scrolled by the framework (a focused control brought into view): place the captions again.
                relayoutQueued = true;
                BeginInvoke(new MethodInvoker(() => { relayoutQueued = false; version++; PerformLayout(); }));
            }
            foreach (KeyValuePair<Rectangle, LayoutGroup> frame in frames)
            {
                Rectangle r = frame.Key;
                ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                if (frame.Value != null && frame.Value.TextVisible)
                    TextRenderer.DrawText(e.Graphics, CaptionText(frame.Value), new Font(Font, FontStyle.Bold),
                        new Rectangle(r.X + 6, r.Y + 4, r.Width - 12, GroupCaptionHeight - 10), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            foreach (KeyValuePair<Rectangle, LayoutGroup> tab in tabs)
            {
                bool selected = tab.Value.ParentTabbedGroup != null && tab.Value.ParentTabbedGroup.SelectedTabPage == tab.Value;
                Rectangle r = tab.Key;
                using (Brush brush = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control)) e.Graphics.FillRectangle(brush, r);
                ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                TextRenderer.DrawText(e.Graphics, CaptionText(tab.Value), selected ? new Font(Font, FontStyle.Bold) : Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            foreach (KeyValuePair<Rectangle, BaseLayoutItem> caption in captions)
            {
                BaseLayoutItem item = caption.Value;
                Rectangle r = caption.Key;
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Image != null)
                {
                    e.Graphics.DrawImage(controlItem.Image, r.X, r.Y + Math.Max(0, (r.Height - controlItem.Image.Height) / 2));
                    r = new Rectangle(r.X + controlItem.Image.Width + controlItem.ImageToTextDistance, r.Y, Math.Max(0, r.Width - controlItem.Image.Width - controlItem.ImageToTextDistance), r.Height);
                }
                AppearanceObject look = item.AppearanceItemCaption;
                TextFormatFlags flags = TextFormatFlags.EndEllipsis | (look.TextOptions.WordWrap == WordWrap.Wrap || item is SimpleLabelItem ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
                flags |= look.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : look.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                flags |= look.TextOptions.VAlignment == VertAlignment.Top ? TextFormatFlags.Top : look.TextOptions.VAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
                Color color = look.Options.UseForeColor && look.ForeColor != Color.Empty ? look.ForeColor : ForeColor;
                TextRenderer.DrawText(e.Graphics, CaptionText(item), CaptionFont(item), r, color, flags);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (KeyValuePair<Rectangle, LayoutGroup> tab in tabs)
                if (tab.Key.Contains(e.Location) && tab.Value.ParentTabbedGroup != null)
                {
                    tab.Value.ParentTabbedGroup.SelectedTabPage = tab.Value;
                    return;
                }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            version++;
            PerformLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RequestLayout();
        }
    }
}
