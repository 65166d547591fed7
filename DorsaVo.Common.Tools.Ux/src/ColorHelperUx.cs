/*
 * Wraps ControlPaint's shading functions so callers get darker or lighter variants of a color, for
 * example for backgrounds, without calling ControlPaint directly. Each method is a one-line
 * pass-through, and no state is shared between calls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorsaVo.Common.Tools.Ux
{
    public static class ColorHelperUx
    {
        #region Methods (8) 

        // Public Methods (8) 

        /// <summary>
        /// "Darken" background color.
        /// </summary>
        public static Color DarkenUp( Color baseColor )
        {
            return ControlPaint.Dark( baseColor );
        } // DarkenUp()
        /// <summary>
        /// The float goes straight to ControlPaint.Dark. ControlPaint reads it as a fraction of the
        /// way toward the DarkDark shade that DarkenUpALot returns, so pass 0 to 1 rather than 0 to
        /// 100.
        /// </summary>
        public static Color DarkenUp( Color baseColor, float percentToDarken )
        {
            return ControlPaint.Dark( baseColor, percentToDarken );
        } // DarkenUp()
        /// <summary>
        /// "Darken" background color slightly.
        /// </summary>
        public static Color DarkenUpABit( Color baseColor )
        {
            // At 0.001 the result sits almost at the start of ControlPaint.Dark's range, which is
            // the least darkening this overload gives.
            return ControlPaint.Dark( baseColor, 0.001f );
        } // DarkenUpABit()
        public static Color DarkenUpALot( Color baseColor )
        {
            return ControlPaint.DarkDark( baseColor );
        } // DarkenUpALot()
        /// <summary>
        /// This mirrors DarkenUpABit on the light side: 0.01 is near the start of
        /// ControlPaint.Light's range toward LightLight.
        /// </summary>
        public static Color LightentUpABit( Color baseColor )
        {
            return ControlPaint.Light( baseColor, 0.01f );
        } // LightentUpABit()
        public static Color LightenUp( Color baseColor )
        {
            return ControlPaint.Light( baseColor );
        } // LightenUp()
        /// <summary>
        /// As with DarkenUp, the float is a 0 to 1 fraction toward the LightLight shade, not a 0 to
        /// 100 percent.
        /// </summary>
        public static Color LightenUp( Color baseColor, float percentToLigten )
        {
            return ControlPaint.Light( baseColor, percentToLigten );
        } // LightenUp()
        public static Color LightenUpALot( Color baseColor )
        {
            return ControlPaint.LightLight( baseColor );
        } // LightenUpALot()

        #endregion Methods 
    }
}
