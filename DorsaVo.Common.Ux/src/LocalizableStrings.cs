// Stands in for the missing LocalizableStrings: log texts shared by this part.
namespace DorsaVo.Common.Ux
{
    public static class LocalizableStrings
    {
        public static class Shared
        {
            /// <summary>{0} is the type name, {1} the property name.</summary>
            public const string CouldNotFindLocalization = "Could not find the localized display name of {0}.{1}.";
        }
    }
}
