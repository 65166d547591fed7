/*
 * Acts as a TypeConverter between T and strings. Text is read as JSON, or handed to the
 * overridable ConvertFromXml when XmlHelper.IsValidXml accepts it. Values are written as compact
 * JSON. CanConvertTo inspects the call stack and refuses string conversion when Json.NET is the
 * caller. Json.NET then serializes T as an ordinary object instead of routing it back through
 * ConvertTo.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using Newtonsoft.Json;

namespace DorsaVo.Common.Tools
{
    public class JsonTypeConverter<T> : TypeConverter where T : new()
    {
        #region Constructors and Destructors

        public JsonTypeConverter()
        {
        }

        #endregion

        #region Public Methods

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            // If this returned true under Json.NET, Json.NET would request a string here.
            // ConvertTo would then call SerializeObject for the same value, re-entering this
            // converter.
            if (destinationType == typeof(string))
            {
                // if JSON serialization is the caller, return a value that 
                // indicates we can't perform the conversion.
                return InJson() ? false : true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string text = value as string;
                // Empty or whitespace-only text converts to null rather than to a T.
                if (!string.IsNullOrEmpty(text.Trim()))
                {
                    // XML is tried first. The default ConvertFromXml ignores the text and returns
                    // a default or new T.
                    if (XmlHelper.IsValidXml(text) == true)
                    {
                        return ConvertFromXml(text);
                    }

                    return ConvertFromJson(text);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Non-string input goes to the base TypeConverter.
                return base.ConvertFrom(context, culture, value);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // value is cast to T, so an object of another type throws InvalidCastException.
                return ConvertToJson((T)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion
    
        #region Protected Methods

        /// <summary>
        /// Value types get default(T), a zeroed struct; reference types get a fresh new T(). The
        /// xml argument is not read here.
        /// </summary>
        protected virtual object ConvertFromXml(string xml)
        {
            if (default(T) != null)
            {
               return default(T);
            }
            else
            {
                return new T();
            }
        }

        protected bool InJson()
        {
            // Starts at frame 1, the caller of InJson, and looks at six frames in all. A Json.NET
            // method further up the stack is not detected.
            for (int i = 1; i < 7; i++)
            {
                StackFrame frame = new StackFrame(i, true);
                if (frame != null && frame.GetMethod().DeclaringType.FullName.StartsWith("Newtonsoft.Json"))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Methods

        private object ConvertFromJson(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }

        private string ConvertToJson(T value)
        {
            return JsonConvert.SerializeObject(value, Formatting.None);
        }

        #endregion
    }
}
