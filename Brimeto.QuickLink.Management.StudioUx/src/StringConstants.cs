// Stands in for the missing keys and texts of the employee page.
namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Localization keys of the employee page, named as in this part's resources where a
    /// resource holds the text; Error_ValidationErrors is shown as it is.
    /// </summary>
    internal static class StringConstants
    {
        public const string Error_ValidationErrors = "Please correct the fields marked as invalid.";

        public const string SaveChangesQuestion = "EmployeeChangesNeedSaved";

        public const string AreYouSureYouWantToDeleteEmployee = "AreYouSureYouWantToDeleteEmployeeX";

        public const string Error_CantDeleteYourself = "CannotDeleteSelf";

        public const string Error_CantDeleteYourselfTitle = "Error";

        public const string Error_ValidationUniqueLogin = "LoginNameNotUniqueError";

        public const string Error_EmployeesNotSaved = "EmployeeChangesNotSaved";

        public const string Global = "Global";

        /// <summary>
        /// Base login name of a new employee.
        /// </summary>
        public const string New = "New";

        /// <summary>
        /// Role offered only for products that can borrow licences.
        /// </summary>
        public const string LoginOverride = "LoginOverride";

        /// <summary>
        /// Field and caption of the employee list column: EmployeeBase.Name.
        /// </summary>
        public const string MainColumnName = "Name";

        /// <summary>
        /// The employee list has no parent field.
        /// </summary>
        public const string Empty = "";
    }
}
