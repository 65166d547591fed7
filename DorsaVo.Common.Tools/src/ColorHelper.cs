/*
 * Builds colors and moves them toward black or white. It parses and writes comma-separated ARGB
 * text and picks black or white text for a background. Every darken and lighten helper passes a
 * signed factor to ChangeColorBrightness. ConvertToCsvString writes the four-value, alpha-first
 * form that ConvertFromCsvString reads back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DorsaVo.Common.Tools
{
    public static class ColorHelper
    {
        public static Color BrimetoCorporateBlue
        {
            get { return Color.FromArgb( 0, 85, 150 ); }
        }

        public static Color BrimetoLightBlue
        {
            // Moves each channel of (0, 85, 150) 70% of the way to 255, giving (178, 204, 223).
            get { return LightenUp(BrimetoCorporateBlue, .7f ); }
        }

        public static Color BrimetoCorporateYellow
        {
            get { return Color.FromArgb(255, 196, 37); }
        }

        public static Color DarkenUp(Color baseColor)
        {
            // A factor of -0.5 halves each channel, so (0, 85, 150) becomes (0, 42, 75) after
            // truncation.
            return ChangeColorBrightness(baseColor, -0.5f);
        }

        /// <summary>
        /// Tests a string value to see if it represents an RGB color.
        /// RGB color strings will be of 3 or 4 comma seperated numeric - values whose
        /// ranges are 0-255.
        /// </summary>
        public static
            bool
            IsValidRgbColorString(string csvStringValue)
        {
            // Rejects anything but 3 or 4 items, and any item that is blank, not all digits after
            // trimming, or outside 0-255.
            List<String> rgbItems = StringHelper.Split(csvStringValue, ",");
            if (rgbItems.Count < 3 || rgbItems.Count > 4)
            {
                return false;
            }
            foreach (string item in rgbItems)
            {
                string curValue = item.Trim();
                if (string.IsNullOrWhiteSpace(curValue) || !StringHelper.IsAllDigits(curValue))
                {
                    return false;
                }
                int intVal = Convert.ToInt32(curValue);
                if (intVal < 0 || intVal > 255)
                {
                    return false;
                }
            }
            return true;
        }

        public static
            Color
            ConvertFromCsvString(string stringValue)
        {
            // Invalid text yields Color.Empty rather than an exception, so callers must test for
            // it.
            if (!IsValidRgbColorString(stringValue))
            {
                return Color.Empty;
            }

            List<String> rgbItems = StringHelper.Split(stringValue, ",");
            int alpha = 255;
            // The index walks back from the last item: with three items blue, green and red are
            // items 2, 1 and 0. With four items, item 0 is alpha and blue is item 3, so
            // "128,255,0,0" is half-transparent red.
            int index = 2;
            if (rgbItems.Count == 4)
            {
                alpha = Convert.ToInt32(rgbItems[0].Trim());
                index = 3;
            }
            int blue = Convert.ToInt32(rgbItems[index--].Trim());
            int green = Convert.ToInt32(rgbItems[index--].Trim());
            int red = Convert.ToInt32(rgbItems[index--].Trim());

            Color retColor = Color.FromArgb(alpha, red, green, blue);
            return retColor;
        }

        public static Color DarkenUp(Color baseColor, float percentToDarken)
        {
            return ChangeColorBrightness(baseColor, -percentToDarken);
        }

        public static Color DarkenUpABit(Color baseColor)
        {
            return ChangeColorBrightness(baseColor, -0.1F);
        }

        public static Color DarkenUpALot(Color baseColor)
        {
            // A factor of -1 zeroes every channel, so the result is always black with the original
            // alpha.
            return ChangeColorBrightness(baseColor, -1.0f);
        }

        /// <summary>
        ///     Calculates a readable text color (white or black) based on a background color,
        ///     taking into consideration the luminosity of that color.
        /// </summary>
        public static Color GetReadableTextColor(Color backColor)
        {
            Color retColor;

            HSLColor passColor = new HSLColor(backColor);

            // Only a luminosity strictly above 200 gives black text; 200 and below give white.
            if (passColor.Luminosity > 200)
            {
                retColor = Color.Black;
            }
            else
            {
                retColor = Color.White;
            }

            return retColor;
        }

        public static Color LightentUpABit(Color baseColor)
        {
            // Moves each channel only 1% of the way toward 255.
            return ChangeColorBrightness(baseColor, 0.01F);
        }

        public static Color LightenUp(Color baseColor)
        {
            return ChangeColorBrightness(baseColor, 0.5F);
        }

        public static Color LightenUp(Color baseColor, float percentToLigten)
        {
            return ChangeColorBrightness(baseColor, percentToLigten);
        }

        public static Color LightenUpALot(Color baseColor)
        {
            // A factor of 1 sets every channel to 255, giving white with the original alpha.
            return ChangeColorBrightness(baseColor, 1f);
        }

        private static Color ChangeColorBrightness(Color color, float correctionFactor)
        {
            float red = (float)color.R;
            float green = (float)color.G;
            float blue = (float)color.B;

            // A negative factor scales channels toward 0. A positive one closes that fraction of
            // the gap to 255. The factor must lie in -1..1, otherwise a channel leaves 0-255 and
            // Color.FromArgb throws.
            if (correctionFactor < 0f)
            {
                correctionFactor = 1f + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                red = (255f - red) * correctionFactor + red;
                green = (255f - green) * correctionFactor + green;
                blue = (255f - blue) * correctionFactor + blue;
            }

            // Channels are truncated, not rounded, and alpha is kept unchanged.
            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        public static string ConvertToCsvString(Color color)
        {
            // Always writes four values with alpha first, the form ConvertFromCsvString accepts.
            int alpha = color.A;
            int red = color.R;
            int green = color.G;
            int blue = color.B;
            string retValue = String.Format("{0},{1},{2},{3}",
                                            alpha, red, green, blue);
            return retValue;
        }
    }
}
