namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    /// <summary>
    /// Order decides the stored values, starting at zero.
    /// </summary>
    public enum NavigationBarLocation
    {
        Left,
        Right, //This is customer provided functionality, not yet available
        Hide
    }
}
