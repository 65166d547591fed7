namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Position of the overlay inside the actual image
    /// </summary>
    public enum OverlayPosition
    {
        /// <summary>
        /// Default leaves the position to the image drawing code.
        /// </summary>
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
        Default,

        TopLeft = UpperLeft,
        TopRight = UpperRight,
        BottomLeft = LowerLeft,
        BottomRight = LowerRight,
        AtBottomRight = LowerRight,
    }
}
