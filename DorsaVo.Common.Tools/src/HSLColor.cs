using System.Drawing;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// A color as hue, saturation and luminosity, each on the 0 to 240 scale of the Windows color
    /// dialog.
    /// </summary>
    public class HSLColor
    {
        private const double Scale = 240.0;

        public HSLColor(Color color)
        {
            Hue = color.GetHue() / 360.0 * Scale;
            Saturation = color.GetSaturation() * Scale;
            Luminosity = color.GetBrightness() * Scale;
        }

        public double Hue { get; set; }

        public double Saturation { get; set; }

        public double Luminosity { get; set; }
    }
}
