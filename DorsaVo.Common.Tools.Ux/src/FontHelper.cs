/*
 * Checks fonts by name. Installed families come from GDI+, while character coverage is read from
 * WPF glyph data for a family of the same name. Only the font's name passes between the two
 * libraries, so the style and size of a given Font play no part.
 */
using System.Drawing;
using System.Windows.Media;
using FontFamily = System.Drawing.FontFamily;

namespace DorsaVo.Common.Tools.Ux
{
    public static class FontHelper
    {
        #region Methods

        public static bool FontContainsCharacter( Font font, char character )
        {
            bool found = false;
            var ff = new System.Windows.Media.FontFamily( font.Name );

            // The character counts as present if any typeface of the family maps it, and the loop
            // stops at the first hit.
            var typefaces = ff.GetTypefaces();

            foreach ( var tf in typefaces )
            {
                GlyphTypeface gf;
                tf.TryGetGlyphTypeface( out gf );

                if ( gf != null )
                {
                    // Convert char to numerical index value.
                    int glyphIndex = System.Convert.ToUInt16( character );

                    if ( gf == null )
                        continue;
                    if ( !gf.CharacterToGlyphMap.TryGetValue( glyphIndex, out ushort glyphValue ) )
                        continue;

                    found = true;
                    break;
                }
            }

            return found;
        }

        public static bool FontContainsCharacter( FontFamily fontFamily, char character )
        {
            if ( fontFamily.IsStyleAvailable( FontStyle.Regular ) )
            {
                // The 10-point Regular Font only carries the family name into the overload above.
                // A family without a Regular style returns false without being checked.
                return FontContainsCharacter( new Font( fontFamily, 10.0f, FontStyle.Regular ), character );
            }

            return false;
        }

        public static bool FontIsInstalled( string fontName )
        {
            foreach ( FontFamily ff in FontFamily.Families )
            {
                // The name match ignores case.
                if ( string.Compare( ff.Name, fontName, true ) == 0 )
                {
                    return true;
                }
            }

            return false;
        }

        public static FontFamily GetFontFamily( string fontName, FontFamily defaultFontFamily )
        {
            FontFamily result = defaultFontFamily;

            // When the name is not installed, the supplied default is returned as is. Otherwise a
            // temporary 12-point Font supplies the family.
            if ( FontIsInstalled( fontName ) )
            {
                using ( Font f = new Font( fontName, 12.0f ) )
                {
                    result = f.FontFamily;
                }
            }

            return result;
        }

        #endregion
    }
}
