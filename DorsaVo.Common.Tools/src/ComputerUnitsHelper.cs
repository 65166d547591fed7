/*
 * Turns a byte count into display text such as "1.5 KB", in either a unit the caller names or one
 * picked from the size of the value. Every GetDisplayText overload fills in defaults and passes
 * through to the (ComputerUnit, UInt64, Boolean, Int32) overload. Defaults are AutoCalc, a unit
 * code appended and zero decimals. That overload resolves AutoCalc with GetFinalUnits, divides by
 * GetNumberOfBytesInUnit, rounds, formats, and adds the code from GetComputerUnitsCode. Those last
 * two helpers each throw for AutoCalc, so it must be resolved first.
 */
using System;

namespace DorsaVo.Common.Tools
{
    using DorsaVo.Common.Tools;

    public static class ComputerUnitsHelper
    {
        public static string GetDisplayText(Int64 value)
        {
            return ComputerUnitsHelper.GetDisplayText(ComputerUnit.AutoCalc, value, true, 0);
        }

        public static string GetDisplayText(Int64 value, Boolean includeCode)
        {
            return ComputerUnitsHelper.GetDisplayText(ComputerUnit.AutoCalc, value, includeCode, 0);
        }

        public static string GetDisplayText(ComputerUnit units, Int64 value, Boolean includeCode)
        {
            return ComputerUnitsHelper.GetDisplayText(units, value, includeCode, 0);
        }

        public static string GetDisplayText(Int64 value, Boolean includeCode, Int32 precisionDecimals)
        {
            return ComputerUnitsHelper.GetDisplayText(ComputerUnit.AutoCalc, value, includeCode, precisionDecimals);
        }

        public static string GetDisplayText(ComputerUnit units, Int64 value, Boolean includeCode, Int32 precisionDecimals)
        {
            // The guard runs before the conversion on the next line. Convert.ToUInt64 would itself
            // throw an OverflowException for a negative number, so only non-negative values reach
            // the UInt64 overload.
            GuardAgainst.ArgumentNumberIsNegative(value, "value");
            return GetDisplayText(units, Convert.ToUInt64(value), includeCode, precisionDecimals);
        }

        public static string GetDisplayText(UInt64 value)
        {
            return ComputerUnitsHelper.GetDisplayText(ComputerUnit.AutoCalc, value, true, 0);
        }

        public static string GetDisplayText(UInt64 value, Boolean includeCode)
        {
            return ComputerUnitsHelper.GetDisplayText(ComputerUnit.AutoCalc, value, includeCode, 0);
        }

        public static string GetDisplayText(UInt64 value, Boolean includeCode, Int32 precisionDecimals)
        {
            return ComputerUnitsHelper.GetDisplayText(ComputerUnit.AutoCalc, value, includeCode, precisionDecimals);
        }

        public static string GetDisplayText(ComputerUnit units, UInt64 value, Boolean includeCode)
        {
            return GetDisplayText(units, value, includeCode, 0);
        }

        public static string GetDisplayText(ComputerUnit units, UInt64 value, Boolean includeCode, Int32 precisionDecimals)
        {
            var finalUnits = units;
            // Resolving here is required: GetComputerUnits and GetComputerUnitsCode both reach
            // switches that throw InvalidOperationException for AutoCalc.
            if (units == ComputerUnit.AutoCalc)
                finalUnits = GetFinalUnits(value);
            else
                finalUnits = units;

            // Example: value 1536 with AutoCalc picks Kilobyte, and 1536 / 1024 gives 1.5. With
            // precision 0 this rounds to 2 and prints "2 KB"; with precision 1 it stays 1.5 and
            // prints "1.5 KB".
            Decimal units1 = ComputerUnitsHelper.GetComputerUnits(finalUnits, value, precisionDecimals);
            // With precision 0 the rounded whole number goes through "#.##", which prints no
            // trailing zeros. Otherwise "F{n}" pads to exactly n decimals, so 1.5 with precision 2
            // prints "1.50".
            string output = units1.ToString(precisionDecimals == 0 ? "#.##" : String.Format("F{0}", precisionDecimals));
            if (includeCode)
                output = String.Format("{0} {1}", output, ComputerUnitsHelper.GetComputerUnitsCode(finalUnits));
            return output;
        }

        public static UInt64 GetNumberOfBytesInUnit(ComputerUnit unit)
        {
            return GetNumberOfBytesInUnit(unit, 1);
        }

