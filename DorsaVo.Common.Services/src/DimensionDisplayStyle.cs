namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Display Style or format for a dimension field.
	/// </summary>
	public enum DimensionDisplayStyle
	{
		/// <summary>
		/// Uses decimal values for ruler units, keeping up to 3 decimal places.
		/// </summary>
		DecimalUnits,

		/// <summary>
		/// Rounds the ruler units to a whole number.
		/// </summary>
		WholeRoundUnits,

		/// <summary>
		/// Truncates the ruler units to a whole number.
		/// </summary>
		WholeTruncUnits,

		/// <summary>
		/// Rounds the ruler units to the nearest ruler unit.
		/// Also displays 1 1/2 instead of 1-1/2.
		/// </summary>
		RulerUnits
	}
}
