using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DorsaVo.Common.Data.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// This class contains methods that can be used to set up specific display characteristics for the columns of a TreeList.
    /// It manages the display of columns based on specified information about them, typically obtained by examining persistent
    /// object property attributes.
    /// Such attributes MUST derive from <see cref="DorsaVo.Common.Interface.Ux.XpoDataPropertyUxAttribute" />.  It is a generic
    /// class, although generic constraints have proven to be insufficient to ensure that only valid types are specified.  In
    /// particular, the 'T' type must always derive from ColumnInformationManager.
    /// The 'A' attribute type may be subclassed from the base XpoDataPropertyUxAttribute type provided.
    /// </summary>
    /// <typeparam name="T">T is the type of tree node for which columns need to be shown, it MUST derive from ColumnInformationManager</typeparam>
    /// <typeparam name="D">The information about the columns themselves, defaults to DataPropertyInfo class shipped with this library</typeparam>
    /// <typeparam name="A">The attribute on each column, defaults to XpoDataPropertyUxAttribute shipped with this library</typeparam>
    public class UxTreeListDisplayManager<T, D, A> where T : ColumnInformationManager<D, A> where D : DataPropertyInfo where A : XpoDataPropertyUxAttribute
    {
        #region Fields

        private ILocalization localization;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UxTreeListDisplayManager{T,D,A}"/> class.
        /// </summary>
        /// <param name="localization">The localization object</param>
        [InjectAttribute]
        public UxTreeListDisplayManager( ILocalization localization )
        {
            // Injected through the constructor marked with InjectAttribute.
            this.localization = localization;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the tree list columns.
        /// </summary>
        /// <param name="treeList">The tree list.</param>
        /// <param name="treeNodeType">Type of the data being loaded into the tree nodes.</param>
        /// <param name="lookupSession">The lookup session, used if any columns specify name ID lookup type - may be null otherwise</param>
        public void InitializeTreeListColumns( TreeList treeList, Type treeNodeType, UnitOfWork lookupSession )
        {
            // The column information manager comes from the creation factory and must be released
            // back to it in the finally block, even when a column setup throws.
            CreationFactory factory = CreationFactory.Factory;
            T info = factory.Get<T>();
            try
            {
                // Cleared before filling, in case the factory returns an instance that still holds
                // columns from another node type.
                info.ClearColumnInformation();
                info.FillColumnInformation(treeNodeType);
                int columns = treeList.Columns.Count;
                // Walks backwards because columns are removed from the collection inside the loop.
                // Going forward would skip the column after each removed one.
                for (int i = columns - 1; i >= 0; i--)
                {
                    TreeListColumn treeListColumn = treeList.Columns[i];
                    string bindingName = treeListColumn.FieldName;
                    D colInfo;
                    bool found = info.TryGetColumnDisplayInfo(bindingName, out colInfo);
                    // Columns with no display info, or marked SecureHidden, are removed from the
                    // tree list entirely rather than hidden. Only columns found in the metadata
                    // survive.
                    if (colInfo != null && colInfo.Visibility != ColumnVisibility.SecureHidden)
                    {
                        // Use GroupSortOrder as a doubly-indexed column ordering mechanism
                        // Allows columns to be sorted in two orders (e.g. first by client order
                        // by code, so code appears after client, and last by the intended 
                        // ordering so the column order does not contradict the sort order).
                        treeListColumn.VisibleIndex = colInfo.GroupSortOrder;
                        treeListColumn.Caption = colInfo.Caption;
                        // Only Shown makes a column visible. Other visibility values keep the
                        // column in the collection but hidden.
                        treeListColumn.Visible = colInfo.Visibility == ColumnVisibility.Shown;
                        treeListColumn.OptionsColumn.AllowEdit = !colInfo.ReadOnly;
                        // Tag carries the maximum length for any code that later reads it from the
                        // column.
                        treeListColumn.Tag = colInfo.MaxLength;
                        InitializeDisplayFormat(treeListColumn, colInfo);
                        // A lookup editor is built only for columns that name a lookup type. This
                        // is the only place lookupSession is used, so it may be null when no
                        // column has one.
                        if (colInfo.NameIDLookupType != null)
                        {
                            InitializeNameIDLookup(treeListColumn, colInfo, treeList, lookupSession);
                        }
                    }
                    else
                    {
                        treeList.Columns.Remove(treeListColumn);
                    }
                }
            }
            finally
            {
                CreationFactory.Factory.Release(info);
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// An explicit DisplayFormat wins. The format type is set only for DateTime and double
        /// columns, but the format string is applied to every column type. Without a DisplayFormat,
        /// only double columns get a fixed-point format; other columns keep their defaults.
        /// </summary>
        private void InitializeDisplayFormat( TreeListColumn column, D info )
        {
            if (!string.IsNullOrEmpty(info.DisplayFormat))
            {
                if (column.ColumnType == typeof( DateTime ))
                {
                    column.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
                else if (TypeHelper.IsDouble(column.ColumnType))
                {
                    column.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
                }
                column.Format.FormatString = info.DisplayFormat;
            }
            else if (TypeHelper.IsDouble(column.ColumnType))
            {
                column.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
                // Builds the fixed-point format from DisplayPrecision. For example, precision 2
                // gives "f2", so 3.14159 shows as 3.14.
                string format = string.Format("f{0}", info.DisplayPrecision.ToString());
                column.Format.FormatString = format;
            }
        }

        /// <summary>
        /// Builds a lookup editor over the items returned by the lookup type. It stores the item ID
        /// as the value and shows the name.
        /// </summary>
        private void InitializeNameIDLookup( TreeListColumn column, D info, TreeList treeList, UnitOfWork lookupSession )
        {
            if (info.NameIDLookupType != null)
            {
                // The lookup type needs a public parameterless constructor and must implement
                // INameIDLookup<BaseLookupItem>. Otherwise the creation or the cast throws.
                INameIDLookup<BaseLookupItem> lookup = (INameIDLookup<BaseLookupItem>)Activator.CreateInstance(info.NameIDLookupType);
                RepositoryItemLookUpEdit rule = new RepositoryItemLookUpEdit();
                List<BaseLookupItem> lookupObjs = lookup.GetLookupObjects(lookupSession);
                // VisibleIndex was set from GroupSortOrder just before this call, so the lookup
                // sorts by the same index.
                rule.SortColumnIndex = column.VisibleIndex;
                rule.DataSource = lookupObjs;
                rule.ValueMember = ColumnInformationManager<D, A>.NAMEID_ID;
                rule.DisplayMember = ColumnInformationManager<D, A>.NAMEID_NAME;
                LookUpColumnInfo nameFieldColumn = new LookUpColumnInfo(ColumnInformationManager<D, A>.NAMEID_NAME);
                // Only the name column is listed and the header is hidden, so the dropdown shows a
                // plain list of names.
                rule.Columns.Add(nameFieldColumn);
                rule.ShowHeader = false;
                // With the text editor hidden, the user picks a value from the list instead of
                // typing free text.
                rule.TextEditStyle = TextEditStyles.HideTextEditor;
                rule.SearchMode = SearchMode.AutoComplete;
                // An edit value whose type does not match the ID member raises an exception
                // instead of silently showing blank.
                rule.ThrowExceptionOnInvalidLookUpEditValueType = true;
                rule.AutoSearchColumnIndex = 0;

                // Registering the editor in the tree list's RepositoryItems makes the tree list
                // its owner, so it is disposed with the tree list.
                treeList.RepositoryItems.Add(rule);
                column.ColumnEdit = rule;
            }
        }

        #endregion
    }
}
