// Stands in for the missing StringUxHelper, written from its callers (DorsaVo.Common.Ux: layout, printing, splash and branding code).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorsaVo.Common.Tools.Ux
{
    /// <summary>
    /// Measures text in a given font, in pixels, for sizing controls and placing drawn text.
    /// </summary>
    public static class StringUxHelper
    {
        #region Fields

        /// <summary>
        /// Sample text whose average width stands for one character of a proportional font.
        /// </summary>
        private const string AverageCharacterSample = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        #endregion

        #region Methods

        /// <summary>
        /// Height of one line of text in the font, in pixels.
        /// </summary>
        public static int GetApproximateCharacterHeightForFont( Font font )
        {
            return TextRenderer.MeasureText( "X", font, Size.Empty, TextFormatFlags.NoPadding ).Height;
        }

        /// <summary>
        /// Average width of one character in the font, in pixels, rounded up.
        /// </summary>
        public static int GetApproximateCharacterWidthForFont( Font font )
        {
            int sampleWidth = TextRenderer.MeasureText( AverageCharacterSample, font, Size.Empty, TextFormatFlags.NoPadding ).Width;

            return (int)System.Math.Ceiling( (double)sampleWidth / AverageCharacterSample.Length );
        }

        /// <summary>
        /// Height of the text drawn in the font, in pixels; an empty text has the height of one line.
        /// </summary>
        public static int GetTextHeight( string text, Font font )
        {
            return TextRenderer.MeasureText( string.IsNullOrEmpty( text ) ? "X" : text, font ).Height;
        }

        /// <summary>
        /// Returns a new font of the same family and style as the given one, sized so that one
        /// line of it is no taller than the given height in pixels (1 point at the least).
        /// </summary>
        public static Font GetFontToFitHeight( Font font, int height )
        {
            float size = font.Size * height / System.Math.Max( 1, font.Height );
            Font result = new Font( font.FontFamily, System.Math.Max( 1f, size ), font.Style, font.Unit );

            while ( result.Height > height && result.Size > 1f )
            {
                float smaller = System.Math.Max( 1f, result.Size - 0.5f );
                result.Dispose();
                result = new Font( font.FontFamily, smaller, font.Style, font.Unit );
            }

            return result;
        }

        #endregion
    }
}
