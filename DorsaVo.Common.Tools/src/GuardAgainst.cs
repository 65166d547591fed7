/*
 * Offers stateless guard methods. Each tests one condition and either throws or returns without
 * effect, and builds its message from the name passed in. The Argument-prefixed methods throw
 * ArgumentException or ArgumentNullException. The Value-prefixed methods, NumberIsNegative and
 * FileNotExists throw InvalidOperationException, and GuidIsEmpty throws ArgumentException. Several
 * come in pairs that differ only in exception type, such as ArgumentNumberIsInRange and
 * ValueIsInRange.
 */
namespace DorsaVo.Common.Tools
{
    using System;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Linq.Expressions;

    public static class GuardAgainst
    {
        #region Methods

            /// <summary>
            /// Throws when the required type is null or value cannot be assigned to it.
            /// IsAssignableFrom accepts interfaces, base classes and the same type, and returns
            /// false for a null value, so a null value throws.
            /// </summary>
            public static void ArgumentIsNotAssignableFrom(Type value, Type mustBeAssignableFrom, string valueName)
            {
                if (mustBeAssignableFrom == null || !mustBeAssignableFrom.IsAssignableFrom(value))
                {
                    throw new ArgumentException(string.Format("{0} must implement the type of {1}!", valueName, mustBeAssignableFrom));
                }
            }

            /// <summary>
            /// IsSubclassOf is true only for strict class descent. A value equal to mustBeOfType
            /// throws, and so does any interface given as mustBeOfType.
            /// </summary>
            public static void ArgumentIsNotDescendantOfType(Type value, Type mustBeOfType, string argumentName)
            {
                if (mustBeOfType == null || !value.IsSubclassOf(mustBeOfType))
                {
                    throw new ArgumentException(string.Format("{0} must be a descendant or implement the type of {1}.", argumentName, mustBeOfType));
                }
            }

            /// <summary>
            /// Throws when value is null, like ArgumentIsNull, but as a plain ArgumentException
            /// instead of ArgumentNullException.
            /// </summary>
            public static void ArgumentIsNotNull(object value, string argumentName)
            {
                if (value == null)
                {
                    throw new ArgumentException(string.Format("{0} cannot be null!", argumentName));
                }
            }

            /// <summary>
            /// Compares the runtime type exactly, so an instance of a derived class throws. value
            /// must not be null, since GetType is called on it.
            /// </summary>
            public static void ArgumentIsNotTypeOf(object value, Type mustBeOfType, string argumentName)
            {
                if (mustBeOfType == null || value.GetType() != mustBeOfType)
                {
                    throw new ArgumentException(string.Format("{0} must be a descendant or implement the type of {1}.", argumentName, mustBeOfType));
                }
            }

