// Stands in for the missing StringTable reader of the QuickLink UX core. Its string table is hidden and not shipped, so every lookup gives an empty string.
namespace EmbeddedResources
{
    internal static class StringTable
    {
        internal static string GetString(int offset)
        {
            return string.Empty;
        }
    }
}
