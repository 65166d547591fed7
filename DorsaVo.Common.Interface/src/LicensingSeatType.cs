namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Certain licensing info might need to be upgraded depending on mobile device support.
    /// </summary>
    public enum LicensingSeatType
    {
        /// <summary>
        /// Invalid is zero, so an unset value never counts as a valid seat.
        /// </summary>
        Invalid = 0,
        FullFeatured = 1,
        NotFullFeatured = 2,
        MobileDevice = 3,
        Controller = 4
    }
}
