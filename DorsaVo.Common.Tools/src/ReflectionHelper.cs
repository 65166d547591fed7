using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Reads attributes, properties and fields through reflection. The attribute methods work for
    /// any member: types, properties, methods and fields.
    /// </summary>
    public static class ReflectionHelper
    {
        public static T GetFirstAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return GetFirstAttribute<T>(member, false);
        }

        /// <summary>
        /// Null when the member has no such attribute.
        /// </summary>
        public static T GetFirstAttribute<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            return GetAllAttributes<T>(member, inherit).FirstOrDefault();
        }

        public static T GetFirstOrDefaultAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return GetFirstAttribute<T>(member, false);
        }

        public static List<T> GetAllAttributes<T>(this MemberInfo member) where T : Attribute
        {
            return GetAllAttributes<T>(member, false);
        }

        public static List<T> GetAllAttributes<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            if (member == null)
            {
                return new List<T>();
            }

            // Attribute.GetCustomAttributes honours inherit for properties and events as well.
            return Attribute.GetCustomAttributes(member, typeof(T), inherit).Cast<T>().ToList();
        }

        public static bool HasAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return GetFirstAttribute<T>(member, true) != null;
        }

        public static T GetPropertyValue<T>(object item, string propertyName)
        {
            object value = GetPropertyValue(item, propertyName, false);
            if (value == null)
            {
                return default(T);
            }

            return (T)value;
        }

        /// <summary>
        /// With recursive, propertyName may be a dotted path ("Address.City") that is followed
        /// through each value. A missing property or a null on the way gives null.
        /// </summary>
        public static object GetPropertyValue(object item, string propertyName, bool recursive)
        {
            if (item == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            string[] names = recursive ? propertyName.Split('.') : new[] { propertyName };
            object value = item;
            foreach (string name in names)
            {
                if (value == null)
                {
                    return null;
                }

                PropertyInfo property = value.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                if (property == null)
                {
                    return null;
                }

                value = property.GetValue(value, null);
            }

            return value;
        }

        public static T GetFieldValue<T>(object item, FieldInfo field)
        {
            object value = field.GetValue(field.IsStatic ? null : item);
            if (value == null)
            {
                return default(T);
            }

            return (T)value;
        }
    }
}
