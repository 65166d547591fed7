namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Fixed texts of this part that are not looked up through localization.
	/// </summary>
	internal static class Resources
	{
		internal static class StaticStrings
		{
			/// <summary>{0} is the localized error, {1} the exception message.</summary>
			public const string ERROR_FORMAT = "{0}: {1}";
		}

		internal static class DorsaVoString
		{
			/// <summary>{0} is the schema version.</summary>
			public const string Could_Not_Resolve_Version = "Could not resolve version {0}";
		}
	}
}
