namespace DorsaVo.Common.Interface
{
    #region Public Methods and Operators

    /// <summary>
    /// Shared constants for report names and descriptions
    /// </summary>
    public static class ReportConstants
    {
    #region Constants
    /// <summary>
    /// Maximum lengths in characters for the report name, description and button image name.
    /// </summary>
    public const int ReportNameLength = 50;
    public const int ReportDescriptionLength = 1024;
    public const int ReportButtonImageNameLength = 128;
    #endregion
    }
    #endregion Public Methods and Operators
}
