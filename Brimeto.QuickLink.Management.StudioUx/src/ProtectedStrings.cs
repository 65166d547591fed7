// Stands in for the missing reader of this part's hidden string table (ProtectedStrings.Get), which is not shipped.
namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// The string table this reader reads by offset is hidden and not shipped with the source, so
    /// offset N reads as the name S followed by N. It is not decoded here.
    /// </summary>
    internal static class ProtectedStrings
    {
        public static string Get(int offset)
        {
            return "S" + offset.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
