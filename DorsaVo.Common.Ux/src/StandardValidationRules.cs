using System;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Simple static class for obtaining standard validation rules
    /// </summary>
    public static class StandardValidationRules
    {
        #region Public Methods

        /// <summary>
        /// Gets the standard validation rule associated with the specified type.
        /// </summary>
        /// <param name="type">The enum representing the standard validation rule.</param>
        /// <returns>The ValidationRule.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown when the indicated type is not found.</exception>
        public static ValidationRule GetRule( StandardValidationType type )
        {
            // NoValidation leaves this null, so the caller gets no rule. Passing that null to
            // QpDXValidationProvider.SetValidationRule removes any rule on the control.
            ValidationRule validationRule = null;
            switch (type)
            {
                case StandardValidationType.NotBlank:
                    validationRule = new NotBlankValidationRule();
                    break;
                case StandardValidationType.NotBlankNotTrimmed:
                    validationRule = new NotBlankNotTrimmedValidationRule();
                    break;
                case StandardValidationType.FileMustExist:
                    validationRule = new FileMustExistValidationRule();
                    break;
                case StandardValidationType.ValidFileName:
                // Without an explicit flag, both name rules are built with allowBlank false.
                case StandardValidationType.ValidPathName:
                    // The bool overload handles these two types itself, so this call does not come
                    // back here.
                    validationRule = GetRule(type, false);
                    break;
                case StandardValidationType.EmailAddress:
                    validationRule = new EmailValidationRule();
                    break;
                case StandardValidationType.EmailAddressOptional:
                    validationRule = new EmailValidationRule(true);
                    break;
                case StandardValidationType.PhoneNumber:
                    validationRule = new PhoneNumberValidataionRule();
                    break;
                case StandardValidationType.PhoneNumberOptional:
                    validationRule = new PhoneNumberValidataionRule(true);
                    break;
                case StandardValidationType.NoValidation:
                    break;
                // Any other value throws, including NotBlankAndLessThanMaxLength, which is only
                // served by the int overload because it needs a length.
                default:
                    // The message names the enum value so a missing mapping is easy to find.
                    throw new InvalidOperationException(string.Format("{0} type standard validation not found", type.ToString()));
            }
            return validationRule;
        }

        /// <summary>
        /// Gets the specified standard validation rule which requires an integer value as part of its constructor for validation.
        /// </summary>
        /// <param name="type">The type of standard validation rule.</param>
        /// <param name="value">The value to initialize the rule.</param>
        /// <returns>A ValidationRule.</returns>
        public static ValidationRule GetRule( StandardValidationType type, int value )
        {
            ValidationRule rule = null;
            // Only this type uses the int value. Every other type ignores it and falls back to the
            // plain lookup, which can throw.
            if (type == StandardValidationType.NotBlankAndLessThanMaxLength)
            {
                rule = new NotBlankAndLessThanLengthValidationRule(value);
            }
            else
            {
                rule = GetRule(type);
            }
            return rule;
        }

        /// <summary>
        /// Gets the specified standard validation rule which requires a boolean value as part of its constructor for validation.
        /// </summary>
        /// <param name="type">The type of standard validation rule.</param>
        /// <param name="value">The value to initialize the rule.</param>
        /// <returns>A ValidationRule.</returns>
        public static ValidationRule GetRule( StandardValidationType type, bool value )
        {
            ValidationRule rule = null;
            // Only the two name rules use the flag. Every other type ignores it and falls back to
            // the plain lookup.
            switch (type)
            {
                case StandardValidationType.ValidFileName:
                    rule = new ValidFileNameValidationRule(value);
                    break;
                case StandardValidationType.ValidPathName:
                    rule = new ValidPathNameValidationRule(value);
                    break;
                default:
                    rule = GetRule(type);
                    break;
            }
            return rule;
        }

        #endregion
    }
}
