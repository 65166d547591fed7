/*
 * Extension and static helpers that describe each Product. They cover names at several lengths,
 * image names, licensing seat and access rules, and the folders and files where configuration,
 * layouts and logs are stored. The name helpers build on one another: FullName combines
 * DisplayName with DevelopmentCompanyNameShort, Abbreviation strips marks from DisplayShortName,
 * and GetProductFromString compares text against all of these forms. The path helpers join a
 * special folder, the company abbreviation, and then either a Common folder or the product
 * abbreviation. As a result, changing a short name moves that product's stored files. ProductItem
 * wraps a product so it shows as its DisplayName.
 */
using DorsaVo.Common.Interface.Security;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DorsaVo.Common.Interface
{
    public static class DorsaVoProductHelper
    {
        #region Static Methods and Properties
        /// <summary>
        /// Drops the registered and trademark signs so names can serve as folder names and in
        /// comparisons.
        /// </summary>
        private static string RemoveMarks(string originalString)
        {
            return originalString.Replace("®", string.Empty).Replace("™", string.Empty);
        }

        /// <summary>
        /// Turns the two signs into HTML numeric character references. Example: "X®" becomes
        /// "X&amp;#174;".
        /// </summary>
        private static string ReplaceMarks(string stringWithMarks)
        {
            string realString = stringWithMarks.Replace("®", "&#174;");
            return realString.Replace("™", "&#8482;");
        }
        public static string ServicesDatabaseName
        {
            // Product.Common is not merged, so this resolves to
            // CommonApplicationData\Brimeto\Common\Services.sqlite.
            get { return PathHelper.CombinePaths(false, ConfigProductPath(ConfigurationStoreType.SharedCommon, Product.Common), "Services.sqlite"); }
        }

        /// <summary>
        /// Used as the product folder name. Example: PipeDesigner3D gives "PD3D".
        /// </summary>
        public static string Abbreviation(this Product product)
        {
            return RemoveMarks(DisplayShortName(product));
        }

        /// <summary>
        /// The numeric value of the product, as written next to the product in XML.
        /// </summary>
        public static int GetValue(this Product product)
        {
            return (int)product;
        }

        /// <summary>
        /// True only for AutoBidMechanical, AutoBidSheetMetal, PipeDesigner3D and DesignLink.
        /// AutoBidCombo is not in the list.
        /// </summary>
        public static bool BorrowedSeatsAllowed(this Product product)
        {
            if ((product == Product.AutoBidMechanical) || (product == Product.AutoBidSheetMetal) || (product == Product.PipeDesigner3D) || (product == Product.DesignLink))
            {
                return true;
            }

            return false;
        }

        public static string BrandingDisplay(Product product)
        {
            return string.Empty;
        }

        /// <summary>
        /// The store type picks the shared or per-user special folder. The two common stores then
        /// get the company's Common subtree, and the two product stores get the product's own
        /// folder. Any other type yields an empty string. Example: UserProduct for PipeDesigner3D
        /// gives ApplicationData\Brimeto\PD3D with a trailing delimiter.
        /// </summary>
        public static string ConfigProductPath(ConfigurationStoreType type, Product product)
        {
            string configPath = string.Empty;

            switch (type)
            {
                case ConfigurationStoreType.SharedCommon:
                    {
                        // A merged product gets its own subfolder inside Common. Example:
                        // DesignLink's shared common store is ...\Brimeto\Common\DesignLink, so it
                        // does not share the folder other products use.
                        if (IsMergedAssembly(product))
                        {
                            configPath = PathHelper.CombinePaths(false, CommonPath(Environment.SpecialFolder.CommonApplicationData, product, true),
                                    Abbreviation(product));
                        }
                        else
                        {
                            configPath = CommonPath(Environment.SpecialFolder.CommonApplicationData, product, true);
                        }
                        break;
                    }

                case ConfigurationStoreType.SharedProduct:
                    {
                        configPath = ProductPath(Environment.SpecialFolder.CommonApplicationData, product, true);
                        break;
                    }

                case ConfigurationStoreType.UserCommon:
                    {
                        if (IsMergedAssembly(product))
                        {
                            configPath = PathHelper.CombinePaths(false, CommonPath(Environment.SpecialFolder.ApplicationData, product, true),
                                    Abbreviation(product));
                        }

                        else
                        {
                            configPath = CommonPath(Environment.SpecialFolder.ApplicationData, product, true);
                        }
                        break;
                    }

                case ConfigurationStoreType.UserProduct:
                    {
                        configPath = ProductPath(Environment.SpecialFolder.ApplicationData, product, true);
                        break;
                    }
            }

            return configPath;
        }

        public static string ConfigurationStoreFileName(ConfigurationStoreType type, Product product)
        {
            string configFile = string.Empty;
            // The file name comes from the store type, not the product. Example: UserProduct gives
            // "Config_UserProduct.xml". Only the folder separates one product's file from
            // another's.
            string productAbbr = string.Format("Config_{0}.xml", ConfigurationStoreTypeHelper.Name(type));

            // Each of the four cases joins the store folder and the file name. Any other type
            // returns an empty string.
            switch (type)
            {
                case ConfigurationStoreType.SharedCommon:
                    {
                        configFile = System.IO.Path.Combine(ConfigProductPath(type, product), productAbbr);
                        break;
                    }

                case ConfigurationStoreType.SharedProduct:
                    {
                        configFile = System.IO.Path.Combine(ConfigProductPath(type, product), productAbbr);
                        break;
                    }

                case ConfigurationStoreType.UserCommon:
                    {
                        configFile = System.IO.Path.Combine(ConfigProductPath(type, product), productAbbr);
                        break;
                    }

                case ConfigurationStoreType.UserProduct:
                    {
                        configFile = System.IO.Path.Combine(ConfigProductPath(type, product), productAbbr);
                        break;
                    }
            }

            return configFile;
        }

        /// <summary>
        /// Both branches give the same text, so every product returns "Brimeto".
        /// </summary>
        public static string DevelopmentCompanyName(Product product)
        {
            if (ProductIsBrandedBrimeto(product))
            {
                return "Brimeto";
            }
            return "Brimeto";
        }

        /// <summary>
        /// This value is the company folder in every path helper, so changing it moves all stored
        /// files.
        /// </summary>
        public static string DevelopmentCompanyNameAbbreviation(Product product)
        {
            return RemoveMarks(DevelopmentCompanyNameShort(product));
        }

        public static string DevelopmentCompanyNameShort(Product product)
        {
            if (DorsaVoProductHelper.ProductIsBrandedBrimeto(product))
            {
                return "Brimeto";
            }

            return "Brimeto";
        }

        public static string DisplayName(this Product product)
        {
            switch (product)
            {
                case Product.None:
                    {
                        return "Not sure";
                    }

                case Product.MEPCatalog:
                    {
                        // MEPCatalog leaves the switch and reaches the "Unknown" return below.
                        // Every other case returns directly.
                        break;
                    }

                case Product.Common:
                    {
                        return "Common";
                    }

                case Product.AllTrak:
                    {
                        return "AllTrak";
                    }

                case Product.AutoBidMechanical:
                    {
                        return "AutoBid Mechanical";
                    }

                case Product.AutoBidSheetMetal:
                    {
                        return "AutoBid SheetMetal";
                    }

                case Product.DuctDesigner3D:
                    {
                        return "Duct Designer 3D";
                    }

                case Product.PipeDesigner3D:
                    {
                        return "Pipe Designer 3D";
                    }

                case Product.Vulcan:
                    {
                        return "Vulcan";
                    }

                case Product.AutoBidCombo:
                    {
                        return "AutoBid Mechanical & SheetMetal";
                    }

                case Product.DesignLink:
                    {
                        // Becomes "Brimeto DesignLink", so FullName does not add the company a
                        // second time.
                        return string.Format("{0} {1}", DevelopmentCompanyNameShort(Product.DesignLink), "DesignLink");
                    }

                case Product.QuickLink:
                    {
                        return "QuickLink";
                    }

                default:
                    {
                        return product.ToString();
                    }
            }

            return "Unknown";
        }

        /// <summary>
        /// Same name with marks encoded as character references instead of raw signs.
        /// </summary>
        public static string DisplayNameAnyFont(Product product)
        {
            return ReplaceMarks(DisplayName(product));
        }

        /// <summary>
        /// Short forms used for folder names and name matching. Unlisted products use DisplayName
        /// instead, and MEPCatalog again gives "Unknown".
        /// </summary>
        public static string DisplayShortName(Product product)
        {
            switch (product)
            {
                case Product.None:
                    {
                        return "Not sure";
                    }

                case Product.MEPCatalog:
                    {
                        break;
                    }

                case Product.Common:
                    {
                        return "Common";
                    }

                case Product.AllTrak:
                    {
                        return "AllTrak";
                    }

                case Product.AutoBidMechanical:
                    {
                        return "ABMech";
                    }

                case Product.AutoBidSheetMetal:
                    {
                        return "ABSheetMetal";
                    }

                case Product.DuctDesigner3D:
                    {
                        return "DD3D";
                    }

                case Product.PipeDesigner3D:
                    {
                        return "PD3D";
                    }

                case Product.Vulcan:
                    {
                        return "Vulcan";
                    }

                case Product.QuickLink:
                    {
                        return "QuickLink";
                    }

                case Product.DesignLink:
                    {
                        return "DesignLink";
                    }

                case Product.AutoBidCombo:
                    {
                        return "ABCombo";
                    }

                default:
                    {
                        // A product with no short form gets its long display name, which then also
                        // becomes its folder name.
                        return DisplayName(product);
                    }
            }

            return "Unknown";
        }

        public static string DisplayShortNameAnyFont(Product product)
        {
            return ReplaceMarks(DisplayShortName(product));
        }

        /// <summary>
        /// True for AutoBidMechanical and AutoBidCombo only. AutoBidSheetMetal on its own gives
        /// false.
        /// </summary>
        public static bool ForceUniqueLoginName(this Product product)
        {
            if ((product == Product.AutoBidMechanical) || (product == Product.AutoBidCombo))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Adds the company prefix unless DisplayName already starts with it; for example
        /// DesignLink stays "Brimeto DesignLink" while PipeDesigner3D becomes "Brimeto Pipe
        /// Designer 3D".
        /// </summary>
        public static string FullName(Product product)
        {
            // With the company fixed as "Brimeto", the prefix test only matches names that already
            // begin with it. Example: None gives "Brimeto Not sure" and MEPCatalog gives "Brimeto
            // Unknown".
            if (DisplayName(product).StartsWith(DevelopmentCompanyNameShort(product)))
            {
                return DisplayName(product);
            }

            return string.Format("{0} {1}", DevelopmentCompanyNameShort(product), DisplayName(product));
        }
        /// <summary>
        /// Uses no overlay name and the default overlay position.
        /// </summary>
        public static Image GetButtonImageGlyph(Product product, IButtonImages buttonImages, ButtonImageSize size)
        {
            return GetButtonImageGlyph(product, buttonImages, string.Empty, size);
        }

        public static Image GetButtonImageGlyph(Product product, IButtonImages buttonImages, string overlayName, ButtonImageSize size)
        {
            return GetButtonImageGlyph(product, buttonImages, overlayName, OverlayPosition.Default, size);
        }

        /// <summary>
        /// The product only chooses the image name. Loading, sizing and overlaying are left to the
        /// IButtonImages passed in.
        /// </summary>
        public static Image GetButtonImageGlyph(Product product, IButtonImages buttonImages, string overlayName, OverlayPosition position, ButtonImageSize size)
        {
            string productImageName = GetProductImageName(product);

            return buttonImages.GetImage(productImageName, overlayName, position, size);
        }

        /// <summary>
        /// Only AutoBidCombo expands, into its two AutoBid parts. Any other product gives an empty
        /// list, which is how IsCombo tells combos apart.
        /// </summary>
        public static List<Product> GetComboProducts(Product product)
        {
            List<Product> productList = new List<Product>();

            if (product == Product.AutoBidCombo)
            {
                productList.Add(Product.AutoBidMechanical);
                productList.Add(Product.AutoBidSheetMetal);
            }
            return productList;
        }

        /// <summary>
        /// Case-insensitive match against the enum name and every display form. It returns the
        /// first product in enum order that matches, or None if nothing matches, including for
        /// null. Example: "pd3d" matches PipeDesigner3D through DisplayShortName, and "Brimeto Pipe
        /// Designer 3D" matches it through FullName.
        /// </summary>
        public static Product GetProductFromString(this string productName)
        {
            foreach (Product p in Enum.GetValues(typeof(Product)))
            {
                if ((string.Compare(p.ToString(), productName, true) == 0)
                    || (string.Compare(DisplayShortName(p), productName, true) == 0)
                    || (string.Compare(DisplayName(p), productName, true) == 0)
                    || (string.Compare(DisplayNameAnyFont(p), productName, true) == 0)
                    || (string.Compare(DisplayShortNameAnyFont(p), productName, true) == 0)
                    || (string.Compare(FullName(p), productName, true) == 0))
                {
                    return p;
                }

            }
            return Product.None;
        }

        /// <summary>
        /// Products without their own image, such as Vulcan and Common, share the default icon
        /// name.
        /// </summary>
        public static string GetProductImageName(Product product)
        {
            switch (product)
            {
                case Product.AllTrak:
                    return "AllTrakImage.png";

                case Product.AutoBidMechanical:
                    return "AutoBidMechanicalImage.png";

                case Product.AutoBidSheetMetal:
                    return "AutoBidSheetMetalImage.png";

                case Product.DuctDesigner3D:
                    return "DuctDesigner3dImage.png";

                case Product.PipeDesigner3D:
                    return "PipeDesigner3dImage.png";

                case Product.QuickLink:
                    return "QuickLinkImage.png";

                case Product.DesignLink:
                    return "DesignLinkImage.png";

                case Product.AutoBidCombo:
                    return "AutoBidComboImage.png";

                default:
                    return "DorsaVoBLueIcon.png";
            }
        }

        public static List<ProductItem> GetProductList()
        {
            List<Product> productList = new List<Product>();

            // Nothing is filtered out here beyond repeats, so None is part of the list.
            foreach (Product p in Enum.GetValues(typeof(Product)))
            {
                // Other names of one product give the same value more than once.
                if (!productList.Contains(p))
                {
                    productList.Add(p);
                }
            }

            return GetProductList(productList);
        }

        /// <summary>
        /// Wraps each product in the caller's order, keeping any duplicates.
        /// </summary>
        public static List<ProductItem> GetProductList(IList<Product> productList)
        {
            List<ProductItem> items = new List<ProductItem>();

            foreach (Product p in productList)
            {
                items.Add(new ProductItem(p));
            }

            return items;
        }

        #region - Seats -
        public static bool HasLicensingSeatType(Product product, LicensingSeatType seatType)
        {
            switch (product)
            {
                // Unlisted products, such as QuickLink and Common, support no seat type at all.
                default:
                    {
                        return false;
                    }

                case Product.AllTrak:
                    {
                        if ((seatType == LicensingSeatType.FullFeatured) || (seatType == LicensingSeatType.MobileDevice))
                        {
                            return true;
                        }

                        return false;
                    }

                // Example: AutoBidCombo with NotFullFeatured gives true, while DesignLink with
                // NotFullFeatured gives false.
                case Product.AutoBidMechanical:
                case Product.AutoBidSheetMetal:
                case Product.AutoBidCombo:
                    {
                        if ((seatType == LicensingSeatType.FullFeatured) || (seatType == LicensingSeatType.NotFullFeatured))
                        {
                            return true;
                        }

                        return false;
                    }

                case Product.PipeDesigner3D:
                case Product.DuctDesigner3D:
                case Product.DesignLink:
                    {
                        return seatType == LicensingSeatType.FullFeatured;
                    }

                case Product.Vulcan:
                    {
                        if ((seatType == LicensingSeatType.FullFeatured) || (seatType == LicensingSeatType.Controller))
                        {
                            return true;
                        }
                        return false;
                    }
            }
        }

        #endregion
        public static bool IsCombo(Product product)
        {
            return GetComboProducts(product).Count > 0;
        }

        /// <summary>
        /// All of the DLL's in the bin folder for the product are combined into a single EXE.
        /// </summary>
        public static bool IsMergedAssembly(Product product)
        {
            // Only DesignLink. This is what adds the product subfolder inside the common stores in
            // ConfigProductPath.
            return product == Product.DesignLink;
        }

        public static int LegacyProductCode(Product product)
        {
            return ProductCode(product);
        }
        /// <summary>
        /// The product is ignored, and every access type other than Management reads "Enterprise".
        /// </summary>
        public static string LicensingAccessTypeDisplayName(Product product, AccessType accessType)
        {
            switch (accessType)
            {
                case AccessType.Management:
                    return "Managed";

                case AccessType.Enterprise:
                default:
                    return "Enterprise";
            }
        }
        /// <summary>
        /// Each access type needs a matching seat type: Management needs NotFullFeatured and
        /// Enterprise needs FullFeatured. Example: Vulcan is valid for Enterprise but not for
        /// Management.
        /// </summary>
        public static bool LicensingAccessTypeValidFor(Product product, AccessType accessType)
        {
            switch (accessType)
            {
                case AccessType.Management:
                    return HasLicensingSeatType(product, LicensingSeatType.NotFullFeatured);

                case AccessType.Enterprise:
                    return HasLicensingSeatType(product, LicensingSeatType.FullFeatured);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same Enterprise and Managed words as the access types, but returns empty when
        /// the product lacks that seat. Controller and MobileDevice never get a name. Example:
        /// AllTrak with FullFeatured gives "Enterprise", and with NotFullFeatured gives an empty
        /// string.
        /// </summary>
        public static string LicensingSeatTypeDisplayName(Product product, LicensingSeatType seatType)
        {
            switch (seatType)
            {
                case LicensingSeatType.FullFeatured:
                    return HasLicensingSeatType(product, seatType) ? "Enterprise" : string.Empty;

                case LicensingSeatType.NotFullFeatured:
                    return HasLicensingSeatType(product, seatType) ? "Managed" : string.Empty;

                case LicensingSeatType.Controller:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the Logging File name
        /// </summary>
        public static string LoggingFileName(Product product, string moduleName)
        {
            // With no module, Logging.xml sits directly in the shared product folder. Otherwise it
            // goes one level down, in a folder named after the module:
            // ...\Brimeto\PD3D\<module>\Logging.xml.
            if (string.IsNullOrEmpty(moduleName))
            {
                return PathHelper.CombinePaths(ConfigProductPath(ConfigurationStoreType.SharedProduct, product), "Logging.xml");
            }

            return PathHelper.CombinePaths(ConfigProductPath(ConfigurationStoreType.SharedProduct, product), moduleName, "Logging.xml");
        }

        /// <summary>
        /// These overloads default to including the trailing delimiter.
        /// </summary>
        public static string Path(Product product, Environment.SpecialFolder folder)
        {
            return Path(product, folder, true);
        }

        public static string Path(Product product, string folder)
        {
            return Path(product, folder, true);
        }
        public static string Path(Product product, Environment.SpecialFolder folder, bool includeTrailingPathDelimiter)
        {
            return Path(product, Environment.GetFolderPath(folder), includeTrailingPathDelimiter);
        }

        /// <summary>
        /// Builds folder\company\abbreviation, e.g. "...\Brimeto\PD3D\" when the trailing
        /// delimiter is included. Appending the separator character adds the trailing
        /// delimiter.
        /// </summary>
        public static string Path(Product product, string folder, bool includeTrailingPathDelimiter)
        {
            string productPath = System.IO.Path.Combine(System.IO.Path.Combine(folder, DevelopmentCompanyNameAbbreviation(product)), Abbreviation(product));

            if (includeTrailingPathDelimiter)
            {
                productPath = productPath + System.IO.Path.DirectorySeparatorChar.ToString();
            }

            // Trim removes surrounding whitespace only, so an appended separator stays in place.
            return productPath.Trim();
        }

        /// <summary>
        /// The raw integer value of the enum. GetValue and LegacyProductCode return the same
        /// number.
        /// </summary>
        public static int ProductCode(Product product)
        {
            return (int)product;
        }

        /// <summary>
        /// True for every product, so the branded branches in the company-name helpers are always
        /// the ones taken.
        /// </summary>
        public static bool ProductIsBrandedBrimeto(Product product)
        {
            return true;
        }

        public static bool ProductIsNotLicensed(Product product)
        {
            // QuickLink, None, InHouse and the zero value all count as unlicensed.
            if ((product == Product.QuickLink) || (product == 0) || (product == Product.None) || (product == Product.InHouse))
            {
                return true;
            }

            return false;
        }

        public static bool ProductUsesQuickLinkBackup(Product product)
        {
            return product == Product.AutoBidMechanical;
        }
        /// <summary>
        /// Per-user product folder. Example: ApplicationData\Brimeto\PD3D\UxLayout.xml for
        /// PipeDesigner3D.
        /// </summary>
        public static string UxLayoutPath(Product product)
        {
            return PathHelper.CombinePaths(false, ConfigProductPath(ConfigurationStoreType.UserProduct, product), "UxLayout.xml");
        }
        #region - Private -
        /// <summary>
        /// Every product that reaches this shares the company's single Common folder.
        /// ConfigProductPath adds a further subfolder for merged products.
        /// </summary>
        private static string CommonPath(Environment.SpecialFolder folder, Product product, bool includeTrailingPathDelimiter)
        {
            return CommonPath(Environment.GetFolderPath(folder), product, includeTrailingPathDelimiter);
        }

        private static string CommonPath(string folder, Product product, bool includeTrailingPathDelimiter)
        {
            return PathHelper.CombinePaths(includeTrailingPathDelimiter, folder, DevelopmentCompanyNameAbbreviation(product), "Common");
        }

        private static string ProductPath(Environment.SpecialFolder folder, Product product, bool includeTrailingPathDelimiter)
        {
            return ProductPath(Environment.GetFolderPath(folder), product, includeTrailingPathDelimiter);
        }

        /// <summary>
        /// The product gets its own folder named by its abbreviation under the company folder.
        /// </summary>
        private static string ProductPath(string folder, Product product, bool includeTrailingPathDelimiter)
        {
            return PathHelper.CombinePaths(includeTrailingPathDelimiter, folder, DevelopmentCompanyNameAbbreviation(product), Abbreviation(product));
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Wraps a product so it displays by its DisplayName, as in the lists built by GetProductList.
    /// </summary>
    public class ProductItem
    {
        public ProductItem(Product product)
        {
            Product = product;
        }

        #region - Properties -
        public Product Product
        {
            get;
            set;
        }
        #endregion

        public override string ToString()
        {
            return DorsaVoProductHelper.DisplayName(Product);
        }
    }
}
