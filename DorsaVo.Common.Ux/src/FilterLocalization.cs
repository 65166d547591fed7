// Stands in for the missing FilterLocalization: resource keys of the filter name validation messages.
namespace DorsaVo.Common.Ux
{
    public static class FilterLocalization
    {
        public const string SeparatorNotAllowed = "FilterNameCannotContainVertBar";
        public const string ExistsAlready = "FilterNameMustBeUnique";
    }
}
