/*
 * Converts values between runtime types through TypeDescriptor converters, falling back to a small
 * set of hand-written pairs: bool and int, enum and int. Convert tries the target type's
 * converter, then the source type's converter, then the special cases, and only the last failure
 * is logged through EventBroker. The CanConvert methods answer in advance, but each checks fewer
 * routes than Convert actually tries.
 */
namespace DorsaVo.Common.Tools
{
    using System;
    using System.ComponentModel;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;

    public static class ConverterHelper
    {
        #region Public Methods

        /// <summary>
        /// Asks only T's converter; it neither consults the special cases nor F's CanConvertTo, so
        /// it can return false for pairs Convert handles.
        /// </summary>
        public static bool CanConvert<F, T>()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            return converter.CanConvertFrom(typeof(F));
        }

        /// <summary>
        /// Adds the special cases but still skips the source converter's CanConvertTo, which
        /// Convert tries as its second route.
        /// </summary>
        public static bool CanConvert(Type fromType, Type toType)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(toType);
            bool canConvert = converter.CanConvertFrom(fromType);
            if (canConvert == false)
            {
                canConvert = ConverterHelper.CanConvertSpecialCases(fromType, toType);
            }
            return canConvert;
        }

        /// <summary>
        /// F, not the runtime type of fromValue, selects the source converter and special case. On
        /// failure successful is false and default(T) is returned.
        /// </summary>
        public static T Convert<F, T>(this object fromValue, out bool successful)
        {
            object toValue;
            successful = ConverterHelper.Convert(typeof(F), fromValue, typeof(T), out toValue);
            if (successful)
            {
                return (T)toValue;
            }
            return default(T);
        }

        public static bool Convert(Type fromType, object fromValue, Type toType, out object toValue)
        {
            TypeConverter toTypeConverter = TypeDescriptor.GetConverter(toType);
            TypeConverter fromTypeConverter = TypeDescriptor.GetConverter(fromType);
            if (toTypeConverter.CanConvertFrom(fromType))
            {
                try
                {
                    // ConvertFrom without a context uses the current culture. Any exception is
                    // swallowed here and reported as false with the default value, without
                    // logging.
                    toValue = toTypeConverter.ConvertFrom(fromValue);
                    return true;
                }
                catch
                {
                    toValue = ObjectHelper.GetDefaultValue(toType);
                    return false;
                }
            }
            else
            {
                if (fromTypeConverter.CanConvertTo(toType))
                {
                    try
                    {
                        toValue = fromTypeConverter.ConvertTo(fromValue, toType);
                        return true;
                    }
                    catch
                    {
                        toValue = ObjectHelper.GetDefaultValue(toType);
                        return false;
                    }
                }
                else
                    if (ConverterHelper.CanConvertSpecialCases(fromType, toType))
                    {
                        // The special-case method sets toValue itself, including the default when
                        // its own conversion fails.
                        return ConvertFromSpecialCases(fromType, fromValue, toType, out toValue);
                    }
                    else
                    {
                        toValue = ObjectHelper.GetDefaultValue(toType);
                        // The placeholders are out of order on purpose: {2} is the value, {0} and
                        // {1} the types, {3} the default being returned.
                        string msg = string.Format("Unable to convert '{2}' from '{0}' to '{1}'. Returning default ({3}).", fromType, toType, fromValue, toValue);

                        EventBroker.Log(msg, LoggerLevel.Minor);

                        return false;
                    }
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// The pairs here must match those handled in ConvertFromSpecialCases, because Convert only
        /// calls it after this returns true.
        /// </summary>
        private static bool CanConvertSpecialCases(Type fromType, Type toType)
        {
            bool canConvert = false;

            // bool to int
            if (fromType == typeof(Boolean))
                if (toType == typeof(int))
                    canConvert = true;

            // int to bool
            if (fromType == typeof(int))
                if (toType == typeof(bool))
                    canConvert = true;

            // enum to int
            if (fromType.IsEnum)
                if (toType == typeof(int))
                    canConvert = true;

            // int to enum
            if (fromType == typeof(int))
                if (toType.IsEnum)
                    canConvert = true;

            return canConvert;
        }

        private static bool ConvertFromSpecialCases(Type fromType, object fromValue, Type toType, out object toValue)
        {
            // Starting from the default means any path below that does not set a value still hands
            // back a well-defined result.
            toValue = ObjectHelper.GetDefaultValue(toType);
            bool canConvert = false;

            // bool to int
            if (fromType == typeof(Boolean))
                if (toType == typeof(int))
                {
                    // true converts to 1 and false to 0.
                    toValue = System.Convert.ToInt32(fromValue);
                    canConvert = true;
                }

            // int to bool
            if (fromType == typeof(int))
                if (toType == typeof(bool))
                {
                    // Any non-zero int gives true, for example 5 becomes true and 0 becomes false.
                    toValue = System.Convert.ToBoolean(fromValue);
                    canConvert = true;
                }

            // enum to int
            if (fromType.IsEnum)
                if (toType == typeof(int))
                {
                    // Converting through IConvertible handles any underlying type. Values that
                    // do not fit in an int leave the default and report failure.
                    try
                    {
                        toValue = System.Convert.ToInt32(fromValue);
                        canConvert = true;
                    }
                    catch
                    {
                        toValue = ObjectHelper.GetDefaultValue(toType);
                    }
                }

            // int to enum
            if (fromType == typeof(int))
                if (toType.IsEnum)
                {
                    // The parse result decides whether this case reports success.
                    canConvert = EnumHelper.TryParse(toType, fromValue.ToString(), true, out toValue);
                }

            // The source-type tests exclude each other and int's two targets differ, so at most
            // one block above ever sets the result.
            return canConvert;
        }

        #endregion
    }
}
