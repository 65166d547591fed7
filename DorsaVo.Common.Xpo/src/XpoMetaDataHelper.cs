using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;
using DorsaVo.Common.Tools;
using DevExpress.Xpo.DB;

namespace DorsaVo.Common.Xpo
{
    /// <summary>
    /// Reads XPO class metadata to list persistent members, reference members and string sizes.
    /// </summary>
    public static class XpoMetaDataHelper
    {
        #region Persistant Member Name Resolution
        /// <summary>
        /// Gets a list of all the persistent properties for the xpo meta data.
        /// </summary>
        /// <param name="xpoInfo">The xpo info.</param>
        /// <returns>
        /// List of persitent property names
        /// </returns>
        public static List<string> GetPersistantPropertyNames(XPClassInfo xpoInfo)
        {
            return GetPersistantPropertyNames(xpoInfo, false);
        }

        /// <summary>
        /// Gets the persistant property names.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="session">The session.</param>
        /// <returns>List of persitent property names</returns>
        public static List<string> GetPersistantPropertyNames(Type objectType, Session session)
        {
            return GetPersistantPropertyNames(objectType, session, false);
        }

        /// <summary>
        /// Gets a list of all the persistent properties for the xpo meta data.
        /// </summary>
        /// <param name="xpoInfo">The xpo info.</param>
        /// <param name="recursive">If recursive, then referenceTypes will be recursively called.</param>
        /// <returns>List of persitent property names</returns>
        public static List<string> GetPersistantPropertyNames(XPClassInfo xpoInfo, bool recursive)
        {
            GuardAgainst.ArgumentIsNull(xpoInfo, "xpoInfo");

            ArrayList processed = new ArrayList();
            return GetPersistantPropertyNames(xpoInfo, recursive, processed);
        }
        
        /// <summary>
        /// Gets the persistant property names.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="session">The session.</param>
        /// <param name="recursive">if set to <c>true</c> then reference types will be recursively called.</param>
        /// <returns>
        /// List of persitent property names
        /// </returns>
        /// <exception cref="ArgumentNullException">session</exception>
        public static List<string> GetPersistantPropertyNames(Type objectType, Session session, bool recursive)
        {
            GuardAgainst.ArgumentIsNull(session, "session");
            GuardAgainst.ArgumentIsNull(objectType, "objectType");

            // A type the dictionary cannot describe yields an empty list instead of an error.
            XPClassInfo xpoInfo = session.Dictionary.GetClassInfo(objectType);
            if (xpoInfo != null)
                return GetPersistantPropertyNames(xpoInfo, recursive);

            return new List<string>();
        }
        #endregion Persistant Member Name Resolution

        #region Property Reflection Related
        /// <summary>
        /// Determines whether the supplied type is a persistant object in the session data.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="session">The session.</param>
        public static bool IsClassPersistant(Type objectType, Session session)
        {
            // Here session and objectType are not guarded, unlike GetPersistantPropertyNames. A
            // type without class info counts as not persistent.
            XPClassInfo xpoInfo = session.Dictionary.GetClassInfo(objectType);

            bool retValue = (xpoInfo != null) && xpoInfo.IsPersistent;
            return retValue;
        }

        /// <summary>
        /// Determines whether the supplied property name is a persisted property in the class.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="session">The session.</param>
        /// <returns></returns>
        public static bool IsPropertyPersistant(Type objectType, string propertyName, Session session)
        {
            bool retValue = false;

            // Only the direct, non-recursive names are searched, so a dotted path such as
            // "Customer.Name" is never found.
            List<string> persistantPropertyNames = GetPersistantPropertyNames(objectType, session);
            retValue = persistantPropertyNames.Contains(propertyName);

            return retValue;
        }
        #endregion Property Reflection Related

        #region Persistant Meta Data Related
        /// <summary>
        /// Determines whether the specified field name indicates a reference to an Xpo Object.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="dataLayer">The data layer to be used.</param>
        /// <returns>
        /// <c>true</c> if the specified field name is a reference; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsReferenceProperty(Type type, string fieldName, IDataLayer dataLayer)
        {
            // A short-lived session is opened just for the metadata lookup and disposed
            // afterwards.
            using (Session session = new Session(dataLayer))
            {
                return IsReferenceProperty(type, fieldName, session);
            }
        }

