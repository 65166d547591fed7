// Stands in for the hidden caption-label string table reader: the table is hidden and not shipped, so every lookup gives an empty string.
namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Reads caption label texts from a hidden string table by offset. The table is hidden and not
    /// shipped with the source, so every lookup returns an empty string.
    /// </summary>
    internal static class Helper
    {
        internal static string GetCaptionLabelText(int offset)
        {
            return string.Empty;
        }
    }
}
