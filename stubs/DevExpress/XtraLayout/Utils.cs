// Stand-in for the DevExpress.XtraLayout.Utils and .Customization types (insert positions, visibility, item padding, tab page drag controller).
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum InsertType { Left, Right, Top, Bottom }
    public enum InsertLocation { Before, After }
    public enum LayoutType { Horizontal, Vertical }
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    /// <summary>Space around an item's contents, given as left, right, top, bottom.</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) : this() { Left = left; Right = right; Top = top; Bottom = bottom; }

        public static readonly Padding Empty = new Padding(0);

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }

        public int All
        {
            get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; }
            set { Left = Right = Top = Bottom = value; }
        }

        public override string ToString() { return string.Format("{0}, {1}, {2}, {3}", Left, Right, Top, Bottom); }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>Describes moving an item before or after another one; TabbedGroup.MoveTabPage uses it to reorder pages.</summary>
    public class LayoutItemDragController
    {
        public LayoutItemDragController(BaseLayoutItem dragItem, BaseLayoutItem target, InsertLocation insertLocation, LayoutType layoutType)
        {
            DragItem = dragItem;
            Item = target;
            InsertLocation = insertLocation;
            LayoutType = layoutType;
        }

        public BaseLayoutItem DragItem { get; private set; }
        public BaseLayoutItem Item { get; private set; }
        public InsertLocation InsertLocation { get; private set; }
        public LayoutType LayoutType { get; private set; }
    }
}
