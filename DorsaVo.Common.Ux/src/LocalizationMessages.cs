// Stands in for the missing LocalizationMessages: guard messages about the localization service.
namespace DorsaVo.Common.Ux
{
    public static class LocalizationMessages
    {
        public const string LocalizationIsNull_CheckFactory = "Localization is null; check that the creation factory binds ILocalization.";
    }
}
