// Stand-in for the DevExpress.XtraLayout items and groups (BaseLayoutItem, LayoutControlItem, EmptySpaceItem, SimpleLabelItem, SplitterItem, LayoutGroup, LayoutControlGroup, TabbedGroup, TabbedControlGroup).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Imitates the DevExpress layout items and groups: each item keeps a design rectangle, set
    /// through Location or Size, by Move, or by its group's AddItemCore, which stacks an unplaced
    /// item below the group's existing items at their widest width. When the owning LayoutControl
    /// has filled the laid-out bounds, Location and Size report those bounds instead of the design
    /// rectangle. Property setters call RequestLayout, which follows the parent or tabbed-group
    /// chain up to the control that owns the root group and asks it to lay out again. Visible and
    /// Owner are resolved up the same chain. An item belongs to one group or tabbed group at a
    /// time, so adding it to one first takes it out of the other.
    /// </summary>
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    /// <summary>
    /// An item of a layout. Location and Size are its place inside its group's content as designed (or as Add/Move
    /// put it); the layout control keeps that order, closes the gaps of hidden items and stretches widths to fit.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text = string.Empty;
        private bool textVisible = true;
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private Padding padding;
        private Size textSize, minSize, maxSize;
        private int textToControlDistance = -1;
        private Locations textLocation;
        internal Rectangle design;
        internal bool hasDesignLocation, hasDesignSize, paddingSet;
        internal Rectangle bounds;
        internal LayoutGroup parent;
        internal TabbedGroup parentTabbedGroup;
        internal LayoutControl rootOwner;
        internal Rectangle DesignRect { get { return design; } set { design = value; } }
        internal Rectangle LaidOut { get { return bounds; } set { bounds = value; } }

        protected BaseLayoutItem()
        {
            AppearanceItemCaption = new AppearanceObject();
            AppearanceItemCaption.Changed += delegate { RequestLayout(); };
            padding = new Padding(2);
            CustomizationFormText = string.Empty;
        }

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public object Tag { get; set; }
        public bool AllowHotTrack { get; set; }
        public bool AllowHtmlStringInCaption { get; set; }
        public AppearanceObject AppearanceItemCaption { get; private set; }
        public Padding Spacing { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }

        public string Text { get { return text; } set { text = value ?? string.Empty; RequestLayout(); } }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; RequestLayout(); } }
        public Size TextSize { get { return textSize; } set { textSize = value; RequestLayout(); } }
        public Locations TextLocation { get { return textLocation; } set { textLocation = value; RequestLayout(); } }
        public Padding Padding { get { return padding; } set { padding = value; paddingSet = true; RequestLayout(); } }
        public Size MinSize { get { return minSize.IsEmpty ? new Size(0, MinimumHeight()) : minSize; } set { minSize = value; RequestLayout(); } }
        public Size MaxSize { get { return maxSize; } set { maxSize = value; RequestLayout(); } }

        public int TextToControlDistance
        {
            get
            {
                if (textToControlDistance >= 0) return textToControlDistance;
                LayoutGroup group = Parent;
                return group != null && group.OptionsItemText.TextToControlDistance >= 0 ? group.OptionsItemText.TextToControlDistance : 5;
            }
            set { textToControlDistance = value; RequestLayout(); }
        }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { if (visibility == value) return; visibility = value; RequestLayout(); }
        }

        /// <summary>True when the item is part of a shown layout and not hidden itself or through a parent.</summary>
        public bool Visible
        {
            get
            {
                if (visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization) return false;
                if (parentTabbedGroup != null) return parentTabbedGroup.Visible;
                if (parent != null) return parent.Visible;
                LayoutControl owner = Owner;
                return owner != null && owner.Root == this;
            }
        }

        public Point Location
        {
            get { return bounds.IsEmpty ? design.Location : bounds.Location; }
            set { design.Location = value; hasDesignLocation = true; RequestLayout(); }
        }

        public Size Size
        {
            get { return bounds.IsEmpty ? design.Size : bounds.Size; }
            set { design.Size = value; hasDesignSize = true; RequestLayout(); }
        }

        public int Width { get { return Size.Width; } set { Size = new Size(value, design.Height); } }
        public int Height { get { return Size.Height; } set { Size = new Size(design.Width, value); } }
        public Rectangle Bounds { get { return new Rectangle(Location, Size); } }

        /// <summary>The group holding the item; setting it moves the item to the end of that group.</summary>
        public LayoutGroup Parent
        {
            get { return parent; }
            set
            {
                if (parent == value) return;
                if (parent != null) parent.RemoveItem(this);
                if (value != null) value.AddItemCore(this);
            }
        }

        public virtual LayoutControl Owner
        {
            get
            {
                if (rootOwner != null) return rootOwner;
                if (parentTabbedGroup != null) return parentTabbedGroup.Owner;
                return parent != null ? parent.Owner : null;
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { RequestLayout(); }

        /// <summary>Puts this item beside the target (in the target's group) and moves the items below down.</summary>
        public bool Move(BaseLayoutItem target, InsertType insertType)
        {
            if (target == null || target == this) return false;
            LayoutGroup group = target.Parent;
            if (group == null) return false;
            if (parent != group)
            {
                if (parent != null) parent.RemoveItem(this);
                group.Items.Insert(this);
                parent = group;
            }
            Rectangle t = target.DesignRect;
            int height = Math.Max(1, hasDesignSize && design.Height > 0 ? design.Height : PreferredHeight());
            int width;
            switch (insertType)
            {
                case InsertType.Top:
                    group.ShiftDown(t.Y, height, this);
                    design = new Rectangle(t.X, t.Y, t.Width, height);
                    break;
                case InsertType.Bottom:
                    group.ShiftDown(t.Bottom, height, this);
                    design = new Rectangle(t.X, t.Bottom, t.Width, height);
                    break;
                case InsertType.Left:
                    width = Math.Max(1, Math.Min(PreferredWidth(), t.Width / 2));
                    design = new Rectangle(t.X, t.Y, width, t.Height);
                    target.DesignRect = new Rectangle(t.X + width, t.Y, t.Width - width, t.Height);
                    break;
                default:
                    width = Math.Max(1, Math.Min(PreferredWidth(), t.Width / 2));
                    design = new Rectangle(t.Right - width, t.Y, width, t.Height);
                    target.DesignRect = new Rectangle(t.X, t.Y, t.Width - width, t.Height);
                    break;
            }
            RequestLayout();
            return true;
        }

        internal void RequestLayout()
        {
            LayoutControl owner = Owner;
            if (owner != null) owner.RequestLayout();
        }

        /// <summary>The height the item takes when its Size was not given.</summary>
        internal virtual int PreferredHeight() { return 10 + padding.Height; }
        internal virtual int PreferredWidth() { return 100; }
        internal virtual int MinimumHeight() { return PreferredHeight(); }

        internal bool ShownByVisibility { get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && parent != null) parent.RemoveItem(this);
            base.Dispose(disposing);
        }

        public override string ToString() { return string.IsNullOrEmpty(Text) ? Name ?? GetType().Name : Text; }
    }

    public class LayoutControlItemToolTipOptions
    {
        public bool EnableIconToolTip { get; set; }
        public string IconToolTip { get; set; }
        public string IconToolTipTitle { get; set; }
        public ToolTipIconType IconToolTipIconType { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
    }

    /// <summary>An item that shows a control with a text beside or above it.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private Image image;
        private Size controlMaxSize, controlMinSize;

        public LayoutControlItem() { OptionsToolTip = new LayoutControlItemToolTipOptions(); }
        public LayoutControlItem(LayoutControlGroup parent) : this() { if (parent != null) parent.AddItem(this); }

        public LayoutControlItemToolTipOptions OptionsToolTip { get; private set; }
        public ContentAlignment ControlAlignment { get; set; }
        public bool FillControlToClientArea { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public int ImageToTextDistance { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }

        public Control Control
        {
            get { return control; }
            set
            {
                if (control == value) return;
                LayoutControl owner = Owner;
                if (owner != null && control != null) owner.ForgetControl(control);
                control = value;
                RequestLayout();
            }
        }

        public Image Image { get { return image; } set { image = value; RequestLayout(); } }
        public Size ControlMaxSize { get { return controlMaxSize; } set { controlMaxSize = value; RequestLayout(); } }
        public Size ControlMinSize { get { return controlMinSize; } set { controlMinSize = value; RequestLayout(); } }

        internal int TextHeight()
        {
            if (TextSize.Height > 0) return TextSize.Height;
            return TextRenderer.MeasureText("Wg", AppearanceItemCaption.Font).Height;
        }

        internal override int PreferredHeight()
        {
            int height = control != null ? control.Height : 20;
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                if (controlMinSize.Height > 0) height = Math.Max(height, controlMinSize.Height);
                if (controlMaxSize.Height > 0) height = Math.Min(height, controlMaxSize.Height);
            }
            if (TextVisible && (TextLocation == Locations.Top || TextLocation == Locations.Bottom)) height += TextHeight() + TextToControlDistance;
            return height + Padding.Height;
        }

        internal override int PreferredWidth()
        {
            int width = control != null ? control.Width : 100;
            if (controlMaxSize.Width > 0) width = Math.Min(width, controlMaxSize.Width);
            return width + Padding.Width;
        }

        internal override int MinimumHeight()
        {
            int height = control != null ? Math.Max(control.MinimumSize.Height, controlMinSize.Height) : 0;
            return Math.Max(height, control != null ? Math.Min(control.Height, 20) : 0) + Padding.Height;
        }
    }

    /// <summary>Blank space in a layout.</summary>
    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public EmptySpaceItem(LayoutControlGroup parent) : this() { if (parent != null) parent.AddItem(this); }

        internal override int PreferredHeight() { return 10; }
        internal override int MinimumHeight() { return 0; }
    }

    /// <summary>A line of text in a layout.</summary>
    public class SimpleLabelItem : EmptySpaceItem
    {
        public SimpleLabelItem() { TextVisible = true; }

        internal override int PreferredHeight() { return TextHeight() + Padding.Height; }
        internal override int MinimumHeight() { return PreferredHeight(); }
    }

    /// <summary>A splitter between items (kept as a thin blank line).</summary>
    public class SplitterItem : EmptySpaceItem
    {
        /// <summary>
        /// This splitter cannot be dragged; it is only a 5-pixel blank item, unlike DevExpress,
        /// where dragging a splitter resizes the items on each side of it.
        /// </summary>
        internal override int PreferredHeight() { return 5; }
    }

    public class OptionsItemText
    {
        internal OptionsItemText() { TextToControlDistance = -1; }
        public int TextToControlDistance { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
    }

    /// <summary>The items of a group, in the order they were added.</summary>
    public class LayoutGroupItemCollection : IEnumerable
    {
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        private readonly LayoutGroup group;

        internal LayoutGroupItemCollection(LayoutGroup group) { this.group = group; }

        public int Count { get { return items.Count; } }
        public BaseLayoutItem this[int index] { get { return items[index]; } }
        public BaseLayoutItem this[string name] { get { return items.Find(i => i.Name == name); } }

        public void Add(BaseLayoutItem item) { group.AddItemCore(item); }
        public void AddRange(BaseLayoutItem[] newItems) { foreach (BaseLayoutItem item in newItems) group.AddItemCore(item); }
        public void Remove(BaseLayoutItem item) { group.RemoveItem(item); }
        public bool Contains(BaseLayoutItem item) { return items.Contains(item); }
        public int IndexOf(BaseLayoutItem item) { return items.IndexOf(item); }

        internal void Insert(BaseLayoutItem item) { if (!items.Contains(item)) items.Add(item); }
        internal bool Delete(BaseLayoutItem item) { return items.Remove(item); }
        internal BaseLayoutItem[] ToArray() { return items.ToArray(); }

        public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
    }

    /// <summary>A group of items, shown with a caption frame when GroupBordersVisible.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private bool groupBordersVisible = true;
        private bool enabled = true;

        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            AppearanceGroup = new AppearanceObject();
            OptionsItemText = new OptionsItemText();
            Padding = new Padding(0);
            paddingSet = false;
        }

        public LayoutGroupItemCollection Items { get; private set; }
        public AppearanceObject AppearanceGroup { get; private set; }
        public OptionsItemText OptionsItemText { get; private set; }
        public Image CaptionImage { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public TabbedGroup ParentTabbedGroup { get { return parentTabbedGroup; } }
        public int Count { get { return Items.Count; } }

        public bool GroupBordersVisible { get { return groupBordersVisible; } set { groupBordersVisible = value; RequestLayout(); } }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; RequestLayout(); }
        }

        public BaseLayoutItem Add(BaseLayoutItem item) { AddItemCore(item); return item; }
        public BaseLayoutItem AddItem(BaseLayoutItem item) { AddItemCore(item); return item; }
        public LayoutControlItem AddItem(LayoutControlItem item) { AddItemCore(item); return item; }
        public LayoutControlItem AddItem() { return AddItem(new LayoutControlItem()); }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem { Text = text, Control = control };
            return AddItem(item);
        }

        public LayoutControlGroup AddGroup(LayoutControlGroup group) { AddItemCore(group); return group; }

        public LayoutControlGroup AddGroup(LayoutControlGroup group, BaseLayoutItem baseItem, InsertType insertType)
        {
            AddItemCore(group);
            group.Move(baseItem, insertType);
            return group;
        }

        public TabbedControlGroup AddTabbedGroup() { TabbedControlGroup group = new TabbedControlGroup(); AddItemCore(group); return group; }

        public void Remove(BaseLayoutItem item) { RemoveItem(item); }

        /// <summary>Adds the item at the end of the group (below everything) unless it was given a place.</summary>
        internal void AddItemCore(BaseLayoutItem item)
        {
            if (item == null || item == this) return;
            if (item.parent == this && Items.Contains(item)) return;
            if (item.parent != null) item.parent.RemoveItem(item);
            if (item.parentTabbedGroup != null) item.parentTabbedGroup.TabPages.Remove(item);
            if (!item.hasDesignLocation)
            {
                int bottom = 0, width = 0;
                foreach (BaseLayoutItem other in Items)
                {
                    bottom = Math.Max(bottom, other.DesignRect.Bottom);
                    width = Math.Max(width, other.DesignRect.Right);
                }
                if (width == 0) width = hasDesignSize && design.Width > 0 ? design.Width : 100;
                int height = item.hasDesignSize && item.DesignRect.Height > 0 ? item.DesignRect.Height : Math.Max(1, item.PreferredHeight());
                item.DesignRect = new Rectangle(0, bottom, width, height);
            }
            Items.Insert(item);
            item.parent = this;
            RequestLayout();
        }

        internal void RemoveItem(BaseLayoutItem item)
        {
            LayoutControl owner = Owner;
            if (!Items.Delete(item)) return;
            item.parent = null;
            item.hasDesignLocation = false;
            if (owner != null) { owner.HideItemControls(item); owner.RequestLayout(); }
        }

        /// <summary>Moves every item starting at or below y down by the given height.</summary>
        internal void ShiftDown(int y, int height, BaseLayoutItem except)
        {
            foreach (BaseLayoutItem item in Items)
                if (item != except && item.DesignRect.Y >= y) item.DesignRect = new Rectangle(item.DesignRect.X, item.DesignRect.Y + height, item.DesignRect.Width, item.DesignRect.Height);
        }

        internal override int PreferredHeight() { return 20; }
        internal override int MinimumHeight() { return 0; }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
        /// <summary>
        /// The owner argument is ignored in this stub, so the group gets an owner only when it is
        /// added to another group or becomes a control's root, unlike DevExpress, where this
        /// constructor ties the group to the given control.
        /// </summary>
        public LayoutControlGroup(LayoutControl owner) { }
    }

    /// <summary>The pages of a tabbed group.</summary>
    public class TabbedGroupsCollection : IEnumerable
    {
        private readonly List<LayoutGroup> pages = new List<LayoutGroup>();
        private readonly TabbedGroup owner;

        internal TabbedGroupsCollection(TabbedGroup owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public LayoutGroup this[int index] { get { return pages[index]; } }

        public int Add(LayoutGroup page) { Insert(pages.Count, page); return pages.IndexOf(page); }
        public void AddRange(BaseLayoutItem[] newPages) { foreach (BaseLayoutItem page in newPages) if (page is LayoutGroup) Add((LayoutGroup)page); }
        public int IndexOf(BaseLayoutItem page) { return pages.IndexOf(page as LayoutGroup); }
        public bool Contains(BaseLayoutItem page) { return pages.Contains(page as LayoutGroup); }

        public void Insert(int index, LayoutGroup page)
        {
            if (page.parent != null) page.parent.RemoveItem(page);
            if (page.parentTabbedGroup != null) page.parentTabbedGroup.TabPages.Remove(page);
            pages.Insert(Math.Max(0, Math.Min(index, pages.Count)), page);
            page.parentTabbedGroup = owner;
            page.GroupBordersVisible = false;
            owner.RequestLayout();
        }

        public void Remove(BaseLayoutItem page)
        {
            LayoutGroup group = page as LayoutGroup;
            LayoutControl control = owner.Owner;
            if (group == null || !pages.Remove(group)) return;
            group.parentTabbedGroup = null;
            if (control != null) { control.HideItemControls(group); control.RequestLayout(); }
        }

        public IEnumerator GetEnumerator() { return pages.ToArray().GetEnumerator(); }
    }

    /// <summary>A group whose pages are shown one at a time under a row of tabs.</summary>
    public class TabbedGroup : BaseLayoutItem
    {
        private LayoutGroup selected;

        public TabbedGroup() { TabPages = new TabbedGroupsCollection(this); Padding = new Padding(0); paddingSet = false; }

        public event EventHandler SelectedPageChanged;

        public TabbedGroupsCollection TabPages { get; private set; }

        public LayoutGroup SelectedTabPage
        {
            get
            {
                if (selected != null && TabPages.Contains(selected) && selected.ShownByVisibility) return selected;
                foreach (LayoutGroup page in TabPages) if (page.ShownByVisibility) return page;
                return null;
            }
            set
            {
                if (value == selected || (value != null && !TabPages.Contains(value))) return;
                selected = value;
                RequestLayout();
                if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty);
            }
        }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        public LayoutGroup AddTabPage() { return AddTabPage(new LayoutControlGroup()); }
        public LayoutGroup AddTabPage(LayoutGroup page) { TabPages.Add(page); return page; }

        /// <summary>Moves the dragged page before or after the target page.</summary>
        public bool MoveTabPage(LayoutItemDragController controller)
        {
            LayoutGroup page = controller.DragItem as LayoutGroup;
            LayoutGroup target = controller.Item as LayoutGroup;
            if (page == null || target == null || !TabPages.Contains(target) || page == target) return false;
            LayoutGroup keep = selected;
            TabPages.Remove(page);
            int index = TabPages.IndexOf(target);
            TabPages.Insert(controller.InsertLocation == InsertLocation.Before ? index : index + 1, page);
            selected = keep;
            RequestLayout();
            return true;
        }

        internal override int PreferredHeight() { return 30; }
    }

    public class TabbedControlGroup : TabbedGroup
    {
        public new LayoutControlGroup SelectedTabPage
        {
            get { return base.SelectedTabPage as LayoutControlGroup; }
            set { base.SelectedTabPage = value; }
        }

        public new LayoutControlGroup AddTabPage() { return (LayoutControlGroup)base.AddTabPage(); }
    }
}
