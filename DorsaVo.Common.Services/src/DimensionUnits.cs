using System;

namespace DorsaVo.Common.Services
{
	//These are combination flags -- so numeric value DOES matter if you are performing bitwise op.

	/// <summary>
	/// Combination enumeration/flags.
	/// 
	/// 1 Millimetre
	/// 2 Centimetre
	/// 4 Decimetre
	/// 8 Metre 
	/// -----
	/// 16 Inch
	/// 32 Foot
	/// </summary>
	/// <remarks>
	/// Combination flag numeric values matter, if you are performing bitwise operation.
	/// </remarks>
	[Flags]
    public enum DimensionUnits
    {
		/// <summary>
		/// Millimetre.
		/// </summary>
		Millimetre = 1,
		/// <summary>
		/// Centimetre.
		/// </summary>
		Centimetre = 2,
		/// <summary>
		/// Decimetre.
		/// </summary>
		Decimetre = 4,
		/// <summary>
		/// Metre.
		/// </summary>
		Metre = 8,

		/// <summary>
		/// Inch.
		/// </summary>
		Inch = 16,
		/// <summary>
		/// Foot.
		/// </summary>
		Foot = 32,

	    #region Inch - Metric

	    /// <summary>
		/// Inch - Millimetre = Millimetre | Inch.
		/// </summary>
		Inch_Millimetre = Millimetre | Inch, //1 | 16

		/// <summary>
		/// Inch - Centimetre = Centimetre | Inch.
		/// </summary>
		Inch_Centimetre = Centimetre | Inch, //2 | 16

		/// <summary>
		/// Inch - Decimetre = Decimetre | Inch.
		/// </summary>
		Inch_Decimetre = Decimetre | Inch, //4 | 16

		/// <summary>
		/// Inch - Metre = Metre | Inch.
		/// </summary>
		Inch_Metre = Metre | Inch, //8 | 16

		#endregion

		#region Foot - Metric

		/// <summary>
		/// Foot - Millimetre = Millimetre | Foot.
		/// </summary>
		Foot_Millimetre = Millimetre | Foot, //1 | 32

	    /// <summary>
	    /// Foot - Centimetre = Centimetre | Foot.
	    /// </summary>
	    Foot_Centimetre = Centimetre | Foot, //2 | 32

	    /// <summary>
	    /// Foot - Decimetre = Decimetre | Foot.
	    /// </summary>
	    Foot_Decimetre = Decimetre | Foot, //4 | 32

	    /// <summary>
	    /// Foot - Metre = Metre | Foot.
	    /// </summary>
	    Foot_Metre = Metre | Foot //8 | 32
		#endregion
	}
}
