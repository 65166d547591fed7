/*
 * A column rule that rejects a value when it is blank and blanks are not allowed, or when its text
 * holds any of a set of forbidden characters. Validate trims the value only for the blank test,
 * which marks the focused column with a localized not-blank message. Only if that test passes does
 * it hand the text to StringHelper for the character check, copying the returned message into
 * ErrorText.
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

using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
namespace DorsaVo.Common.Ux
{
    public class InvalidCharactersColumnValidationRule : QPColumnValidationRule
    {
        private readonly bool allowBlank;
        protected List<char> invalidCharacters;
        protected ILocalization localization;

        public InvalidCharactersColumnValidationRule(bool allowBlank,char[] invalidCharacters)
        {
            this.allowBlank = allowBlank;
            // Copies the array into a new list, so later changes to the caller's array don't
            // affect the rule.
            this.invalidCharacters = new List<char>(invalidCharacters);
            localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        }

        public override bool Validate(object value)
        {
            string stringValue = string.Empty;

            if (value != null)
            { stringValue = value.ToString().Trim(); }
            
            bool status = true;
            if (string.IsNullOrEmpty(stringValue))
            {
                if(!allowBlank)
                { 
                    SetColumnError(DxValidateColumnProviderHelper.FocusedColumn(View), 
                                   localization.Get<string>(NotBlankValidationRule.BlankNotAllowedCaptionKey, typeof(NotBlankValidationRule)));
                    status = false;
                }
            }

            if(status)
            {
                string errorMessage;
                // Uses the untrimmed text, so leading and trailing spaces are still checked
                // against the forbidden set. A null value becomes an empty string here.
                status = StringHelper.ContainsOnlyValidCharacters(value != null ? value.ToString() : string.Empty, invalidCharacters, localization, out errorMessage);
                if (!status)
                { ErrorText = errorMessage; }
            }


            return status;
        }

        /// <summary>
        /// Left empty, so ValidationRuleNameDescription stays an empty list for this rule.
        /// </summary>
        protected override void AddValidationRuleDescriptions()
        {
        }
    }
}
