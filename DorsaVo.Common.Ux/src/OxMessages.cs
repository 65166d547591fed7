// Stands in for the missing OxMessages: resource keys of the standard validation messages.
namespace DorsaVo.Common.Ux
{
    public static class OxMessages
    {
        public const string ThisFieldIsNotBlank = "ValidateRuleNotBlankErrorText";
        // A format string; the database name fills {0} and the server name {1}.
        public const string CannotFindDatabaseInSqlServerFormat = "SqlServerDatabaseMustExist";
    }
}
