// Stands in for the missing StringTable reader of the client UX. Its string table is hidden and not shipped, so every lookup gives an empty string.
namespace Embedded
{
    internal static class StringTable
    {
        internal static string ReadString(int offset)
        {
            return string.Empty;
        }
    }
}
