/*
 * Shared helpers for features: copying values between any two IStudioUxFeature objects, and
 * turning a text key into display text. Lookup tries the given type's entries first and then
 * RibbonPageNames. A missing or empty entry is logged as a warning and replaced by a sentence
 * built from the key. A found entry has its named format parameters resolved, with the product
 * when one is known.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core.Properties;

namespace Brimeto.QuickLink.Core.Ux
{
    /// <summary>
    /// This is a private members effort to provide helpers that the UIBinder from DorsaVo can use.  The goal
    /// is to make handling missing entries and internationalization take less effort.
    /// </summary>
    public static class StudioUxFeatureHelper
    {
        public static void Assign(IStudioUxFeature source, IStudioUxFeature destination)
        {
            // Values are assigned one by one onto the destination, and Data is handed over as the
            // same object reference.
            destination.ShowWait = source.ShowWait;
            destination.Assembly = source.Assembly;
            destination.RibbonStyle = source.RibbonStyle;
            destination.FeatureType = source.FeatureType;
            destination.HelpContextID = source.HelpContextID;
            destination.ImageName = source.ImageName;
            destination.ImageOverlayName = source.ImageOverlayName;
            destination.InternalName = source.InternalName;
            destination.RibbonPage = source.RibbonPage;
            destination.RibbonPageGroup = source.RibbonPageGroup;
            destination.SuperToolTipCaption = source.SuperToolTipCaption;
            destination.SuperToolTipContents = source.SuperToolTipContents;
            destination.Text = source.Text;
            destination.IsStartPage = source.IsStartPage;
            destination.OverlayPosition = source.OverlayPosition;
            destination.LaunchMethod = source.LaunchMethod;
            destination.Data = source.Data;
            destination.Order = source.Order;
            destination.TechSupportFeature = source.TechSupportFeature;
        }

        public static string GetLocalizedString(string localizeThis, Type type)
        {
            // Product.Unknown means "no product" and selects the product-less parameter resolution
            // below.
            return GetLocalizedString(localizeThis, Product.Unknown, type);
        }

        public static string GetLocalizedString(string localizeThis, Product product, Type type)
        {
            var result = string.Empty;
            // Resolved from the factory on every call, so the factory must be initialized before
            // any text is resolved.
            var localization = Factory.GetInterfacedInstance<ILocalization>();

            if (localization.Contains<string>(localizeThis, type))
            {
                result = localization.Get<string>(localizeThis, type);
            }
            else if (localization.Contains<string>(localizeThis, typeof(RibbonPageNames)))
            {
                result = localization.Get<string>(localizeThis, typeof(RibbonPageNames));
            }

            // Also reached when an entry exists but is empty. For example, key "OpenRecentFiles"
            // with no entry logs a warning and returns whatever SentenceFromCamelCapped makes of
            // "OpenRecentFiles".
            if (string.IsNullOrEmpty(result))
            {
                var logger = Factory.GetInterfacedInstance<ILogger>();
                logger.Log(string.Format(ApplicationResources.UXNoLocalizedEntry, localizeThis), LoggerLevel.Warning);

                // This fallback text is returned as is, without format-parameter resolution.
                result = StringHelper.SentenceFromCamelCapped(localizeThis);
            }
            else
            {
                // resolve the result if a product is provided
                if (product != Product.Unknown)
                {
                    // Named parameters are resolved against the given product. Product.Unknown
                    // instead takes the overload without a product.
                    result = localization.ResolveNamedFormatParameters(result, product);
                }
                else
                {
                    result = localization.ResolveNamedFormatParameters(result);
                }
            }

            return result;
        }
    }
}
