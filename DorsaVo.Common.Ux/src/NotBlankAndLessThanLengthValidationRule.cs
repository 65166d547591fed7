using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Rule that ensures the value is not blank and also has a length less than or equal to maxlength
    /// </summary>
    public class NotBlankAndLessThanLengthValidationRule : BaseStandardValidationRule
    {
        private int maxLength;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NotBlankAndLessThanLengthValidationRule"/> class.
        /// </summary>
        /// <param name="maxValue">The max value.</param>
        public NotBlankAndLessThanLengthValidationRule( int maxValue )
        {
            // The length is checked against a range on each validation, not here.
            this.maxLength = maxValue;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if it validates, False if not.</returns>
        public override bool Validate( Control control, object value )
        {
            GuardAgainst.ValueIsNull(Localization, "Localization");
            // maxLength must be at least 1. A rule built with 0 or a negative length is caught
            // here on every call, not at construction.
            GuardAgainst.ArgumentNumberIsInRange(maxLength, "maxLength", 1, int.MaxValue);
            bool rc = true;
            string val = string.Empty;
            if (value != null)
            {
                val = value.ToString();
            }

            // Whitespace-only input counts as blank, but the length check uses the untrimmed
            // value. For example, with maxLength 5, " abc  " (6 characters) fails.
            if (string.IsNullOrEmpty(val.Trim()))
            {
                rc = false;
                this.ErrorText = Localization.Get<string>("ErrorNullEmpty", typeof(NotBlankAndLessThanLengthValidationRule));
            }
            else if (val.Length > maxLength)
            {
                rc = false;
                // The localized text is a format string whose {0} receives maxLength.
                this.ErrorText = string.Format(Localization.Get<string>("ErrorMaxLengthExceeded", typeof(NotBlankAndLessThanLengthValidationRule)), maxLength);
            }

            return rc;
        }

        #endregion
    }
}
