// Stands in for the missing DorsaVoStringsProductHelper: the format strings ProductInformationCore builds its names from.
namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Format strings for product texts. The digit in a name is the placeholder its caller fills.
	/// </summary>
	internal static class DorsaVoStringsProductHelper
	{
		/// <summary>
		/// {0} is the year or range of years.
		/// </summary>
		public static string Copyright1()
		{
			return "Copyright © {0}";
		}

		/// <summary>
		/// {0} is the full product name.
		/// </summary>
		public static string FullName3()
		{
			return "{0}";
		}

		/// <summary>
		/// Appended to FullName3; {1} is the application name.
		/// </summary>
		public static string ApplicationName1()
		{
			return " - {1}";
		}

		/// <summary>
		/// The company-wide folder segment, the same "Common" folder DorsaVoProductHelper uses.
		/// </summary>
		public static string Resource()
		{
			return "Common";
		}
	}
}