        /// <summary>
        /// Math.Pow returns a double that is cast to UInt64; every power used here is exactly
        /// representable. The capitalised names use powers of two (Kilobyte gives 1024) and the
        /// lower-case names use powers of ten (kibibyte gives 1000). The product with count is not
        /// range-checked.
        /// </summary>
        public static UInt64 GetNumberOfBytesInUnit(ComputerUnit unit, UInt64 count)
        {
            switch (unit)
            {
                case ComputerUnit.Byte:
                    return count * 1;
                case ComputerUnit.Kilobyte:
                    return (UInt64)System.Math.Pow(2, 10)*count;
                case ComputerUnit.Megabyte:
                    return (UInt64)System.Math.Pow(2, 20) * count;
                case ComputerUnit.Gigabyte:
                    return (UInt64)System.Math.Pow(2, 30) * count;
                case ComputerUnit.Terabyte:
                    return (UInt64)System.Math.Pow(2, 40) * count;
                case ComputerUnit.Petabyte:
                    return (UInt64)System.Math.Pow(2, 50) * count;
                case ComputerUnit.kibibyte:
                    return (UInt64)System.Math.Pow(10, 3) * count;
                case ComputerUnit.mebibyte:
                    return (UInt64)System.Math.Pow(10, 6) * count;
                case ComputerUnit.gibibyte:
                    return (UInt64)System.Math.Pow(10, 9) * count;
                case ComputerUnit.tebibyte:
                    return (UInt64)System.Math.Pow(10, 12) * count;
                case ComputerUnit.pebibyte:
                    return (UInt64)System.Math.Pow(10, 15) * count;

                case ComputerUnit.AutoCalc:
                default:
                    // AutoCalc is not a real size and has to be resolved by GetFinalUnits before
                    // any lookup here.
                    throw new InvalidOperationException(String.Format("{0} unit not supported.", unit));
            }
        }

        #region PrivateMethods

        private static Decimal GetComputerUnits(ComputerUnit unit, UInt64 value, Int32 precisionDecimals)
        {
            // Both operands are converted to decimal so the fraction survives the division. For
            // example, 3,221,225,472 bytes in Gigabyte gives exactly 3.
            Decimal bytesInUnit = GetNumberOfBytesInUnit(unit);
            Decimal unitNumber = Convert.ToDecimal(value) / Convert.ToDecimal(bytesInUnit);
            // Math.Round on a decimal rounds midpoints to even by default, so 2.5 with precision 0
            // becomes 2 and 3.5 becomes 4.
            decimal roundUnitNumber = System.Math.Round(unitNumber, precisionDecimals);

            return roundUnitNumber;
        }

        /// <summary>
        /// Lists the same units as GetNumberOfBytesInUnit; a unit added there also needs a code
        /// here, or display fails with the exception below.
        /// </summary>
        private static string GetComputerUnitsCode(ComputerUnit unit)
        {
            switch (unit)
            {
                case ComputerUnit.Byte:
                    return "B";
                case ComputerUnit.Kilobyte:
                    return "KB";
                case ComputerUnit.Megabyte:
                    return "MB";
                case ComputerUnit.Gigabyte:
                    return "GB";
                case ComputerUnit.Terabyte:
                    return "TB";
                case ComputerUnit.Petabyte:
                    return "PB";

                case ComputerUnit.kibibyte:
                    return "KiB";
                case ComputerUnit.mebibyte:
                    return "MiB";
                case ComputerUnit.gibibyte:
                    return "GiB";
                case ComputerUnit.tebibyte:
                    return "TiB";
                case ComputerUnit.pebibyte:
                    return "PiB";

                case ComputerUnit.AutoCalc:
                default:
                    throw new InvalidOperationException(String.Format("{0} unit not supported.", unit));
            }
        }

        private static ComputerUnit GetFinalUnits(UInt64 value)
        {
            ComputerUnit finalUnits;
            // Each threshold is the next power-of-two unit, so 1023 stays Byte and 1024 becomes
            // Kilobyte. Anything from 2^40 up is shown in Terabyte (2^50 bytes prints as 1024 TB);
            // Petabyte and the power-of-ten units are never chosen automatically.
            if (value < GetNumberOfBytesInUnit(ComputerUnit.Kilobyte))
                finalUnits = ComputerUnit.Byte;
            else
                if (value < GetNumberOfBytesInUnit(ComputerUnit.Megabyte))
                    finalUnits = ComputerUnit.Kilobyte;
                else
                    if (value < GetNumberOfBytesInUnit(ComputerUnit.Gigabyte))
                        finalUnits = ComputerUnit.Megabyte;
                    else
                        if (value < GetNumberOfBytesInUnit(ComputerUnit.Terabyte))
                            finalUnits = ComputerUnit.Gigabyte;
                        else
                            finalUnits = ComputerUnit.Terabyte;
            return finalUnits;
        }

        #endregion
    }
}
