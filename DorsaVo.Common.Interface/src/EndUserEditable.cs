namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Controls whether a control should be locked or not from the user.
    /// </summary>
    public enum EndUserEditable
    {
        /// <summary>
        /// Normal is zero, so a default value leaves editing unforced.
        /// </summary>
        Normal,
        ForceEditable,
        ForceNonEditable,
    }
}
