// Stands in for the hidden string table reader of this part: the table is hidden and not shipped, so offset N reads as the name S followed by N.
namespace A
{
    /// <summary>
    /// Reader of the part's hidden string table, looked up by offset. The table is hidden and not
    /// shipped with the source, so offset N reads as the name S followed by N.
    /// </summary>
    internal static class c4625029b786567755dff4a8a26ca653e
    {
        internal static string cce7f38e71585f57f4ee1cbc7e81cd923(int offset)
        {
            return "S" + offset.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
