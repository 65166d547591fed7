namespace DorsaVo.Common.Interface
{
	using System;




	/// <summary>
	/// The MeasurementConversionAttribute class is used to mark properties for indication of whether they can
	/// be dynamically converted to a different measurement unit.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class MeasurementConversionAttribute : Attribute
	{
		/// <summary>
		/// Used when a property carries the attribute without naming a unit.
		/// </summary>
		private const MeasurementUnit defaultMeasurementUnit = MeasurementUnit.InchMillimeter;
		/// <summary>
		/// Every constructor starts from two decimal places, and only setting the property directly
		/// changes it.
		/// </summary>
		private const int defaultFloatingPointPrecision = 2;

		/// <summary>
		/// Initializes a new instance of the MeasurementConversionAttribute class.
		/// </summary>
		public MeasurementConversionAttribute()
			: this(true, defaultMeasurementUnit)
		{ }

		/// <summary>
		/// Initializes a new instance of the MeasurementConversionAttribute class.
		/// </summary>
		/// <param name="canConvert">Indicates whether the property can be converted.</param>
		public MeasurementConversionAttribute(bool canConvert)
			: this(canConvert, defaultMeasurementUnit)
		{ }

		/// <summary>
		/// Initializes a new instance of the MeasurementConversionAttribute class.
		/// </summary>
		/// <param name="canConvert">Indicates whether the property can be converted.</param>
		/// <param name="measurementUnit">Indicates what measurement unit type the property uses; if any.</param>
		public MeasurementConversionAttribute(bool canConvert, MeasurementUnit measurementUnit)
		{
			// No constructor takes a precision value, so it can only be changed through the
			// property initializer syntax.
			this.MeasurementUnit = measurementUnit;
			this.CanConvert = canConvert;
			this.FloatingPointPrecision = defaultFloatingPointPrecision;
		}

		public MeasurementUnit MeasurementUnit
		{ get; set; }
		public bool CanConvert
		{ get; set; }
		public int FloatingPointPrecision
		{ get; set; }
	}
}
