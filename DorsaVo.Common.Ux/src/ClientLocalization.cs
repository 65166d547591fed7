// Stands in for the missing ClientLocalization: resource keys of common button captions.
namespace DorsaVo.Common.Ux
{
    public static class ClientLocalization
    {
        public const string ButtonCancel = "ButtonCancelCaption";
        public const string ButtonClose = "ButtonCloseCaption";
    }
}