            /// <summary>
            /// EnumHelper.TryParse calls this before Enum.Parse, so a null string surfaces as
            /// ArgumentNullException there.
            /// </summary>
            public static void ArgumentIsNull(object value, string argumentName)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(string.Format("{0} cannot be null!", argumentName));
                }
            }

            public static void ArgumentIsNullOrEmpty(string value, string argumentName)
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(string.Format("{0} cannot be null or empty!", argumentName));
                }
            }

            /// <summary>
            /// Also rejects text made only of whitespace, such as "  ", with the same message as
            /// ArgumentIsNullOrEmpty.
            /// </summary>
            public static void ArgumentIsNullOrWhiteSpace(string value, string argumentName)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentNullException(string.Format("{0} cannot be null or empty!", argumentName));
                }
            }

            /// <summary>
            /// Bounds are inclusive: with minimum 1 and maximum 10, 1 and 10 pass while 0 and 11
            /// throw. If minimum exceeds maximum, every value throws.
            /// </summary>
            public static void ArgumentNumberIsInRange(int value, string argumentName, int minimum, int maximum)
            {
                if (value < minimum || value > maximum)
                {
                    throw new ArgumentException(string.Format("{0} must be in range {1} - {2}!", argumentName, minimum, maximum));
                }
            }

            public static void ArgumentNumberIsNegative(object value, string argumentName)
            {
                if (Convert.ToDouble(value) < 0)
                {
                    throw new ArgumentException(string.Format("{0} cannot be negative!", argumentName));
                }
            }
            
            /// <summary>
            /// File.Exists is false for a directory path, for null or empty names, and when the
            /// caller lacks permission, so all of these throw.
            /// </summary>
            public static void FileNotExists(string fileName, string argumentName)
            {
                if (File.Exists(fileName) == false)
                {
                    throw new InvalidOperationException(string.Format("{0} must has a valid file path! '{1}' doesn't exist!", fileName, argumentName)); 
                }
            }

            public static void GuidIsEmpty(Guid value, string name)
            {
                if (value == Guid.Empty)
                {
                    throw new ArgumentException(string.Format("Invalid {0}! Guid cannot be empty.", name));
                }
            }

            /// <summary>
            /// Same test as ArgumentNumberIsNegative, thrown as InvalidOperationException.
            /// </summary>
            public static void NumberIsNegative(object value, string objectName)
            {
                if (Convert.ToDouble(value) < 0)
                {
                    throw new InvalidOperationException(string.Format("{0} cannot be negative!", objectName));
                }
            }

            /// <summary>
            /// Equal values pass: with maxValue 5, 5 passes and 6 throws. The message reports the
            /// current value.
            /// </summary>
            public static void ValueIsGreaterThan(int value, int maxValue, string valueName)
            {
                if (value > maxValue)
                {
                    throw new InvalidOperationException(string.Format("{0} must be less or equal to {1}! Current value is {2}", valueName, maxValue, value));
                }
            }

            /// <summary>
            /// Inclusive bounds like ArgumentNumberIsInRange, thrown as InvalidOperationException.
            /// </summary>
            public static void ValueIsInRange(int value, string valueName, int minimum, int maximum)
            {
                if (value < minimum || value > maximum)
                {
                    throw new InvalidOperationException(string.Format("{0} must be in range {1} - {2}!", valueName, minimum, maximum));
                }
            }

            /// <summary>
            /// Equal values pass: with minValue 0, 0 passes and -1 throws.
            /// </summary>
            public static void ValueIsLessThan(int value, int minValue, string valueName)
            {
                if (value < minValue)
                {
                    throw new InvalidOperationException(string.Format("{0} must be more or equal to {1}! Current value is {2}", valueName, minValue, value));
                }
            }

            /// <summary>
            /// InvalidOperationException counterpart of ArgumentIsNotAssignableFrom, with the same
            /// null handling.
            /// </summary>
            public static void ValueIsNotAssignableFrom(Type value, Type mustBeAssignableFrom, string valueName)
            {
                if (mustBeAssignableFrom == null || !mustBeAssignableFrom.IsAssignableFrom(value))
                {
                    throw new InvalidOperationException(string.Format("{0} must implement the type of {1}!", valueName, mustBeAssignableFrom));
                }
            }

            /// <summary>
            /// InvalidOperationException counterpart of ArgumentIsNotDescendantOfType, so equal
            /// types throw here too.
            /// </summary>
            public static void ValueIsNotDescendantOfType(Type value, Type mustBeOfType, string valueName)
            {
                if (mustBeOfType == null || !value.IsSubclassOf(mustBeOfType))
                {
                    throw new InvalidOperationException(string.Format("{0} must be a descendant or implement the type of {1}.", valueName, mustBeOfType));
                }
            }

            /// <summary>
            /// Throws when value is not null, the opposite of ValueIsNull; it forwards with no
            /// extra information.
            /// </summary>
            public static void ValueIsNotNull(object value, string valueName)
            {
                ValueIsNotNull(value, valueName, string.Empty);
            }

            /// <summary>
            /// A non-empty additionalInformation is appended after the base message, separated by a
            /// space.
            /// </summary>
            public static void ValueIsNotNull(object value, string valueName, string additionalInformation)
            {
                if (value != null)
                {
                    if (!string.IsNullOrEmpty(additionalInformation))
                    {
                        throw new InvalidOperationException(string.Format("{0} cannot be not null! {1}", valueName, additionalInformation));
                    }
                    else
                    {
                        throw new InvalidOperationException(string.Format("{0} cannot be not null!", valueName));
                    }
                }
            }

            /// <summary>
            /// Delegates to the exact type comparison. A null value fails at GetType with
            /// NullReferenceException rather than this guard's own exception.
            /// </summary>
            public static void ValueIsNotTypeOf(object value, Type requiredType, string valueName)
            {
                ValueTypeIsNotTypeOf(value.GetType(), requiredType, valueName);
            }

            public static void ValueIsNull(object value, string valueName)
            {
                ValueIsNull(value, valueName, string.Empty);
            }

            /// <summary>
            /// A non-empty additionalInformation is appended after the base message.
            /// </summary>
            public static void ValueIsNull(object value, string valueName, string additionalInformation)
            {
                if (value == null)
                {
                    if (!string.IsNullOrEmpty(additionalInformation))
                    {
                        throw new InvalidOperationException(string.Format("{0} cannot be null! {1}", valueName, additionalInformation));
                    }
                    else
                    {
                        throw new InvalidOperationException(string.Format("{0} cannot be null!", valueName));
                    }
                }
            }

            public static void ValueIsNullOrEmpty(string value, string valueName)
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new InvalidOperationException(string.Format("{0} cannot be null or empty!", valueName));
                }
            }

            /// <summary>
            /// Throws only when value is true.
            /// </summary>
            public static void ValueIsTrue(bool value, string valueName)
            {
                if (value)
                {
                    throw new InvalidOperationException(string.Format("{0} cannot be true!", valueName));
                }
            }

            /// <summary>
            /// Uses type equality, not assignability, so a subclass of requiredType throws.
            /// </summary>
            public static void ValueTypeIsNotTypeOf(Type value, Type requiredType, string valueName)
            {
                if (value != requiredType)
                {
                    throw new InvalidOperationException(string.Format("{0} is not a type of {1}!", valueName, requiredType.ToString()));
                }
            }
        #endregion
    }
}
