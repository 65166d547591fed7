/*
 * Converts IP addresses and end points to and from text through the TypeConverter model.
 * TextTypeConverter handles the string side for both. Blank text becomes null and other text goes
 * to the Parse of the derived class. Converting to text calls ToString and turns null into an
 * empty string. The "address:port" text that an IPEndPoint writes is the form ParseIPEndPoint
 * reads back, so end points convert back and forth.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Converts a value to and from its text; blank text converts to null.
    /// </summary>
    public abstract class TextTypeConverter : TypeConverter
    {
        protected abstract object Parse(string text);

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
            if (text != null)
            {
                // Text made only of whitespace counts as blank, so Parse never receives it.
                return string.IsNullOrWhiteSpace(text) ? null : Parse(text);
            }

            return base.ConvertFrom(context, culture, value);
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

    /// <summary>
    /// Converts an IPEndPoint to and from its text "address:port".
    /// </summary>
    public class IPEndPointTypeConverter : TextTypeConverter
    {
        protected override object Parse(string text)
        {
            IPEndPoint endPoint = IPSocketHelper.ParseIPEndPoint(text);
            if (endPoint == null)
            {
                throw new FormatException(string.Format("'{0}' is not an IP end point.", text));
            }

            return endPoint;
        }
    }

    /// <summary>
    /// Converts an IPAddress to and from its text.
    /// </summary>
    public class IPAddressTypeConverter : TextTypeConverter
    {
        protected override object Parse(string text)
        {
            // IPAddress.Parse throws FormatException for text that is no address.
            return IPAddress.Parse(text.Trim());
        }
    }
}
