// Stand-in for the DevExpress criteria evaluator's value reading and comparing rules (used by ExpressionEvaluator and by Xpo sessions).
namespace DevExpress.Data.Filtering.Helpers
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;

    /// <summary>
    /// How criteria read and compare values. Values of different types are brought together
    /// before comparing: an enum against text by its name, numbers as numbers, and text against a
    /// Guid, date, bool or number by parsing the text. Null equals only null and orders with
    /// nothing. Text compares ordinally, ignoring case unless CaseSensitive.
    /// </summary>
    internal sealed class EvaluationContext
    {
        internal EvaluationContext(bool caseSensitive)
        {
            this.CaseSensitive = caseSensitive;
        }

        internal bool CaseSensitive { get; private set; }

        internal static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        /// <summary>Reads a property path (A.B) through the object's type descriptor, so DataRowView columns work too.</summary>
        internal static object GetMemberValue(object target, string path)
        {
            object current = target;
            foreach (string part in path.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }

                PropertyDescriptor property = TypeDescriptor.GetProperties(current).Find(part, true);
                if (property == null)
                {
                    throw new InvalidOperationException(string.Format("'{0}' is not a property of {1}.", part, current.GetType().Name));
                }

                current = property.GetValue(current);
                if (current is DBNull)
                {
                    current = null;
                }
            }

            return current;
        }

        /// <summary>
        /// The stored form of a persistent property that has a ValueConverter, when the value it is
        /// compared with has the converter's storage type rather than the property's own type.
        /// </summary>
        internal static object ToStorageForm(object target, string path, object value, Type otherType)
        {
            XPBaseObject persistent = target as XPBaseObject;
            if (persistent == null || value == null || path.IndexOf('.') >= 0)
            {
                return value;
            }

            XPMemberInfo member = XPDictionary.Default.GetClassInfo(persistent.GetType()).FindMember(path);
            ValueConverter converter = member == null ? null : member.Converter;
            if (converter != null && converter.StorageType == otherType && !member.MemberType.IsAssignableFrom(otherType))
            {
                return converter.ConvertToStorageType(value);
            }

            return value;
        }

        internal static string FormatValue(object value)
        {
            if (value == null)
            {
                return "null";
            }

            if (value is bool)
            {
                return (bool)value ? "True" : "False";
            }

            if (value is DateTime)
            {
                return "#" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }

            if (value is Guid)
            {
                return "{" + value + "}";
            }

            if (IsNumber(value))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture) + (value is decimal ? "m" : value is float ? "f" : value is long ? "L" : string.Empty);
            }

            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        internal bool AreEqual(object left, object right)
        {
            return this.Compare(left, right) == 0;
        }

        /// <summary>Negative, zero or positive; null when the two cannot be ordered (one of them null).</summary>
        internal int? Compare(object left, object right)
        {
            if (left is DBNull)
            {
                left = null;
            }

            if (right is DBNull)
            {
                right = null;
            }

            if (left == null || right == null)
            {
                return left == null && right == null ? 0 : (int?)null;
            }

            if (left.GetType() != right.GetType())
            {
                Coerce(ref left, ref right);
            }

            if (left is string)
            {
                return string.Compare((string)left, (string)right, this.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            }

            IComparable comparable = left as IComparable;
            if (comparable != null)
            {
                return comparable.CompareTo(right);
            }

            return left.Equals(right) ? 0 : (int?)null;
        }

        internal bool Like(object value, object pattern)
        {
            if (value == null || pattern == null)
            {
                return false;
            }

            StringBuilder regex = new StringBuilder("^");
            foreach (char c in pattern.ToString())
            {
                regex.Append(c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()));
            }

            RegexOptions options = RegexOptions.Singleline | (this.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            return Regex.IsMatch(value.ToString(), regex.Append("$").ToString(), options);
        }

        private static bool IsNumber(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        private static void Coerce(ref object left, ref object right)
        {
            if (left is Enum && right is string)
            {
                left = left.ToString();
                return;
            }

            if (right is Enum && left is string)
            {
                right = right.ToString();
                return;
            }

            if (left is Enum && IsNumber(right))
            {
                left = Convert.ToInt64(left, CultureInfo.InvariantCulture);
            }

            if (right is Enum && IsNumber(left))
            {
                right = Convert.ToInt64(right, CultureInfo.InvariantCulture);
            }

            if (IsNumber(left) && IsNumber(right))
            {
                bool real = left is float || left is double || right is float || right is double;
                left = real ? (object)Convert.ToDouble(left, CultureInfo.InvariantCulture) : Convert.ToDecimal(left, CultureInfo.InvariantCulture);
                right = real ? (object)Convert.ToDouble(right, CultureInfo.InvariantCulture) : Convert.ToDecimal(right, CultureInfo.InvariantCulture);
                return;
            }

            object parsed;
            if (left is string && TryParse((string)left, right, out parsed))
            {
                left = parsed;
                if (IsNumber(right))
                {
                    right = Convert.ToDecimal(right, CultureInfo.InvariantCulture);
                }

                return;
            }

            if (right is string && TryParse((string)right, left, out parsed))
            {
                right = parsed;
                if (IsNumber(left))
                {
                    left = Convert.ToDecimal(left, CultureInfo.InvariantCulture);
                }

                return;
            }

            try
            {
                right = Convert.ChangeType(right, left.GetType(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                left = left.ToString();
                right = right.ToString();
            }
        }

        /// <summary>Reads text as a value of the other operand's kind.</summary>
        private static bool TryParse(string text, object other, out object parsed)
        {
            Guid guid;
            DateTime date;
            bool flag;
            decimal number;
            TimeSpan span;
            CultureInfo invariant = CultureInfo.InvariantCulture;
            parsed = other is Guid && Guid.TryParse(text, out guid) ? guid
                : other is DateTime && DateTime.TryParse(text, invariant, DateTimeStyles.None, out date) ? date
                : other is bool && bool.TryParse(text, out flag) ? flag
                : IsNumber(other) && decimal.TryParse(text, NumberStyles.Float, invariant, out number) ? number
                : other is TimeSpan && TimeSpan.TryParse(text, invariant, out span) ? (object)span
                : null;
            return parsed != null;
        }
    }
}
