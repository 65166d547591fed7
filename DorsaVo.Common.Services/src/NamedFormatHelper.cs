/*
 * Replaces brace-delimited tokens in a text with product names, company details, a state value,
 * newlines and support contacts. The one-argument overload picks the bound product, or falls back
 * to Product.AllIncludingTest, and then the two-argument overload does the work. That overload
 * reads settings and state through the creation factory and treats any unbound service as an empty
 * value.
 */
using System;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public static class NamedFormatHelper
    {
        #region Public Constants

        /// <summary>
        /// Each constant is the exact token, braces included, that gets matched. Matching is
        /// case-sensitive, so {newline} stays in the text.
        /// </summary>
        public const string NamedFormatParameterCompanyDisplayName       = "{CompanyDisplayName}";

        public const string NamedFormatParameterCompanyName              = "{CompanyName}";

        public const string NamedFormatParameterFullProductName          = "{FullProductName}";

        public const string NamedFormatParameterNewLine                  = "{NewLine}";

        public const string NamedFormatParameterProductAbbrev            = "{ProductAbbrev}";

        public const string NamedFormatParameterProductName              = "{ProductName}";

        public const string NamedFormatParameterProductVersion           = "{ProductVersion}";

        public const string NamedFormatParameterSoftwareCompanyAbbrev    = "{SoftwareCompanyAbbrev}";

        public const string NamedFormatParameterSoftwareCompanyName      = "{SoftwareCompanyName}";

        public const string NamedFormatParameterTechSupportPhone         = "{TechSupportPhone}";

        public const string NamedFormatParameterTechSupportEmail         = "{TechSupportEmail}";

        #endregion

        public static string ResolveNamedFormatParameters(string originalString)
        {
            IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();

            // Without bound product information the text is still resolved, using the widest
            // product value.
            if (productInformation == null)
                return ResolveNamedFormatParameters(originalString, Product.AllIncludingTest);

            return ResolveNamedFormatParameters(originalString, productInformation.Product);
        }

        public static string ResolveNamedFormatParameters(string originalString, Product product)
        {
            // This must be here, just in case the ProductInformation interface has not been
            // bound.  We want to be able to still display assert messages, so there is no
            // assumption that this will be bound.
            
            string result = originalString.Replace(NamedFormatParameterSoftwareCompanyName, DorsaVoProductHelper.DevelopmentCompanyName(product))
                                           .Replace(NamedFormatParameterSoftwareCompanyAbbrev, DorsaVoProductHelper.DevelopmentCompanyNameAbbreviation(product))
                                           .Replace(NamedFormatParameterFullProductName, DorsaVoProductHelper.FullName(product))   
                                           .Replace(NamedFormatParameterProductName, DorsaVoProductHelper.DisplayName(product))
                                           .Replace(NamedFormatParameterProductAbbrev, DorsaVoProductHelper.DisplayShortName(product))
                                           .Replace(NamedFormatParameterCompanyDisplayName, GetCompanyDisplayName())
                                           .Replace(NamedFormatParameterCompanyName, GetStateValue("CurrentProductName"))
                                           .Replace(NamedFormatParameterNewLine, Environment.NewLine);

            IProductInformation productInfo = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();

            // The version, phone and email tokens are replaced only when product information is
            // bound. Otherwise they remain literally, so Call {TechSupportPhone} comes back
            // unchanged.
            if (productInfo != null)
            {
                result = result.Replace(NamedFormatParameterProductVersion, productInfo.ProductVersionDisplay)
                               .Replace(NamedFormatParameterTechSupportPhone, productInfo.DevelopmentCompanyTollFreePhoneNumber)
                               .Replace(NamedFormatParameterTechSupportEmail, productInfo.TechSupportEmail);
            }

            return result;
        }

        static private string GetCompanyDisplayName()
        {
            // Binding is checked before an instance is requested, and an unbound or null setting
            // manager gives an empty name.
            if (CreationFactory.Factory.IsInterfaceBound<ISettingManager>())
            {
                ISettingManager settings = CreationFactory.Factory.GetInterfacedInstance<ISettingManager>();

                if (settings != null)
                    return settings.Get<string>("CompanyName");
            }

            return string.Empty;
        }

        static private string GetStateValue(string stateName)
        {
            IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();

            // An unbound state service and a missing key both give an empty string rather than an
            // error.
            if (state != null)
            {
                if (state.Contains(stateName))
                    return state.GetState<string>(stateName);
            }

            return string.Empty;
        }
    }
}
