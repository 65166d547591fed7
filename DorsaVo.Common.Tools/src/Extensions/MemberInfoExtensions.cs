/*
 * Fetches the first attribute of type T declared on a property or field, or null when there is
 * none, through GetCustomAttributes filtered by typeof(T). The one-argument overloads forward with
 * inherit set to true. The PropertyInfo and FieldInfo versions are otherwise identical.
 */
using System.Reflection;

namespace DorsaVo.Common.Tools.Extensions
{
    public static class MemberInfoExtensions
    {
        #region Methods

            public static T GetFirstCustomAttribute<T>(this PropertyInfo propertyInfo) where T : System.Attribute
            {
                return GetFirstCustomAttribute<T>(propertyInfo, true);
            }

            public static T GetFirstCustomAttribute<T>(this PropertyInfo propertyInfo, bool inherit) where T : System.Attribute
            {
                var attributes = propertyInfo.GetCustomAttributes(typeof(T), inherit);
                // When several attributes match, only the first element that GetCustomAttributes
                // returns is used. With no match, default(T) is null, because T is constrained to
                // Attribute, a class.
                if (attributes.Length > 0)
                {
                    return (T)attributes[0];
                }
            
                return default(T);
            }
        
            public static T GetFirstCustomAttribute<T>(this FieldInfo fieldInfo) where T : System.Attribute
            {
                return GetFirstCustomAttribute<T>(fieldInfo, true);
            }

            public static T GetFirstCustomAttribute<T>(this FieldInfo fieldInfo, bool inherit) where T : System.Attribute
            {
                var attributes = fieldInfo.GetCustomAttributes(typeof(T), inherit); 
                if (attributes.Length > 0)
                {
                    return (T)attributes[0];
                }

                return default(T);
            }

        #endregion
    
    }
}
