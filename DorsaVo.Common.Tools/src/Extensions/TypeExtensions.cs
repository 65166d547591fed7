/*
 * Adds reflection checks on Type: whether it implements an interface T, and the first attribute of
 * type T on it, or null when none is found.
 */
using System;

namespace DorsaVo.Common.Tools.Extensions
{
    public static class TypeExtensions
    {
        #region Methods

            public static bool Implements<T>(this Type type)
            {
                // Returns false when T is a class, even one the type derives from.
                // typeof(List<int>).Implements<IEnumerable>() is true, but Implements<object>() is
                // false.
                return typeof(T).IsInterface && typeof(T).IsAssignableFrom(type);
            }

            public static T GetFirstCustomAttribute<T>(this Type type) where T : System.Attribute
            {
                // For types, inherit true also searches attributes declared on base classes.
                return GetFirstCustomAttribute<T>(type, true);
            }

            public static T GetFirstCustomAttribute<T>(this Type type, bool inherit) where T : System.Attribute
            {
                object[] customAttributes = type.GetCustomAttributes(typeof(T), inherit);
                if (customAttributes.Length > 0)
                {
                    return (T)customAttributes[0];
                }

                return default(T);
            }

        #endregion
    }
}
