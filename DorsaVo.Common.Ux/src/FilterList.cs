using System.Collections;
using System.Collections.Generic;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Data.Ux;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Filter list.
    /// </summary>
    public class FilterList
    {
        #region Private Fields

        /// <summary>
        /// The filter group.
        /// </summary>
        private string filterGroup;

        /// <summary>
        /// The filter name.
        /// </summary>
        private string filterName;

        /// <summary>
        /// The filter list.
        /// </summary>
        private List<FilterItem> filters;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterList"/> class.
        /// </summary>
        /// <param name='filterGroup'>
        /// Filter group.
        /// </param>
        /// <param name='filterName'>
        /// Fiflter name.
        /// </param>
        public FilterList(string filterGroup, string filterName)
        {
            // Group and name together key the stored list in the user preferences, so both must be
            // non-empty.
            GuardAgainst.ArgumentIsNullOrEmpty(filterGroup, QpArgumentNames.FilterGroup);
            GuardAgainst.ArgumentIsNullOrEmpty(filterName, QpArgumentNames.FilterName);

            filters = new List<FilterItem>();
            this.filterGroup = filterGroup;
            this.filterName = filterName;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Number of filters.
        /// </summary>
        /// <value>
        /// Number of filters.
        /// </value>
        public int Count
        {
            get { return filters.Count; }
        }

        /// <summary>
        /// Gets the filters.
        /// </summary>
        /// <value>
        /// The filters.
        /// </value>
        public IList Filters
        {
            // Returns the live list, not a copy. Edits made through it are what SaveList writes.
            get { return filters; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add the specified filter.
        /// </summary>
        /// <param name='filter'>
        /// Filter.
        /// </param>
        public void Add(FilterItem filter)
        {
            // No duplicate check is done here. Name uniqueness is enforced by
            // FilterNameCustomValidationRule.
            filters.Add(filter);
        }

        /// <summary>
        /// Popuplate the list.
        /// </summary>
        public bool PopuplateList()
        {
            bool result;
            List<string> storage = new List<string>();
            IConfigurationStore configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();

            // Entries are appended to the current filters rather than replacing them, so calling
            // this twice duplicates every filter. Whatever lands in storage is parsed regardless
            // of result.
            result = configurationStore.ReadStringList(ConfigurationStoreType.User, QpConfigurationGroups.Preferences, filterGroup, filterName, storage);
            foreach (string filterString in storage)
            {
                filters.Add(FilterItem.ConvertFromStoreage(filterString));
            }

            return result;
        }

        /// <summary>
        /// Remove the specified filter.
        /// </summary>
        /// <param name='filter'>
        /// Filter.
        /// </param>
        public bool Remove(FilterItem filter)
        {
            // Matches by reference, since FilterItem does not override Equals.
            return filters.Remove(filter);
        }

        /// <summary>
        /// Save the list.
        /// </summary>
        public bool SaveList()
        {
            List<string> storage = new List<string>();

            // Every filter is written, in list order, so order survives a save and reload.
            foreach (FilterItem install in filters)
            {
                storage.Add(install.ConvertToStorage());
            }

            IConfigurationStore configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
            return configurationStore.WriteStringList(ConfigurationStoreType.User, QpConfigurationGroups.Preferences, filterGroup, filterName, storage);
        }

        #endregion
    }
}
