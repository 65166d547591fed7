/*
 * Shows saved filters in a sorted combo box and reports the chosen FilterItem to a callback.
 * Initialize must run before use. It stores the filter class and column spec, resolves the
 * localization and super-tip services, appends the management and clear buttons, loads the stored
 * FilterList, builds the filter columns, hands them to FilterControl and fills the combo box.
 * Picking an item calls OnFilterChanged with it. The management button opens a FilterForm over the
 * same FilterControl and FilterList, then saves the list and refills the combo box. The clear
 * button deselects the item.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

#endregion

namespace DorsaVo.Common.Ux
{
    public partial class FilterUserControl : XtraUserControl, IDisposable
    {
        #region Delegates

        /// <summary>
        /// Receives the selected FilterItem, or null when nothing is selected.
        /// </summary>
        public delegate void FilterChangedEvent(FilterItem filterItem);

        #endregion

        #region Members

        /// <summary>
        /// Columns offered to FilterControl; built by InitializeFiltering and disposed with this
        /// control.
        /// </summary>
        private FilterColumnExcludeCollection columns;
        /// <summary>
        /// Kept from Initialize so ManageFilters can hand the same class and column spec to the
        /// dialog.
        /// </summary>
        private Type filterClass;
        private string filterColumns;
        /// <summary>
        /// Stored filters shown in the combo box; the management dialog edits it and ManageFilters
        /// saves it.
        /// </summary>
        private FilterList filterList;
        private ILocalization localization;
        private ISuperTip superTip;

        #endregion

        #region Properties

        /// <summary>
        /// Get the filter control
        /// </summary>
        /// <value>The filter control.</value>
        public FilterControl FilterControl { get; private set; }

        /// <summary>
        /// Passed on to the management dialog; the constructor sets it to -1.
        /// </summary>
        public int HelpContextID { get; set; }

        /// <summary>
        /// Adds the layout item's top and bottom padding and spacing to the combo box height,
        /// raises the sum by 10% and rounds up. For example, a 20-pixel combo box with zero padding
        /// and spacing gives 22.
        /// </summary>
        public int MaximumHeight
        {
            get
            {
                return
                    Convert.ToInt32(
                        System.Math.Ceiling((filterComboBox.Height + filterLayoutItem.Padding.Top + filterLayoutItem.Padding.Bottom
                                      + filterLayoutItem.Spacing.Top + filterLayoutItem.Spacing.Bottom)*1.1));
            }
        }

        /// <summary>
        /// Set only by Initialize; while it is null, selection changes are not reported.
        /// </summary>
        public FilterChangedEvent OnFilterChanged { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterUserControl" /> class.
        /// </summary>
        public FilterUserControl()
        {
            InitializeComponent();

            // Created before Initialize so callers can reach it. InitializeFiltering sets its
            // column collection later, and it is shared with the management dialog.
            FilterControl = new FilterControl();
            HelpContextID = -1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the owned column collection before the base control.
        /// </summary>
        public void Dispose()
        {
            if (columns != null)
            {
                columns.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize(FilterChangedEvent onFilterChanged, Type filterClass, string filterColumns,
                               string storeFilterGroup,
                               string storeFilterName)
        {
            this.filterClass = filterClass;
            this.filterColumns = filterColumns;
            OnFilterChanged = onFilterChanged;

            // Both services must be resolved before InitializeButtons, which uses them to build
            // the button tips.
            localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            superTip = CreationFactory.Factory.GetInterfacedInstance<ISuperTip>();

            InitializeButtons();
            // LoadFilters must run before InitializeFiltering, because FillFilterComboBox reads
            // filterList.Filters.
            LoadFilters(storeFilterGroup, storeFilterName);
            InitializeFiltering(this.filterClass, this.filterColumns);
        }

        public void InitializeFiltering(Type type, string filterColumns)
        {
            // The guard's message requires columns to still be unset before a fresh collection is
            // created, so the filter columns are built once per control.
            GuardAgainst.ValueIsNotNull(columns, "columns", "should be null");

            columns = new FilterColumnExcludeCollection();

            // With no column spec, every public property of the type becomes a column; otherwise
            // only the listed fields do.
            if (string.IsNullOrEmpty(filterColumns))
            {
                InitializeFilterColumnsFromType(type);
            }
            else
            {
                InitializeFilterColumnsFromDefinedColumnFilters(type, filterColumns);
            }

            FilterControl.SetFilterColumnsCollection(columns);

            FillFilterComboBox();
        }

        private void ApplyFilter()
        {
            DoOnFilterChanged();
        }

        private void ClearFilter()
        {
            // Deselecting raises SelectedIndexChanged when an item was selected, so the callback
            // receives null.
            filterComboBox.SelectedIndex = -1;
        }

        private void DoOnFilterChanged()
        {
            if (OnFilterChanged != null)
            {
                OnFilterChanged(GetCurrentFilterItem());
            }
        }

        private void FillFilterComboBox()
        {
            // Clears the items first so that refilling after filter management does not duplicate
            // entries; the designer's Sorted setting orders them.
            filterComboBox.Properties.Items.Clear();
            filterComboBox.Properties.Items.AddRange(filterList.Filters);
        }

        private void filterComboBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 0 is the designer's drop-down button. InitializeButtons appends the filter
            // glyph as index 1 and the close glyph as index 2.
            switch (e.Button.Index)
            {
                case 0: //select filter
                    break;
                case 1: //management
                    ManageFilters();
                    break;
                case 2: //clear filter
                    ClearFilter();
                    break;
                // Any other button index is only logged.
                default:
                    EventBroker.Log("Unknown button clicked.", LoggerLevel.Error);
                    break;
            }
        }

        private void filterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Returns the current filter item.
        /// </summary>
        /// <returns></returns>
        public FilterItem GetCurrentFilterItem()
        {
            // Items come from filterList.Filters, so a selection is cast to FilterItem; no
            // selection yields null.
            return filterComboBox.SelectedItem != null ? (FilterItem) filterComboBox.SelectedItem : null;
        }

        private RepositoryItem GetEditorForField(Type filterType, string fieldName)
        {
            RepositoryItem item = null;

            // Booleans get a check editor whose state QueryCheckStateByValueEventHandler sets;
            // every other type gets a plain text editor.
            if (filterType == typeof (bool))
            {
                item = new RepositoryItemCheckEdit();
                ((RepositoryItemCheckEdit) item).QueryCheckStateByValue += QueryCheckStateByValueEventHandler;
            }
            else
            {
                item = new RepositoryItemTextEdit();
            }

            return item;
        }

        private FilterColumnClauseClass GetFilterColumnClauseClass(Type filterType)
        {
            var result = FilterColumnClauseClass.String;

            // Only int and double use the generic clause set; all other types, bool included, use
            // string clauses.
            if ((filterType == typeof (int)) || (filterType == typeof (double)))
            {
                result = FilterColumnClauseClass.Generic;
            }

            return result;
        }

        private Type GetFilterType(Type type, string fieldName)
        {
            var result = typeof (String);

            // Looks up a public property by exact name; when the type has none, the column is
            // typed as string.
            var pi = type.GetProperty(fieldName);
            if (pi != null)
            {
                result = pi.PropertyType;
            }

            return result;
        }

        private void InitializeButtons()
        {
            var factory = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
            filterComboBox.Properties.Buttons.AddRange(
                new[]
                    {
                        new EditorButton(ButtonPredefines.Glyph,
                                         factory.GetImage("filter", ButtonImageSize.Size12),
                                         superTip.GetButtonSuperTip("filter",
                                                                    localization.Get<string>(
                                                                        "openFilterManagementFin_Description", GetType()),
                                                                    localization.Get<string>("openFilterManagement_Tip",
                                                                                             GetType()),
                                                                    SuperTipCommonFooter.F1Help)),
                        new EditorButton(ButtonPredefines.Glyph,
                                         factory.GetImage("close", ButtonImageSize.Size12),
                                         superTip.GetButtonSuperTip("close",
                                                                    localization.Get<string>(
                                                                        "closeFilter_Description", GetType()),
                                                                    localization.Get<string>("closeFilter_Tip",
                                                                                             GetType()),
                                                                    SuperTipCommonFooter.F1Help))
                    });
        }

        private void InitializeFilterColumnsFromDefinedColumnFilters(Type type, string filterColumns)
        {
            // The spec is "field|captionKey" entries joined by ';'. For example,
            // "Name|nameCaption;Age|ageCaption" gives two columns whose captions are localized
            // against the filter class.
            string[] fieldList = filterColumns.Split(new[] {';'});

            foreach (string field in fieldList)
            {
                string[] parts = field.Split(new[] {'|'});

                // Each entry must split into exactly two parts. An empty entry from a trailing ';'
                // has one part and falls outside the guarded range of 2 to 2.
                GuardAgainst.ValueIsInRange(parts.Length, "parts", 2, 2);

                string sqlName = parts[0];
                string friendlyName = localization.Get<string>(parts[1], type);

                Type filterType = GetFilterType(type, sqlName);

                columns.Add(new FilterColumnExclude(friendlyName, sqlName, filterType,
                                                    GetEditorForField(filterType, sqlName),
                                                    GetFilterColumnClauseClass(filterType)));
            }
        }

        private void InitializeFilterColumnsFromType(Type type)
        {
            PropertyInfo[] props = type.GetProperties();

            foreach (PropertyInfo prop in props)
            {
                // The property name serves as both caption and field, with a text editor and
                // string clauses whatever the property's type.
                columns.Add(new FilterColumnExclude(prop.Name, prop.Name, prop.PropertyType, new RepositoryItemTextEdit(),
                                                    FilterColumnClauseClass.String));
            }
        }

        private void LoadFilters(string storeFilterGroup, string storeFilterName)
        {
            filterList = new FilterList(storeFilterGroup, storeFilterName);
            // Fills filterList from the store identified by the group and name.
            filterList.PopuplateList();
        }

        private void ManageFilters()
        {
            // The dialog comes from the factory and is released in finally, even if Initialize or
            // ShowDialog throws.
            var dialog = CreationFactory.Factory.Get<FilterForm>();

            try
            {
                dialog.HelpContextID = HelpContextID;
                dialog.Initialize(FilterControl, filterClass, filterColumns, filterList);
                DialogResult dialogResult = dialog.ShowDialog(this);
            }
            finally
            {
                CreationFactory.Factory.Release(dialog);
            }

            // The list is saved and the combo box refilled whatever the dialog returned.
            bool result = filterList.SaveList();
            FillFilterComboBox();
        }

        private void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e)
        {
            // Only a value equal to the string "True" (ordinal, case-sensitive) is marked checked
            // and handled. Other values, including a boxed bool, are left unhandled.
            if (e.Value != null)
            {
                if (e.Value.Equals(bool.TrueString))
                {
                    e.CheckState = CheckState.Checked;
                    e.Handled = true;
                }
            }
        }

        public void SetCurrentFilter(string filterName)
        {
            for (int i = 0; i < filterComboBox.Properties.Items.Count; i++)
            {
                // Matches names ordinally and ignoring case, and selects the first match. When the
                // index changes, this also fires the filter callback. With no match, the selection
                // stays as it was.
                if (((FilterItem) filterComboBox.Properties.Items[i]).Name.Equals(filterName, StringComparison.OrdinalIgnoreCase))
                {
                    filterComboBox.SelectedIndex = i;
                    return;
                }
            }
        }
        #endregion
    }
}