        /// <summary>
        /// Determines whether the specified field name indicates a reference to an Xpo Object.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="session">The session.</param>
        /// <returns><c>true</c> if the specified field name is a reference; otherwise, <c>false</c>.</returns>
        public static bool IsReferenceProperty(Type type, string fieldName, Session session)
        {
            XPClassInfo xpoClassInfo = session.Dictionary.GetClassInfo(type);
            if (xpoClassInfo == null)
                return false;

            XPMemberInfo memberInfo = xpoClassInfo.FindMember(fieldName);
            if (memberInfo == null)
                return false;

            // A member counts as a reference only when XPO gives it a reference type; unknown
            // classes or members give false.
            return (memberInfo.ReferenceType != null);
        }
        #endregion Persistant Meta Data Related

        #region For DataTable Output
        /// <summary>
        /// Gets the maximum length for a given property of an Xpo Object.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="session">The session.</param>
        /// <returns>size of the field.  if unknown 255 is returned</returns>
        public static int GetMaxLength(Type type, string fieldName, Session session)
        {
            // Each lookup that finds nothing falls back to 255 as the assumed default XPO string
            // size, so unknown fields never fail.
            XPClassInfo xpoInfo = session.Dictionary.GetClassInfo(type);
            if (xpoInfo == null)
                return 255;// Return the default size of an Xpo String Field

            XPMemberInfo xpoMemberInfo = xpoInfo.FindMember(fieldName);
            if (xpoMemberInfo == null)
                return 255;// Return the default size of an Xpo String Field

            SizeAttribute sizeAttribute = xpoMemberInfo.FindAttributeInfo(typeof(SizeAttribute)) as SizeAttribute;
            if (sizeAttribute == null)
                return 255;// Return the default size of an Xpo String Field

            return sizeAttribute.Size;
        }

        /// <summary>
        /// Gets the maximum length for a given property of an Xpo Object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="session">The session.</param>
        /// <returns></returns>
        public static int GetMaxLength<T>(string fieldName, Session session)
        {
            return GetMaxLength(typeof(T), fieldName, session);
        }
        #endregion For DataTable Output

        #region private
        private static List<string> GetPersistantPropertyNames(XPClassInfo xpoInfo, bool recursive, ArrayList processed)
        {
            // A class is not expanded again while it is already on the current path. This stops
            // endless recursion on cyclic references, while a class reached through another path
            // still adds its nested names.
            if (processed.Contains(xpoInfo))
                return new List<string>();

            processed.Add(xpoInfo);
            List<string> propertyNames = new List<string>();

            foreach (XPMemberInfo info in xpoInfo.PersistentProperties)
            {
                // Service fields are skipped, so internal columns do not appear in the names.
                if (info is ServiceField)
                    continue;

                if (info.IsPersistent)
                {
                    propertyNames.Add(info.Name);

                    if (info.ReferenceType != null)
                    {
                        if (recursive)
                        {
                            List<string> referencedMembers = GetPersistantPropertyNames(info.ReferenceType, recursive, processed);
                            foreach (string referencedMember in referencedMembers)
                            {
                                // Nested names are prefixed with the member path. For example a
                                // reference Customer with member Name gives "Customer.Name".
                                propertyNames.Add(String.Format("{0}.{1}", info.Name, referencedMember));
                            }
                        }
                    }
                }
            }

            if (recursive)
            {
                // Collection members are expanded only when recursive, and the collection name
                // itself is not listed, only its prefixed element members.
                foreach (XPMemberInfo collectionMemberInfo in xpoInfo.CollectionProperties)
                {
                    List<string> referencedMembers = GetPersistantPropertyNames(collectionMemberInfo.CollectionElementType, recursive, processed);
                    foreach (string referencedMember in referencedMembers)
                    {
                        propertyNames.Add(String.Format("{0}.{1}", collectionMemberInfo.Name, referencedMember));
                    }
                }
            }

            processed.Remove(xpoInfo);
            return propertyNames;
        }
        #endregion
    }
}
