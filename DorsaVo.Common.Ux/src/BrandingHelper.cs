using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Ux.Properties;

using System.Drawing;
namespace DorsaVo.Common.Ux
{
    public static partial class BrandingHelper
    {
        // The font of the splash and about texts; FontHelper falls back to the generic sans
        // serif family where it is not installed.
        private const string DefaultFontName = "Segoe UI";
        // {0} is the product's display version.
        private const string VersionFormat = "Version {0}";

        public static int CopyrightXLocation
        {
            get { return 330; }
        }

        public static Image GetSplashAboutScreenImage(IProductInformation productInfo, out bool drawProductName)
        {
            var splashImage = GetSpashImage(productInfo.Product, out drawProductName);

            var fontFamily = FontHelper.GetFontFamily(DefaultFontName, FontFamily.GenericSansSerif);

            var copyrightFont = new Font(fontFamily, 13f);

            var versionFont = new Font(fontFamily, 17f);

            var productFont = new Font(fontFamily, 24f);

            var versionBrush = new SolidBrush(ColorHelper.BrimetoLightBlue);

            var yLocation = 175;
            var xLocation = 26;

            var copyrightYLocation = splashImage.Height - 20 - StringUxHelper.GetTextHeight(productInfo.CopyrightDisplay, copyrightFont);

            var graphics = Graphics.FromImage(splashImage);

            if (drawProductName)
            {
                using (var productBrush = new SolidBrush(ColorHelper.BrimetoCorporateYellow))
                    graphics.DrawString(productInfo.FullName, productFont, productBrush, new Point(xLocation, yLocation));
            }

            // The version line stays at y 260 whether or not the product name was drawn above it.
            yLocation = 260;

            graphics.DrawString(string.Format(VersionFormat, productInfo.ProductVersionDisplay), versionFont, versionBrush, new Point(xLocation, yLocation));

            graphics.DrawString(productInfo.CopyrightDisplay, copyrightFont, Brushes.Black, new Point(CopyrightXLocation, copyrightYLocation));

            versionBrush.Dispose();
            copyrightFont.Dispose();
            versionFont.Dispose();
            productFont.Dispose();

            return splashImage;
        }

        private static Image GetSpashImage(Product product, out bool drawProductName)
        {
            // The out flag must be assigned on every path; only the default branch sets it to
            // true.
            drawProductName = false;

            switch (product)
            {
                case Product.AllTrak:
                    return Resources.AllTrak;

                case Product.AutoBid_Mechanical:
                    return Resources.AutoBid_Mechanical;

                case Product.AutoBid_SheetMetal:
                    return Resources.AutoBid_SheetMetal;

                case Product.PipeDesigner3D:
                    return Resources.PipeDesigner3D;

                case Product.DuctDesigner3D:
                    return Resources.DuctDesigner3D;

                case Product.QuickLink:
                    return Resources.QuickLink;

                // Any product without its own image gets the blank background, so the caller draws
                // the name itself.
                default:
                    drawProductName = true;
                    return Resources.BlandBackground;
            }
        }
    }
}
