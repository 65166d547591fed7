// Stands in for the missing QpConfigurationGroups: group names in the configuration store.
namespace DorsaVo.Common.Ux
{
    public static class QpConfigurationGroups
    {
        public const string Preferences = "Preferences";
    }
}
