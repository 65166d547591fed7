/*
 * An abstract base for column rules that keep a list of localized name and description pairs
 * describing themselves. The list is built on the first read of ValidationRuleNameDescription and
 * rebuilt whenever ColumnDisplayName changes. Each build clears it and calls the subclass hook
 * AddValidationRuleDescriptions, which fills it through the two Add helpers. SetColumnError sets
 * the rule's error state, and Clear resets it.
 */
using System;
using System.Collections.Generic;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Data;

namespace DorsaVo.Common.Ux
{
    public abstract class QPColumnValidationRule : ColumnValidationRule
    {
        private ILocalization localization;
        private List<ValidationRuleDescription> validationRuleNameDescription;
        private string columnDisplayName;

        protected abstract void AddValidationRuleDescriptions();


        public QPColumnValidationRule(string name)
            : base(name)
        { }

        public QPColumnValidationRule()
        { }

        public string ColumnDisplayName
        {
            get
            {return columnDisplayName;}
            set
            {
                // Rebuilds only on a real change, so assigning the same value, including null on a
                // fresh rule, leaves the list untouched.
                if (columnDisplayName != value)
                {
                    columnDisplayName = value;
                    CreateValidationRuleDescription();
                }
            }
        }

        protected ILocalization Localization
        {
            get 
            {
                // Resolved from the creation factory on first use and cached for later calls.
                if (localization == null)
                {localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();}
                return localization;
            }
        }

        public List<ValidationRuleDescription> ValidationRuleNameDescription
        {
            get
            {
                if (validationRuleNameDescription == null)
                {CreateValidationRuleDescription();}
                return validationRuleNameDescription;
            }
        }

        /// <summary>
        /// Both texts are looked up with the same category and calling type. Reading the property
        /// first creates the list if it does not exist yet.
        /// </summary>
        protected void AddValidationRuleDescriptionFromKeys(string category, string nameKey, string descriptionKey, Type callingType)
        {
            ValidationRuleNameDescription.Add(new ValidationRuleDescription(Localization.Get<string>(nameKey, category, callingType),
                                                                         Localization.Get<string>(descriptionKey, category, callingType)));
            
        }

        protected void AddValidationRuleDescription(string name, string description)
        {ValidationRuleNameDescription.Add(new ValidationRuleDescription(name, description));}

        protected void Clear()
        {
            base.ErrorText = string.Empty;
            base.ErrorType = ErrorType.Default;
        }

        protected void CreateValidationRuleDescription()
        {
            // The list is assigned before the hook runs, so the hook's Add calls through the
            // property find it non-null instead of re-entering this method.
            if (validationRuleNameDescription == null)
            {
                validationRuleNameDescription = new List<ValidationRuleDescription>();
            }

            else
            {
                validationRuleNameDescription.Clear();
            }
            AddValidationRuleDescriptions();
        }

        /// <summary>
        /// Sets the rule's own error type and text, then marks each named grid column with the same
        /// text. When no names are passed, only the rule-level error is set.
        /// </summary>
        protected void SetColumnError(ErrorType errorType, string errorText, params string[] columnNames)
        {
            ErrorType = errorType;
            ErrorText = errorText;            

            foreach (string columnName in columnNames)
            {base.SetColumnError(ColumnByFieldName(columnName), errorText);}
        }
    }
}
