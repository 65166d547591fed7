/*
 * Lists rounding steps; each value equals the fraction's denominator, e.g. Sixteenth = 16.
 */
namespace DorsaVo.Common.Services
{
	public enum RoundRulerUnitsToNearest
	{
		Eighth = 8,
		Sixteenth = 16,
		ThirtySecond = 32,
		SixtyForth = 64,
		OneTwentyEighth = 128,
	}
}
