namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Interface for getting the item size display string.
	/// </summary>
	public interface IItemSizeDisplayString
	{
		/// <summary>
		/// Gets the display string for the item size.
		/// </summary>
		/// <param name="itemSize">The itemSize object.</param>
		/// <param name="dimensionDisplayStyle">The desired dimension</param>
		/// <param name="toNearest">What Round Ruler Units to round at.</param>
		/// <returns>Item size display string.</returns>
		string GetDisplayString(ItemSize itemSize, DimensionDisplayStyle dimensionDisplayStyle, RoundRulerUnitsToNearest toNearest);
	}
}
