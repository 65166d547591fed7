using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Phone number validation rule
    /// </summary>
    public class PhoneNumberValidataionRule : ValidationRule
    {
        private bool phoneNumberIsOptional;

        ///<summary>
        ///Initializes a new instance of the DorsaVo.Common.Ux.PhoneNumberValidataionRule class.
        ///</summary>
        public PhoneNumberValidataionRule()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumberValidataionRule"/> class.
        /// </summary>
        /// <param name="phoneNumberIsOptional">if set to <c>true</c> [phone number is optional].</param>
        public PhoneNumberValidataionRule( bool phoneNumberIsOptional )
        {
            this.phoneNumberIsOptional = phoneNumberIsOptional;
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
            // For an optional number, null or empty passes at once, before any format check.
            if (phoneNumberIsOptional)
            {
                if (PhoneNumberIsNullOrEmpty(value))
                {
                    return true;
                }
            }

            // Reached with an empty value only when the number is required.
            if (PhoneNumberIsNullOrEmpty(value))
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
                if (!PhoneNumberHelper.ValidFormat(value.ToString()))
                {
                    ILocalization localization = CreationFactory.Factory.Get<ILocalization>();
                    if (localization != null)
                    {
                        this.ErrorText = localization.Get<string>("ErrorPhoneInvalid", typeof( PhoneNumberHelper ));
                    }
                    else
                    {
                        // The fallback turns the resource key into sentence form.
                        this.ErrorText = StringHelper.SentenceFromCamelCapped("ErrorPhoneInvalid");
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
        private bool PhoneNumberIsNullOrEmpty( object value )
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
