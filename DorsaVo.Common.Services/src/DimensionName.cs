namespace DorsaVo.Common.Services
{
    /// <summary>
    /// There are no explicit values, so members are numbered 0, 1, 2 in declared order.
    /// </summary>
    public enum DimensionName
    {
		/// <summary>
		/// Diameter size.
		/// </summary>
		Diameter,
		/// <summary>
		/// Width size.
		/// </summary>
		Width,
		/// <summary>
		/// Depth size.
		/// </summary>
		Depth
    }
}
