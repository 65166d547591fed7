namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Names the section of input that a validation rule belongs to.
    /// </summary>
    public enum ValidationRuleSection { DatabaseName, LoginInformation,
        // Other names the connection controls use for the database section.
        DatabaseConnectionCreate = DatabaseName, DatabaseConnectionInformation = DatabaseName }
}
