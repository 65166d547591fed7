// Stands in for the missing DevExpressSettings: the setting names of the DevExpress appearance.
namespace DorsaVo.Common.Ux
{
    public static class DevExpressSettings
    {
        public const string DevExpressAppearenceFontKey = "DevExpressAppearenceFont";
        public const string DoesNotContainFigureSpaceLogFormat = "The font '{0}' has no figure space character, so the font '{1}' is used and saved instead.";
    }
}
