/*
 * Names the keys under which company-wide option values are stored and read; each constant's value
 * equals its own name, so renaming a constant without keeping its string changes the key.
 */
namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Key names of the company-wide options. The value of each is its name.
    /// </summary>
    public class OptionNames
    {
        /// <summary>
        /// The key text is what gets matched, so a new option needs a string unique among these;
        /// two constants with the same value would read and write the same option.
        /// </summary>
        public const string AutoBidProductionMultipliers = "AutoBidProductionMultipliers";
        public const string DefaultStandardShop = "DefaultStandardShop";
        public const string VulcanLicense = "VulcanLicense";
        public const string MSheetMetalLicense = "MSheetMetalLicense";
        public const string MSheetMetalLicenseUsers = "MSheetMetalLicenseUsers";
        public const string DefaultMechanicalShop = "DefaultMechanicalShop";
        public const string ChangeTracking = "ChangeTracking";
        public const string TestSetting1 = "TestSetting1";
        public const string TestSetting2 = "TestSetting2";
        public const string TestSetting3 = "TestSetting3";
        public const string TestSetting4 = "TestSetting4";
        public const string TestSetting5 = "TestSetting5";
        public const string TestSetting6 = "TestSetting6";
        public const string TestSetting7 = "TestSetting7";
        public const string TestSetting8 = "TestSetting8";
        public const string TestSetting9 = "TestSetting9";
    }
}
