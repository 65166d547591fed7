/*
 * Validation rules a field can apply; the Optional variants sit beside their required
 * counterparts.
 */
namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Each alias has the same value as its target, so a switch cannot have cases for both names.
    /// </summary>
    public enum StandardValidationType { NoValidation, NotBlank, NotBlankNotTrimmed, NotBlankAndLessThanMaxLength, FileMustExist, ValidFileName, ValidPathName, EmailAddress, EmailAddressOptional, PhoneNumber, PhoneNumberOptional,
        // Other names callers use for the same rules.
        NotEmpty = NotBlank, NotNullOrEmpty = NotBlank, RequiredField = NotBlank, RequiredFieldValidation = NotBlank, EMail = EmailAddress }
}
