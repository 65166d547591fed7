/*
 * Measures how many characters a number takes when written: the digits before and after the
 * decimal point, plus one each for the point and a minus sign. Parse fills the widths from the
 * value formatted under the current culture. ApplyMaxSizes widens one instance to cover another,
 * capped at the fraction limit that Parse stored.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace DorsaVo.Common.Tools
{
    [DebuggerDisplay("{IntegerWidth}.{FractionWidth}")]
    public class NumericStringWidth
    {
        #region Constructors
        public NumericStringWidth(int integerWidth, int fractionWidth)
            : this()
        {
            IntegerWidth = integerWidth;
            FractionWidth = fractionWidth;
        }

        public NumericStringWidth(double value, int maxFractionalWidth)
            : this()
        {
            Parse(value, maxFractionalWidth);
        }

        public NumericStringWidth(double value)
            : this()
        {
            Parse(value);
        }

        public NumericStringWidth()
        {
            // Every other constructor chains here first, so Parse formats with fixed-point "F".
            NumericFormat = @"F";
        }
        #endregion

        #region Properities
        public string NumericFormat { get; set; }

        public int FractionWidth { get; set; }

        public int IntegerWidth { get; set; }

        public bool IsNegative { get; set; }

        public int MaxFractionalWidth { get; set; }

        public int Width
        {
            get
            {
                // E.g. IntegerWidth 2, FractionWidth 1 and negative: 2 + 1 + 1 for the point + 1
                // for the sign = 5, the length of "-12.5".
                int result = this.IntegerWidth + this.FractionWidth;

                if (this.FractionWidth > 0)
                {
                    // period in between two sides
                    result++;
                }
                if (this.IsNegative)
                {
                    result++;
                }

                return result;
            }
        }
        #endregion

        public void Parse(double value)
        {
            // The fraction limit defaults to the current culture's number of decimal digits.
            Parse(value, Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalDigits);
        }

        public void Parse(double value, int maxFractionalWidth)
        {
            IsNegative = value < 0;
            value = System.Math.Abs(value);
            MaxFractionalWidth = maxFractionalWidth;

            // E.g. 12.5 with limit 2 and format "F" uses "F2" and gives "12.50".
            string value1 = value.ToString(string.Format(@"{0}{1}", NumericFormat, MaxFractionalWidth));
            // The split uses the culture's currency decimal separator; when that separator is
            // absent from the text, the fraction is empty.
            string[] split = value1.Split(new string[] { Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator }, StringSplitOptions.None);

            string[] ss = split;
            // Leading zeros are dropped, so 0.25 has IntegerWidth 0; trailing fraction zeros are
            // dropped, so "12.50" gives FractionWidth 1.
            string integerString = ss[0].TrimStart(new char[] { '0' });
            string flongingString = ss.Length > 1 ? ss[1].TrimEnd(new char[] { '0' }) : string.Empty;

            string fractionString = flongingString;
            FractionWidth = fractionString.Length;
            IntegerWidth = integerString.Length;
        }

        public void ApplyMaxSizes(NumericStringWidth compareWith)
        {
            // Takes the larger of each width, then caps the fraction at this instance's
            // MaxFractionalWidth. That limit stays 0 unless Parse ran, so an instance built from
            // two widths ends with FractionWidth 0. IsNegative is not merged.
            IntegerWidth = System.Math.Max(IntegerWidth, compareWith.IntegerWidth);
            FractionWidth = System.Math.Max(FractionWidth, compareWith.FractionWidth);

            if (FractionWidth > MaxFractionalWidth)
            {
                FractionWidth = MaxFractionalWidth;
            }
        }
    }
}
