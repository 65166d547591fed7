namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Popup filter item.
    /// </summary>
    public class FilterItem
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterItem"/> class.
        /// </summary>
        /// <param name='name'>
        /// Filter name.
        /// </param>
        /// <param name='ignoreCase'>
        /// Ignore case.
        /// </param>
        /// <param name='filter'>
        /// Filter string.
        /// </param>
        public FilterItem(string name, bool ignoreCase, string filter)
        {
            Name = name;
            Filter = filter;
            IgnoreCase = ignoreCase;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterItem"/> class.
        /// </summary>
        /// <param name='name'>
        /// Filter name.
        /// </param>
        public FilterItem(string name)
            : this(name, false, string.Empty)
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>
        /// The filter.
        /// </value>
        public string Filter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DorsaVo.Common.Ux.FilterItem"/> ignore case.
        /// </summary>
        /// <value>
        /// <c>true</c> if ignore case; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreCase
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Convert from storeage.
        /// </summary>
        /// <param name='value'>
        /// Value.
        /// </param>
        public static FilterItem ConvertFromStoreage(string value)
        {
            // The stored form is name, separator, ignore-case flag, separator, filter. Each StrTok
            // call takes one token off the front of value by reference. After two calls, the rest
            // of value is the filter, so the filter text may itself contain the separator.
            // Example: "Big<sep>True<sep>A > 5" gives name "Big", flag "True" and filter "A > 5".
            string name = DorsaVo.Common.Tools.StringHelper.StrTok(ref value, QpKeywords.PrefAndRuleSep);
            string ignoreCaseValue = DorsaVo.Common.Tools.StringHelper.StrTok(ref value, QpKeywords.PrefAndRuleSep);
            FilterItem filterItem = new FilterItem(name);

            filterItem.Filter = value;

            try
            {
                // A flag other than "true" or "false" (any case) throws here. Such a malformed
                // flag is read as false rather than rejecting the entry.
                filterItem.IgnoreCase = System.Convert.ToBoolean(ignoreCaseValue);
            }
            catch
            {
                filterItem.IgnoreCase = false;
            }

            return filterItem;
        }

        /// <summary>
        /// Convert to storage.
        /// </summary>
        /// <returns>
        /// The to storage.
        /// </returns>
        public string ConvertToStorage()
        {
            // The bool is written as "True" or "False", which ConvertFromStoreage reads back. A
            // name containing the separator would split wrongly on reading, which is why the name
            // rule rejects it.
            return string.Format("{0}{1}{2}{1}{3}", Name, QpKeywords.PrefAndRuleSep, IgnoreCase, Filter);
        }

        /// <summary>
        /// Returns a string that represents the current <see cref="DorsaVo.Common.Ux.FilterItem"/>.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="DorsaVo.Common.Ux.FilterItem"/>.
        /// </returns>
        public override string ToString()
        {
            // List controls show the item by its name.
            return Name;
        }

        #endregion
    }
}
