/*
 * String keys for named settings. Each constant's value equals its own name except
 * LoginBootstrapCanSavePassword, whose value is "CanSavePassword".
 */
namespace DorsaVo.Common.Interface
{
    public class CommonSettingNames
    {
        public const string CompanyAllowUserToSavePassword = "CompanyAllowUserToSavePassword";
        public const string CompanyName = "CompanyName";
        public const string CompanyOpeningSeparator = "CompanyOpeningSeparator";
        public const string CompanyDimensionSeparator = "CompanyDimensionSeparator";
        public const string CompanyRoundRulerUnitsToNearest = "CompanyRoundRulerUnitsToNearest";
        /// <summary>
        /// The key text differs from the constant name, so matching it by the constant's name would
        /// fail.
        /// </summary>
        public const string LoginBootstrapCanSavePassword = "CanSavePassword";
        public const string LoginBootstrapValuesCategory = "LoginBootstrapValues";
        public const string PersonalApplicationFont = "PersonalApplicationFont";
    }
}
