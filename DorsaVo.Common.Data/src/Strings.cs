namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Messages of the measurement conversion.
	/// </summary>
	internal static class Strings
	{
		public const string DatabaseEventTypeExecutionSuccess = "Measurement conversion succeeded";

		/// <summary>{0} is the index of the failing type, {1} its name.</summary>
		public const string SystemOfMeasurement_Failed_Message_Pattern = "System of measurement conversion failed at type {0}: {1}";

		/// <summary>{0} is the number of values converted.</summary>
		public const string SystemOfMeasurement_Converted_Message_Pattern = "System of measurement conversion converted {0} values";

		public const string Change_System_Of_Measurement_Event_Message = "Change system of measurement";

		/// <summary>{0} is the new system of measurement.</summary>
		public const string SystemOfMeasurement_Changed_Message_Pattern = "System of measurement changed to {0}";

		/// <summary>{0} is the measurement unit.</summary>
		public const string MeasurementConversion_NotImplemented = "Measurement conversion is not implemented for {0}";

		/// <summary>{0} is the name of the converted type.</summary>
		public const string Measurement_Conversion_Type_Pattern = "Measurement conversion of {0}";

		/// <summary>{0} is the conversion method.</summary>
		public const string Measurement_Conversion_Need_Instance_Message = "Measurement conversion needs an instance for {0}";
	}
}
