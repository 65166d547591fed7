namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// WindowsService is zero, so an unset value means WindowsService, not Unknown.
    /// </summary>
    public enum ApplicationType
    {
        WindowsService,

        WindowsForms,
        Unknown,
    }
}
