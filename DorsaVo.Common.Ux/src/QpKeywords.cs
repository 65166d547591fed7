// Stands in for the missing QpKeywords: separators used in stored preference values.
namespace DorsaVo.Common.Ux
{
    public static class QpKeywords
    {
        /// <summary>
        /// Separates the parts of a stored filter (name, ignore-case flag, filter text), so a
        /// filter name must not contain it.
        /// </summary>
        public const string PrefAndRuleSep = "|";
    }
}
