// Stands in for the hidden caption-label string table reader: the table is hidden and not shipped, so offset N reads as the name S followed by N.
namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Reads caption label texts from a hidden string table by offset. The table is hidden and not
    /// shipped with the source, so offset N reads as the name S followed by N.
    /// </summary>
    internal static class Helper
    {
        internal static string GetCaptionLabelText(int offset)
        {
            return "S" + offset.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
