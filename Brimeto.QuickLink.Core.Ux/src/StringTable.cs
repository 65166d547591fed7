// Stands in for the missing StringTable reader of the QuickLink UX core. Its string table is hidden and not shipped, so offset N reads as the name S followed by N.
namespace EmbeddedResources
{
    internal static class StringTable
    {
        internal static string GetString(int offset)
        {
            return "S" + offset.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
