/*
 * Shared column sizes for XPO Size attributes. For example, CompanySettingsBase and EmployeeBase
 * cap names at MediumText, which is 50 characters, and LoginName uses its own 32.
 */
namespace DorsaVo.Common.Data
{
	public class DataConstants
	{
		public const int AttributeTextSize = 64;
		public const int DescriptionTextSize = 128;

		/// <summary>XPO for enumeration; stored as a string for readability</summary>
		public const int EnumTextSize = 24;

		public const int HarrisonPriceCodeTextSize = 50;
		public const int LargeText = 128;
		public const int MediumText = 50;
		public const int NameTextSize = 50;
		public const int SmallText = 20;
		public const int TinyText = 10;
		public const int Path = 255;
	}
}
