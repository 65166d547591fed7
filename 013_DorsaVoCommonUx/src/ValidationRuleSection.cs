namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Names the section of input that a validation rule belongs to.
    /// </summary>
    public enum ValidationRuleSection { DatabaseName, LoginInformation }
}
