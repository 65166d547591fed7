/*
 * Turns company-wide option name strings into display text and into a fixed sort ordinal. Both are
 * extension methods on the raw option string and switch over the same OptionNames constants, so an
 * option added to one switch usually needs a matching case in the other.
 */
namespace DorsaVo.Common.Interface
{
	public static class CompanyWideOptionHelper
	{
		/// <summary>
		/// Display text depends on the case: two options show their own name, and the license
		/// options fill a localized template with product display names. Test settings and unknown
		/// names fall through and return the input unchanged.
		/// </summary>
		public static string DisplayName(this string option, ILocalization localization)
		{
			switch ( option )
			{
				case OptionNames.AutoBidProductionMultipliers:
					return OptionNames.AutoBidProductionMultipliers;

				case OptionNames.DefaultStandardShop:
					return OptionNames.DefaultStandardShop;

				// The "CompanyOptionFor" template receives two product display names in this
				// order, here DuctDesigner3D then Vulcan, and the key is looked up against this
				// helper's type.
				case OptionNames.VulcanLicense:
					return string.Format(localization.Get<string>("CompanyOptionFor", typeof(CompanyWideOptionHelper)), DorsaVoProductHelper.DisplayName(Product.DuctDesigner3D), DorsaVoProductHelper.DisplayName(Product.Vulcan));

				case OptionNames.MSheetMetalLicense:
					return string.Format(localization.Get<string>("CompanyOptionFor", typeof(CompanyWideOptionHelper)), DorsaVoProductHelper.DisplayName(Product.AutoBidSheetMetal), DorsaVoProductHelper.DisplayName(Product.Vulcan));

				case OptionNames.MSheetMetalLicenseUsers:
					return string.Format(localization.Get<string>("CompanyOptionForProduct", typeof(CompanyWideOptionHelper)), DorsaVoProductHelper.DisplayName(Product.AutoBidSheetMetal));

				case OptionNames.DefaultMechanicalShop:
					return string.Format(localization.Get<string>("CompanyOptionForProduct", typeof(CompanyWideOptionHelper)), DorsaVoProductHelper.DisplayName(Product.AutoBidMechanical));

				case OptionNames.ChangeTracking:
					return string.Format(localization.Get<string>("CompanyOptionForProduct", typeof(CompanyWideOptionHelper)), DorsaVoProductHelper.DisplayName(Product.Vulcan));

				case OptionNames.TestSetting1:
				case OptionNames.TestSetting2:
				case OptionNames.TestSetting3:
				case OptionNames.TestSetting4:
				case OptionNames.TestSetting5:
				case OptionNames.TestSetting6:
				case OptionNames.TestSetting7:
				case OptionNames.TestSetting8:
				case OptionNames.TestSetting9:
					//Should not be showing these to the outside
					break;

				default:
					// Just return option ...
					break;
			}

			return option;
		}

		/// <summary>
		/// Gives an option its default position, 1 to 16, in the order the cases are listed; any
		/// name not listed, including null, gets -1.
		/// </summary>
		public static int GetDefaultOrd(this string option)
		{
			switch ( option )
			{
				case OptionNames.AutoBidProductionMultipliers:
					return 1;

				case OptionNames.DefaultStandardShop:
					return 2;

				case OptionNames.VulcanLicense:
					return 3;

				case OptionNames.MSheetMetalLicense:
					return 4;

				case OptionNames.MSheetMetalLicenseUsers:
					return 5;

				case OptionNames.DefaultMechanicalShop:
					return 6;

				case OptionNames.ChangeTracking:
					return 7;

				case OptionNames.TestSetting1:
					return 8;

				case OptionNames.TestSetting2:
					return 9;

				case OptionNames.TestSetting3:
					return 10;

				case OptionNames.TestSetting4:
					return 11;

				case OptionNames.TestSetting5:
					return 12;

				case OptionNames.TestSetting6:
					return 13;

				case OptionNames.TestSetting7:
					return 14;

				case OptionNames.TestSetting8:
					return 15;

				case OptionNames.TestSetting9:
					return 16;
			}

			//This field is supposed to be mandatory
			return -1;
		}
	}
}
