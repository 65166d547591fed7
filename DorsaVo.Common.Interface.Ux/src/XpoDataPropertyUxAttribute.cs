using System;
using System.Linq;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Provide custom grid and layout controls defaults
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XpoDataPropertyUxAttribute : XpoDataPropertyAttribute
    {

        /// <summary>
        /// Default DisplayPrecision is "3".
        /// </summary>
        public const int DefaultDisplayPrecision = 3;

        /// <summary>
        /// Default GroupSortOrder is "2147483547", which leaves room
        /// for small order changes when grouping.
        /// </summary>
        public const int DefaultGroupSortOrder = 2147483547;

        /// <summary>
        /// Default LayoutTabIndex is "10" device that provides
        /// default ordering in the tab layout.
        /// </summary>
        public const int DefaultLayoutTabIndex = 10;

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="displayKey">Display key.</param>
        public XpoDataPropertyUxAttribute(string displayKey) : base(displayKey)
        {
            // Every property below is set explicitly so an attribute applied with no named
            // arguments still carries a complete, predictable set of defaults.
            DisplayPrecision = DefaultDisplayPrecision;
            Visibility = ColumnVisibility.Show;
            EnumLookupType = null;
            NameIDLookupType = null;
            ImageNameIDLookupType = null;
            EditorType = EditorType.Native;
            FixedLeftInGrid = false;
            // DefaultGroupSortOrder is int.MaxValue minus 100 (2147483647 - 100 = 2147483547), so
            // unordered columns sort last while leaving 100 slots above them.
            GroupSortOrder = DefaultGroupSortOrder;
            DisplayFormat = null;
            // LayoutGroup starts empty rather than null; LayoutTab, FilterColumnName,
            // FilterColumnType and InjectUserControlType are not set here and stay null.
            LayoutGroup = string.Empty;
            LayoutTabIndex = DefaultLayoutTabIndex;
        }
        
        /// <summary>
        /// Default Initialize
        /// </summary>
        public XpoDataPropertyUxAttribute() : this(string.Empty)
        {
            
        }

        /// <summary>
        /// Use this properties for display format string.
        /// </summary>
        public string DisplayFormat { get; set; }
        
        /// <summary>
        /// Display Precision.
        /// </summary>
        public int DisplayPrecision { get; set; }

        /// <summary>
        /// Optional value describing how this column should be edited
        /// </summary>
        public EditorType EditorType { get; set; }
        
        /// <summary>
        /// The type of an enum lookup helper class need to be filled in if the grid is to click through an enum lookup.
        /// </summary>
        public Type EnumLookupType { get; set; }

        /// <summary>
        /// Sets the name of the column on which the current column's filter depends
        /// </summary>
        public string FilterColumnName { get; set; }

        /// <summary>
        /// Sets the type of the column on which the current column's filter depends
        /// </summary>
        public Type FilterColumnType { get; set; }

        /// <summary>
        /// Indicates whether or not a column should always be visible on the left of the view.
        /// </summary>
        public bool FixedLeftInGrid { get; set; }

        /// <summary>
        /// Provides a sort order to apply when a column is grouping (in the customization window).
        /// </summary>
        public int GroupSortOrder { get; set; }

        /// <summary>
        /// Type of User control used for column editing.
        /// </summary>
        public Type InjectUserControlType { get; set; }
        
        /// <summary>
        /// Specify on a property to have it show up in the specified Layout
        /// Group - if not specified, a new layout group will be created
        /// with the name specified
        /// </summary>
        public string LayoutGroup { get; set; }

        /// <summary>
        /// Specify on a property to have it show up in the specified Layout
        /// Tab - if not specified, a new layout tab will be created
        /// with the name specified
        /// </summary>
        public string LayoutTab { get; set; }

        /// <summary>
        /// Specify a tab index to control placement of tab on layout.
        /// </summary>
        public int LayoutTabIndex { get; set; }

        /// <summary>
        /// The type of an LookupGetter class need to be filled in if the property is to be
        /// looked up on an update to the Grid as a Name: ID pair.
        /// </summary>
        public Type NameIDLookupType { get; set; }

        /// <summary>
        /// The type of an LookupGetter class need to be filled in if the grid is to look up the image ID from the Name part.
        /// </summary>
        public Type ImageNameIDLookupType { get; set; }

        /// <summary>
        /// Backing value kept apart from the getter, because the getter can override it.
        /// </summary>
        private ColumnVisibility visibility;
        /// <summary>
        /// Optional value describing a column's visibility; infrastructure properties are never shown
        /// </summary>
        public ColumnVisibility Visibility
        {
            // Infrastructure wins over any stored value, so setting Show on an infrastructure
            // property still reads back as Never.
            get { return Infrastructure ? ColumnVisibility.Never : visibility; }
            set { visibility = value; }
        }

        /// <summary>
        /// Assigns a reference of another XpoDataPropertyUxAttribute instance to this one in a new reference.
        /// </summary>
        /// <param name="source">Source to assign from</param>
        public void AssignFrom(XpoDataPropertyUxAttribute source)
        {
            // A null source would fail partway through copying, so it is rejected before anything
            // is changed.
            if (source == null)
                throw new ArgumentNullException("source");

            // Copies the base attribute's state first, so the base members are in place before the
            // UX members below.
            base.AssignFrom(source);

            DisplayPrecision = source.DisplayPrecision;
            DisplayFormat = source.DisplayFormat;
            EditorType = source.EditorType;
            EnumLookupType = source.EnumLookupType;
            FilterColumnName = source.FilterColumnName;
            FilterColumnType = source.FilterColumnType;
            FixedLeftInGrid = source.FixedLeftInGrid;
            GroupSortOrder = source.GroupSortOrder;
            NameIDLookupType = source.NameIDLookupType;
            ImageNameIDLookupType = source.ImageNameIDLookupType;
            // Reads through the getter, so an infrastructure source copies as Never into the
            // stored value even if it held Show.
            Visibility = source.Visibility;
            LayoutGroup = source.LayoutGroup;
            LayoutTab = source.LayoutTab;
            LayoutTabIndex = source.LayoutTabIndex;
            // Every settable UX property is copied; a property added to this class must also be
            // added here or copies will silently keep their old value.
            InjectUserControlType = source.InjectUserControlType;
        }
    }
}
