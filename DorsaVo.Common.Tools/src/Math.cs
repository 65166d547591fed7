/*
 * Numeric helpers: an absolute-tolerance double comparison, a Euclidean greatest common divisor
 * for long and int, and a formatter that turns a double into an HTML mixed fraction. The formatter
 * rounds the fractional part to a multiple of 1/precisionDenominator, reduces it with
 * GreatestCommonDenominator, and picks one of four HTML shapes before adding a sign.
 */
using System;

namespace DorsaVo.Common.Tools
{
    public static class Math
    {
        public static bool AlmostEquals(double double1, double double2)
        {
            // The default tolerance of 1e-08 is absolute, not relative to the size of the
            // operands.
            return AlmostEquals(double1, double2, 1e-08);
        }

        public static bool AlmostEquals(double double1, double double2, double precision)
        {
            // Inclusive: a difference exactly equal to precision counts as equal.
            return (System.Math.Abs(double1 - double2) <= precision);
        }

        public static string DoubleToFractionalString (double value, long precisionDenominator)
        {
            return DoubleToFractionalString(value, precisionDenominator, false);
        }

        public static string DoubleToFractionalString(double value, long precisionDenominator, bool includeIntegralPartIfZero)
        {
            // The default separator between the whole part and the fraction is the HTML entity for
            // an ampersand.
            return DoubleToFractionalString(value, precisionDenominator, includeIntegralPartIfZero, @"&amp;");
        }

        public static string DoubleToFractionalString(double value, long precisionDenominator, bool includeIntegralPartIfZero, string integralSeparator)
        {
            GuardAgainst.ArgumentNumberIsNegative(precisionDenominator, @"precisionDenominator");
            GuardAgainst.ArgumentIsNullOrEmpty(integralSeparator, @"integralSeparator");

            string result = string.Empty;

            bool isNegative = value < 0;
            // Work on the magnitude; the sign is added back as an HTML minus sign at the end.
            value = System.Math.Abs(value);

            try
            {
                long integralPart = Convert.ToInt64(System.Math.Truncate(value));
                double fractionalPart = value - integralPart;
                // E.g. 2.375 with denominator 16: integral 2, fraction 0.375, numerator Round(6.0)
                // = 6.
                long fractionalNumerator = Convert.ToInt64(System.Math.Round(fractionalPart * precisionDenominator));

                // Check if we rounded to 1, and are about to have 1/1(=1.0)
                if (fractionalNumerator == precisionDenominator)
                {
                    // E.g. 0.99 with denominator 8 rounds to 8/8, so this gives integral 1,
                    // numerator 0 and the output "1".
                    integralPart++;
                    fractionalNumerator = 0;
                }
                else
                {
                    // Reduces the fraction: 6/16 divided by 2 becomes 3/8. A zero numerator gives
                    // a divisor equal to the denominator, so 0/16 becomes 0/1.
                    long greatestCommonDenominator = GreatestCommonDenominator(fractionalNumerator, precisionDenominator);
                    precisionDenominator /= greatestCommonDenominator;
                    fractionalNumerator /= greatestCommonDenominator;
                }

                if (integralPart == 0 && (fractionalNumerator == 0 || precisionDenominator == 0))
                {
                    // A zero whole part with no fraction renders as a non-breaking space entity
                    // rather than "0".
                    result = @"&#160;";
                }
                else if (integralPart == 0 && !includeIntegralPartIfZero)
                {
                    // E.g. 0.5 with denominator 4 becomes "<sup>1</sup>&frasl;<sub>2</sub>"; for
                    // -0.5 the step below prefixes "&#8722;".
                    result = string.Format(@"<sup>{0}</sup>&frasl;<sub>{1}</sub>", fractionalNumerator, precisionDenominator);
                }
                else if (fractionalNumerator == 0)
                {
                    result = string.Format(@"{0}", integralPart);
                }
                else
                {
                    // E.g. 2.375 with denominator 16 and the default separator gives
                    // "2&amp;<sup>3</sup>&frasl;<sub>8</sub>".
                    string integralFormattedString = string.Format(@"{0}{1}<sup>{2}</sup>&frasl;<sub>{3}</sub>", integralPart, integralSeparator, fractionalNumerator, precisionDenominator);
                    result = integralFormattedString;
                }

                if (isNegative)
                {
                    result = string.Format(@"&#8722;{0}", result);
                }
            }
            catch (OverflowException)
            {
                // Convert.ToInt64 throws when the value lies outside the long range, and the
                // number's default text is returned instead of a fraction.
                result = value.ToString();
            }

            return result;
        }

        public static long GreatestCommonDenominator(long a, long b)
        {
            // Euclid's algorithm: (6, 16) steps through (16, 6), (6, 4), (4, 2), (2, 0) and
            // returns 2. With b = 0 it returns a unchanged, so (0, 16) returns 16.
            while (b != 0)
            {
                long remainder = a % b;

                a = b;

                b = remainder;
            }

            return a;
        }

        public static int GreatestCommonDenominator(int a, int b)
        {
            // Runs the long overload and narrows the result back to int.
            long ret = GreatestCommonDenominator(Convert.ToInt64(a), Convert.ToInt64(b));

            return Convert.ToInt32(ret);
        }
    }
}
