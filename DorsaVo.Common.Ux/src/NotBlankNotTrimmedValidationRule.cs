/*
 * Fails when the value is null or its string form is empty, and sets a localized error text;
 * Localization must be assigned before Validate is called.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class NotBlankNotTrimmedValidationRule : BaseStandardValidationRule
    {
        public NotBlankNotTrimmedValidationRule()
            : base()
        {
        }

        public override bool Validate(Control control, object value)
        {
            GuardAgainst.ValueIsNull(Localization, "Localization");
            bool result = true;
            string valueAsString = string.Empty;
            // Whitespace is not trimmed here, so a value of only spaces passes this rule.
            if (value != null)
                valueAsString = value.ToString();
            if (string.IsNullOrEmpty(valueAsString))
            {
                result = false;
                base.ErrorText = Localization.Get<string>("BaseControlValidationIsNotNull", typeof(NotBlankNotTrimmedValidationRule));
            }
            return result;
        }
    }
}
