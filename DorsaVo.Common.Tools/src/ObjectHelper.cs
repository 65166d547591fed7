/*
 * Answers whether a type can hold null, and produces a type's default value at run time.
 */
using System;

namespace DorsaVo.Common.Tools
{
    public static class ObjectHelper
    {
        public static bool IsNullable<T>(T obj)
        {
            // Uses the static type T, so IsNullable<int?>(5) is true even though the boxed value
            // is a plain int.
            return IsNullable(typeof(T), obj);
        }

        public static bool IsNullable(Type type, object obj)
        {
            // A null object counts as nullable whatever type is passed.
            if (obj == null)
            {
                return true;
            }

            if (!type.IsValueType)
            {
                return true; // ref-type
            }

            if (Nullable.GetUnderlyingType(type) != null)
            {
                return true; // Nullable<T>
            }

            return false; // value-type
        }

        public static object GetDefaultValue(Type type)
        {
            // Value types get a zeroed instance from Activator, while a Nullable type yields null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        public static T GetDefaultValue<T>()
        {
            return (T)ObjectHelper.GetDefaultValue(typeof(T));
        }
    }
}
