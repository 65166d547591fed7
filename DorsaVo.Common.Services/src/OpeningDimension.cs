/*
 * Holds one non-negative, possibly null length and converts it between strings and numbers.
 * Strings containing a dot are read as invariant-culture decimals; others go through
 * FractionStringToDouble, which accepts a whole number, a fraction or both. DisplayString formats
 * the value either as a ruler fraction or as a decimal. The choice depends on the dimension style
 * and on whether the system of measurement supports fractions; that system is taken from IState
 * while the field holds Imperial.
 */
using System;
using System.Text.RegularExpressions;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public class OpeningDimension
    {
        private const int defaultDecimalPrecision = 2;
        private static readonly RoundRulerUnitsToNearest defaultImperialFractionDenominator = RoundRulerUnitsToNearestHelper.DefaultValue;
        /// <summary>
        /// Null means no value and displays as an empty string.
        /// </summary>
        private double? value;
        private SystemOfMeasurement systemOfMeasurement;
        
        [Ninject.Inject]
        public OpeningDimension()
        {
            // Imperial is the starting value and also the state in which the getter consults the
            // company setting.
            systemOfMeasurement = SystemOfMeasurement.Imperial;
            // New instances start at zero, not null.
            this.Value = 0D;
        }
            
        public OpeningDimension(double value) : this()
        {
            GuardAgainst.ArgumentNumberIsNegative(value, "value");
            this.Value = value;
        }

        public OpeningDimension(double? value) : this()
        {
            GuardAgainst.ArgumentNumberIsNegative(value, "value");
            this.Value = value;
        }

        public OpeningDimension(string value) : this()
        {
            GuardAgainst.ArgumentIsNullOrEmpty(value, "value");
            // Null or empty strings throw before conversion; a negative result is then rejected by
            // the Value setter.
            this.Value = StringToDouble(value);
        }
        
        public int DefaultDecimalPrecision
        {
            get { return defaultDecimalPrecision; }
        }

        public RoundRulerUnitsToNearest DefaultImperialFractionDenominator
        {
            get { return defaultImperialFractionDenominator; }
        }

        public double? Value
        {
            get
            {
                return value;
            }
            set
            {
                // Every assignment, constructors included, goes through this guard against
                // negative numbers.
                GuardAgainst.NumberIsNegative(value, "Value");
                this.value = value;
            }
        }

        public SystemOfMeasurement SystemOfMeasurement
        {
            get
            {
                // While the field holds Imperial, each read looks up Company_SystemOfMeasurment in
                // IState and caches it when present. Once another system is stored the state is no
                // longer consulted. An explicitly set Imperial can still be replaced by the
                // company setting.
                if (systemOfMeasurement == SystemOfMeasurement.Imperial)
                {
                    var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
                    if (state != null && state.Contains("Company_SystemOfMeasurment"))
                        systemOfMeasurement = state.GetState<SystemOfMeasurement>("Company_SystemOfMeasurment");
                }
                return systemOfMeasurement;
            }
            set
            {
                systemOfMeasurement = value;
            }
        }

        public string DisplayString(DimensionDisplayStyle dimensionDisplay)
        {
            return DisplayString(dimensionDisplay, RoundRulerUnitsToNearestHelper.GetCompanySetting());
        }

        public string DisplayString(DimensionDisplayStyle dimensionDisplay, RoundRulerUnitsToNearest toNearest)
        {
            return DisplayString(this.Value, dimensionDisplay, toNearest);
        }

        public string DisplayString(DimensionDisplayStyle dimensionDisplay, int precision)
        {
            return DisplayString(this.Value, dimensionDisplay, precision);
        }

        /// <summary>
        /// The enum's numeric value is used directly as the precision argument.
        /// </summary>
        public string DisplayString(double? value, DimensionDisplayStyle dimensionDisplay, RoundRulerUnitsToNearest toNearest)
        {
            return DisplayString(value, dimensionDisplay, (int)toNearest);
        }

        public string DisplayString(double? value, DimensionDisplayStyle dimensionDisplay, int precision)
        {
            // Any style other than RulerUnits gets decimal formatting.
            switch (dimensionDisplay)
            {
                case DimensionDisplayStyle.RulerUnits:
                    return RulerDisplayString(value, precision);
                default:
                    return DecimalDisplayString(value, precision);
            }
        }

        public bool FractionStringToDouble(string fractionString, out double dimensionDouble)
        {
            return FractionStringToDouble(fractionString, out dimensionDouble, false);
        }

        public static bool FractionStringToDouble(string fractionString, out double dimensionDouble, bool throwException)
        {
            // Runs of spaces are collapsed before matching; null or empty input returns false with
            // a result of 0.
            fractionString = StringHelper.TrimMultipleAdjacentSpaces(fractionString);
            dimensionDouble = 0;
            if (String.IsNullOrEmpty(fractionString))
                return false;
            // Accepts an optional whole number followed by an optional fraction, with an optional
            // space before the fraction and around the slash; a decimal point never matches.
            // Examples: "12" gives 12, "7/8" gives 0.875, "3 1/2" gives 3.5.
            var pattern = @"^
                            (                      # the whole number part
                                (?<whole_number>[0-9]+)\s?
                            ){0,1}?                # make the whole number optional
                            (                      # the fractional part of the number
                                (?<numerator>[0-9]+)\s?/\s?(?<denominator>[0-9]+)
                            ){0,1}?                # make the fractional part optional
                            $";
            var match = Regex.Match(fractionString.Trim(), pattern, RegexOptions.IgnorePatternWhitespace);
            var success = match.Success;
            if (success)
            {
                var wholeNumberString = match.Groups["whole_number"].Value;
                var numeratorString = match.Groups["numerator"].Value;
                var denominatorString = match.Groups["denominator"].Value;
                // Int64.Parse throws OverflowException for a whole number beyond the Int64 range,
                // whatever throwException says.
                if (!String.IsNullOrEmpty(wholeNumberString)) dimensionDouble = Int64.Parse(wholeNumberString);
                // A zero denominator fails without logging or throwing, and the result keeps the
                // whole-number part, e.g. "2 1/0" returns false with 2.
                if (!String.IsNullOrEmpty(denominatorString) && Double.Parse(denominatorString) == 0)
                {
                    success = false;
                }
                else if (!String.IsNullOrEmpty(numeratorString) && !String.IsNullOrEmpty(denominatorString))
                {
                    dimensionDouble = dimensionDouble + Double.Parse(numeratorString) / Double.Parse(denominatorString);
                }
            }
            else
            {
                // Only a pattern mismatch throws or logs; an exception while logging is swallowed
                // so the method still returns false.
                if (throwException) throw new ArgumentException(String.Format("The value {0} is not a valid decimal value.", fractionString));
                try
                {
                    EventBroker.Log(String.Format("The value {0} is not a valid decimal value.", fractionString), LoggerLevel.Notice);
                }
                catch
                {
                }
            }
            return success;
        }

        /// <summary>
        /// Validity means FractionStringToDouble accepts the text, so a dotted decimal such as
        /// "1.5" is reported invalid even though the string constructor accepts it.
        /// </summary>
        public static bool IsValid(string value)
        {
            double dimensionDouble;
            return FractionStringToDouble(value, out dimensionDouble, false);
        }

        private string DecimalDisplayString(double? value, int precision)
        {
            if (!value.HasValue)
                return String.Empty;
            // Precision is clamped to 0 through 15 decimal places.
            if (precision > 15)
                precision = 15;
            else if (precision < 0)
                precision = 0;
            var formatString = "##.##";
            // When rounding to the precision matches rounding to a whole number, "##.##" drops
            // trailing zeros; otherwise the pattern pads to the precision. Example: 3.0 at
            // precision 2 gives "3" and 3.5 gives "3.50". The # placeholders make 0 format as an
            // empty string and 0.5 as ".50".
            if (!DorsaVo.Common.Tools.Math.AlmostEquals(System.Math.Round(value.Value, precision), System.Math.Round(value.Value, 0)))
                formatString = String.Format("##.{0}", new String('0', precision));
            // The current culture supplies the decimal separator.
            var s = value.Value.ToString(formatString, System.Globalization.CultureInfo.CurrentCulture);
            return s;
        }

        private string RulerDisplayString(double? value, int precision)
        {
            // Systems without fractions fall back to decimals at the default precision of 2,
            // ignoring the precision argument.
            if (!SystemOfMeasurementHelper.SupportsFractions(SystemOfMeasurement))
                return DecimalDisplayString(value, DefaultDecimalPrecision);
            if (!value.HasValue)
                return String.Empty;
            return DorsaVo.Common.Tools.Math.DoubleToFractionalString(value.Value, precision);
        }

        private double StringToDouble(string value)
        {
            // A dot selects invariant-culture parsing, so "1.5" means one and a half in any
            // culture.
            if (value.Contains("."))
                return Convert.ToDouble(value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            double dimensionDouble;
            // Passing true makes a pattern mismatch throw inside FractionStringToDouble; this
            // check covers the zero-denominator case, which returns false instead.
            if (!FractionStringToDouble(value.Trim(), out dimensionDouble, true))
                throw new ArgumentException(String.Format("The value {0} is not a valid decimal value.", value));
            return dimensionDouble;
        }
    }
}
