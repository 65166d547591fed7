namespace DorsaVo.Common.Interface
{
    public enum ButtonImageSize
    {
        Invalid,
        Large,
        Medium,
        Small,
        Mini
    }
}
