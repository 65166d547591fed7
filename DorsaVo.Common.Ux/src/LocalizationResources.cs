// Stands in for the missing LocalizationResources: resource keys of the lookup editors' add button super tip.
namespace DorsaVo.Common.Ux
{
    public static class LocalizationResources
    {
        public const string SuperTipAddHeaderText = "MiniButtonAddTitle";
        // A format string; the field caption fills {0}.
        public const string SuperTipAddContentText = "MiniButtonAddContent";
    }
}
