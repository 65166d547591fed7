// Stands in for the missing QpArgumentNames: argument names reported by the argument guards.
namespace DorsaVo.Common.Ux
{
    public static class QpArgumentNames
    {
        public const string FilterGroup = "filterGroup";
        public const string FilterName = "filterName";
    }
}
