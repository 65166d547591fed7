/*
 * Converts between enum members, their names and their integer values. When an integer lookup
 * fails it falls back to Default, the first entry of Enum.GetValues. Integer conversion goes
 * through the member's name: it checks Enum.IsDefined, gets the name with Enum.GetName and parses
 * that name. The string TryParse methods wrap Enum.Parse and report an ArgumentException as false.
 * T is expected to be an enum type.
 */
namespace DorsaVo.Common.Tools
{
    using System;
    using System.Linq;

    public static class EnumHelper
    {
        #region Methods

            /// <summary>
            /// A failed lookup returns Default rather than default(T), which is 0 even when 0 is
            /// not a member. For enum Color { Red = 1, Green = 2 }, FromInt&lt;Color&gt;(5) returns
            /// Red.
            /// </summary>
            public static T FromInt<T>(int value)
            {
                T retVal = default(T);
                if (TryFromInt<T>(value, out retVal))
                {
                    return retVal;
                }
                else
                {
                    return EnumHelper.Default<T>();
                }
            }

            /// <summary>
            /// Enum.GetValues sorts by unsigned magnitude, so for { B = 2, A = 1 } this returns A.
            /// An enum with no members makes First throw InvalidOperationException.
            /// </summary>
            public static T Default<T>()
            {
                return Enum.GetValues(typeof(T)).Cast<T>().First();
            }

            public static bool TryFromInt<T>(int value, out T enumValue)
            {
                // Assigned first so the out value already holds Default on the false path.
                enumValue = EnumHelper.Default<T>();
                // Enum.IsDefined needs the int to match the enum's underlying type, so a byte- or
                // long-based enum throws ArgumentException here. A combined flag value such as 3,
                // with members 1 and 2, is not defined and returns false.
                if (Enum.IsDefined(typeof(T), value))
                {
                    var enumName = Enum.GetName(typeof(T), value);
                    return TryParse(enumName, out enumValue);
                }
                else
                {
                    return false;
                }
            }

            public static T Parse<T>(String value, bool ignoreCase) 
            {
                return (T)Enum.Parse(typeof(T), value, ignoreCase);
            }

            public static bool TryParse<T>(String value, out T result)
            {
                return TryParse(value, false, out result);
            }

            /// <summary>
            /// Enum.Parse also accepts numeric text, so "42" succeeds even when 42 is no member.
            /// Numeric text outside the underlying type's range raises OverflowException, which
            /// passes to the caller.
            /// </summary>
            public static bool TryParse(Type enumType, string value, bool ignoreCase, out object enumValue)
            {
                GuardAgainst.ArgumentIsNull(value, "Value");
                try
                {
                    enumValue = Enum.Parse(enumType, value, ignoreCase);
                    return true;
                }
                catch (ArgumentException exception)
                {
                    // Only direct callers of this overload see this boxed int 0; the generic
                    // overload replaces it with default(T).
                    enumValue = 0;
                    return false;
                }
            }

            public static bool TryParse<T>(String value, bool ignoreCase, out T enumValue)
            {
                object temp;
                var retVal = TryParse(typeof(T), value, ignoreCase, out temp);
                enumValue = retVal ? (T)temp : default(T);
                return retVal;
            }

            public static Int32 GetValue<T>(T value)
            {
                return ToInt<T>(value);
            }

            /// <summary>
            /// Convert.ToInt32 reads the member's underlying value, so a long-based member above
            /// Int32.MaxValue throws OverflowException.
            /// </summary>
            public static Int32 ToInt<T>(T value)
            {
                if (typeof(T).IsEnum)
                {
                    return Convert.ToInt32(value);
                }
                else
                {
                    return Convert.ToInt32(EnumHelper.Default<T>());
                }
            }

        #endregion
    }
}
