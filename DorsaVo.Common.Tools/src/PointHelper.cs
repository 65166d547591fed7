/*
 * Extension methods that convert between Point and its string form through ConverterHelper,
 * returning Point.Empty or an empty string when the conversion reports failure. A failed parse
 * therefore looks the same as a successful parse of the origin point.
 */
using System.Drawing;

namespace DorsaVo.Common.Tools
{
    public static class PointHelper
    {
        public static Point StringToPoint(this string value)
        {
            bool done;
            Point result = ConverterHelper.Convert<string, Point>(value, out done);

            if (done)
            {
                return result;
            }

            return Point.Empty;
        }

        public static string PointToString(this Point value)
        {
            bool done;
            string result = ConverterHelper.Convert<Point, string>(value, out done);

            if (done)
            {
                return result;
            }

            return string.Empty;
        }
    }
}
