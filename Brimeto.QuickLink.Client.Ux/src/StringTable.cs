// Stands in for the missing StringTable reader of the client UX. Its string table is hidden and not shipped, so offset N reads as the name S followed by N.
namespace Embedded
{
    internal static class StringTable
    {
        internal static string ReadString(int offset)
        {
            return "S" + offset.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
