/*
 * Turns a CustomerNumber into text and back for component-model code: ConvertFrom tries the
 * bracketed full form first, then the bare ID.SubID form, and otherwise takes the whole text as
 * the Brimeto number.
 */
namespace DorsaVo.Common.Security
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Converts a CustomerNumber to and from the text CustomerNumber.ToString gives:
    /// "ID.SubID", "BrimetoNumber", or "BrimetoNumber, [ID.SubID]". The BrimetoID is not part of
    /// that text and reads back empty.
    /// </summary>
    public class CustomerNumberTypeConverter : TypeConverter
    {
        private static readonly Regex DorsaVoNumber = new Regex(@"^\s*(?<id>\d+)\.(?<subID>\d+)\s*$");
        /// <summary>
        /// The lazy brimeto group stops at the ", [" whose bracketed ID.SubID ends the text, so
        /// "B100, [12.3]" gives Brimeto number "B100", ID 12 and SubID 3.
        /// </summary>
        private static readonly Regex FullNumber = new Regex(@"^\s*(?<brimeto>.*?),\s*\[(?<id>\d+)\.(?<subID>\d+)\]\s*$");

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            if (string.IsNullOrWhiteSpace(text))
            {
                // Blank or whitespace-only text gives CustomerNumber.Empty, which is also how the
                // empty string that ConvertTo writes for null reads back.
                return CustomerNumber.Empty;
            }

            Match match = FullNumber.Match(text);
            if (match.Success)
            {
                return new CustomerNumber(match.Groups["brimeto"].Value, string.Empty,
                    int.Parse(match.Groups["id"].Value, CultureInfo.InvariantCulture),
                    int.Parse(match.Groups["subID"].Value, CultureInfo.InvariantCulture));
            }

            match = DorsaVoNumber.Match(text);
            if (match.Success)
            {
                return new CustomerNumber(string.Empty, string.Empty,
                    int.Parse(match.Groups["id"].Value, CultureInfo.InvariantCulture),
                    int.Parse(match.Groups["subID"].Value, CultureInfo.InvariantCulture));
            }

            // Text that matches neither form, e.g. "12.x", is trimmed and kept whole as the
            // Brimeto number with ID and SubID 0; a digit run too long for int makes int.Parse
            // above throw OverflowException.
            return new CustomerNumber(text.Trim(), string.Empty, 0, 0);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return value == null ? string.Empty : value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
