using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Email address validation rule
    /// </summary>
    public class EmailValidationRule : ValidationRule
    {
        private bool emailAddressIsOptional;


        ///<summary>
        ///Initializes a new instance of the DorsaVo.Common.Ux.EmailValidationRule class.
        ///</summary>
        public EmailValidationRule()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailValidationRule"/> class.
        /// </summary>
        /// <param name="emailAddressIsOptional">if set to <c>true</c> [email address is optional].</param>
        public EmailValidationRule( bool emailAddressIsOptional )
        {
            this.emailAddressIsOptional = emailAddressIsOptional;
        }

        #region ValidationRule Members

        /// <summary>
        /// Validates the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool Validate( Control control, object value )
        {
            // For an optional address, null or empty passes at once, before any format check.
            if (emailAddressIsOptional)
            {
                if (EmailAddressIsNullOrEmpty(value))
                {
                    return true;
                }
            }

            // Reached with an empty value only when the address is required.
            if (EmailAddressIsNullOrEmpty(value))
            {
                ILocalization localization = CreationFactory.Factory.Get<ILocalization>();
                // With no localization service, ErrorText keeps whatever it held before. Only the
                // format error below has a fallback text.
                if (localization != null)
                {
                    this.ErrorText = localization.Get<string>("ErrorNullEmpty", this.GetType());
                }
                this.ErrorType = ErrorType.Critical;
                return false;
            }
            else
            {
                if (!EmailHelper.IsEmailAddressWellFormed(value.ToString()))
                {
                    ILocalization localization = CreationFactory.Factory.Get<ILocalization>();
                    if (localization != null)
                    {
                        this.ErrorText = localization.Get<string>("ErrorEmailInvalid", typeof( EmailHelper ));
                    }
                    else
                    {
                        // The fallback turns the resource key into sentence form.
                        this.ErrorText = StringHelper.SentenceFromCamelCapped("ErrorEmailInvalid");
                    }
                    this.ErrorType = ErrorType.Critical;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Null and values whose ToString is empty count as empty. Whitespace does not, so " " goes
        /// on to the format check.
        /// </summary>
        private bool EmailAddressIsNullOrEmpty( object value )
        {
            // Not redundant check for null, because string.IsNullOrEmpty will call ToString
            if (value != null)
            {
                return string.IsNullOrEmpty(value.ToString());
            }
            return true;
        }

        #endregion
    }
}
