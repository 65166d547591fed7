using DevExpress.XtraEditors.DXErrorProvider;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Filter name custom validation rule.
    /// </summary>
    public class FilterNameCustomValidationRule : ValidationRule
    {
        #region Depedency Declaration

        /// <summary>
        /// Localization service.
        /// </summary>
        private DorsaVo.Common.Interface.ILocalization localization;
        #endregion
        
        #region Private Fields

        /// <summary>
        /// The filter list.
        /// </summary>
        private FilterList filterList;

        /// <summary>
        /// The filter item.
        /// </summary>
        private FilterItem filterItem;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterNameCustomValidationRule"/> class.
        /// </summary>
        /// <param name='filterList'>
        /// Filter list.
        /// </param>
        /// <param name='filterItem'>
        /// Filter item.
        /// </param>
        public FilterNameCustomValidationRule(FilterList filterList, FilterItem filterItem)
        {
            this.filterList = filterList;
            this.filterItem = filterItem;

            localization = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<DorsaVo.Common.Interface.ILocalization>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validate the specified control and value.
        /// </summary>
        /// <returns>
        /// The validate.
        /// </returns>
        /// <param name='control'>
        /// Control.
        /// </param>
        /// <param name='value'>
        /// Value.
        /// </param>
        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            // ErrorType and ErrorText are set only when a check fails.
            bool result = true;

            // The separator check comes first because a stored name ends at the first separator.
            if (value.ToString().Contains(QpKeywords.PrefAndRuleSep))
            {
                result = false;
                ErrorType = ErrorType.Critical;
                ErrorText = localization.Get<string>(FilterLocalization.SeparatorNotAllowed, GetType());
            }
            else
            {
                foreach (FilterItem tmp in filterList.Filters)
                {
                    // The comparison trims and ignores case, so "Sales " and "sales" count as the
                    // same name.
                    if (string.Compare(tmp.Name.Trim(), value.ToString().Trim(), true) == 0)
                    {
                        // A match with the item being edited (same reference) is allowed, so an
                        // unchanged name passes on rename. A null filterItem means a new filter,
                        // where any match fails.
                        if (filterItem == null || filterItem != tmp)
                        {
                            result = false;
                            ErrorType = ErrorType.Critical;
                            ErrorText = localization.Get<string>(FilterLocalization.ExistsAlready, GetType());
                            // The first clash is enough to fail.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
