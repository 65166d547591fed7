namespace DorsaVo.Common.Interface
{
    public enum ButtonImageSize
    {
        Invalid,
        Large,
        Medium,
        Small,
        Mini,

        // Other names callers use for the four sizes.
        Big = Large,
        /// <summary>
        /// Aliases share the underlying value, so they compare equal to the size they name.
        /// </summary>
        Standard32 = Medium,
        x32 = Medium,
        button24 = Medium,
        Normal = Small,
        Size16 = Small,
        button16 = Small,
        SmallSize = Small,
        Size20 = Small,
        ExtraSmall = Mini,
        Size12 = Mini,
        Size3 = Mini,

        // No image at all, and every size (which an overlay refuses).
        Nothing = 5,
        All = 6,
    }
}
