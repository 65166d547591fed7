/*
 * Checks an editor value against a set of forbidden characters. A blank value, when blanks are not
 * allowed, is left to the inherited not-blank check; any other value goes to the character check.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    public class InvalidCharactersValidationRule : NotBlankNotTrimmedValidationRule
    {
        private bool allowBlank;
        protected List<char> invalidCharacters;

        public InvalidCharactersValidationRule(bool allowBlank, char[] invalidCharacters)
            : base()
        {
            this.allowBlank = allowBlank;
            this.invalidCharacters = new List<char>(invalidCharacters);
        }

        public override bool Validate(Control control, object value)
        {
            bool result = true;
            string valueAsString = string.Empty;
            if (value != null)
                valueAsString = value.ToString().Trim();
            // Null or whitespace-only input, when allowBlank is false, is judged only by the base
            // rule. With allowBlank true it still runs the character check below.
            if (string.IsNullOrEmpty(valueAsString) && !allowBlank)
                return base.Validate(control, value);
            string errorMessage;
            // The check receives the untrimmed text, so leading and trailing characters are
            // checked too. On failure the helper's message becomes a Critical error.
            result = DorsaVo.Common.Tools.StringHelper.ContainsOnlyValidCharacters(value == null ? string.Empty : value.ToString(), invalidCharacters, Localization, out errorMessage);
            if (!result)
            {
                base.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                base.ErrorText = errorMessage;
            }
            return result;
        }
    }
}
