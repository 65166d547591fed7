/*
 * Classifies CLR types as integral, floating-point, numeric or nullable, and maps numeric types to
 * a default field width. GetUnderlyingType unwraps Nullable<T> first, so int? is handled like int.
 * IsNumeric combines IsInteger and IsFloatingPoint, and GetDefaultNumericFieldWidth checks
 * IsNumeric before picking a width.
 */
using System;

namespace DorsaVo.Common.Tools
{
    public static class TypeHelper
    {
        /// <summary>
        /// Returns 0 for any type that IsNumeric rejects. Otherwise it picks by the unwrapped type:
        /// sbyte/byte give 3, short/ushort 6, int/uint 12, and everything else IsNumeric accepts
        /// gives 25, that is long, ulong, float, double and decimal. Example: typeof(int?) unwraps
        /// to int and yields 12.
        /// </summary>
        public static int GetDefaultNumericFieldWidth(Type type)
        {
            var width = 0;
            if (TypeHelper.IsNumeric(type))
            {
                var underlyingType = TypeHelper.GetUnderlyingType(type);
                if (underlyingType == typeof(sbyte) || underlyingType == typeof(byte))
                {
                    width = 3;
                }
                else if (underlyingType == typeof(short) || underlyingType == typeof(ushort))
                {
                    width = 6;
                }
                else if (underlyingType == typeof(int) || underlyingType == typeof(uint))
                {
                    width = 12;
                }
                else
                {
                    width = 25;
                }
            }

            return width;
        }

        /// <summary>
        /// Nullable.GetUnderlyingType gives null for any type that is not a closed
        /// Nullable&lt;T&gt;, so such input comes back unchanged; for int? the result is int.
        /// </summary>
        public static Type GetUnderlyingType(Type type)
        {
            var underlyingType = Nullable.GetUnderlyingType(type);
            if (underlyingType == null)
            {
                return type;
            }

            return underlyingType;
        }

        /// <summary>
        /// True only for double and double?; float and decimal give false.
        /// </summary>
        public static bool IsDouble(Type type)
        {
            var underlyingType = TypeHelper.GetUnderlyingType(type);
            return (underlyingType == typeof(double));
        }

        /// <summary>
        /// Checks the eight built-in integral types after unwrapping; char, bool and enum types
        /// match none of them and give false.
        /// </summary>
        public static bool IsInteger(this Type type)
        {
            var underlyingType = TypeHelper.GetUnderlyingType(type);
            if (underlyingType == typeof(sbyte)
                || underlyingType == typeof(byte)
                || underlyingType == typeof(short)
                || underlyingType == typeof(ushort)
                || underlyingType == typeof(int)
                || underlyingType == typeof(uint)
                || underlyingType == typeof(long)
                || underlyingType == typeof(ulong))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reference types count as nullable, as does Nullable&lt;T&gt;; every other value type,
        /// such as int, gives false.
        /// </summary>
        public static bool IsNullable(Type type)
        {
            if (!type.IsValueType)
            {
                return true;
            }

            if (Nullable.GetUnderlyingType(type) != null)
            {
                return true;
            }

            return false;
        }

        public static bool IsNumeric(this Type type)
        {
            if (TypeHelper.IsInteger(type))
            {
                return true;
            }

            return TypeHelper.IsFloatingPoint(type);
        }

        /// <summary>
        /// decimal is grouped with float and double here, so IsNumeric and the width of 25 both
        /// cover it.
        /// </summary>
        private static bool IsFloatingPoint(Type type)
        {
            var underlyingType = TypeHelper.GetUnderlyingType(type);
            if (underlyingType == typeof(float)
                || underlyingType == typeof(double)
                || underlyingType == typeof(decimal))
            {
                return true;
            }

            return false;
        }
    }
}
