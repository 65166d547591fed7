/*
 * Looks up localized values in the strongly typed resource class that sits in the same assembly as
 * a given type, and converts the stored object into the requested type. Get and Contains both go
 * through GetResource, which finds the resource class with GetAssemblyResourcePropertyClass and
 * then asks a ResourceManager for the key. Found classes are remembered in a static map shared by
 * all instances and subclasses. Conversion tries a direct cast, then the target type's
 * TypeConverter, then byte array to string, and GetFormatedString passes the fetched string to
 * NamedFormatHelper.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class LocalizationResource: DorsaVo.Common.Interface.ILocalization
    {
        /// <summary>
        /// Format arguments are the assembly full name, the category and the key.
        /// </summary>
        private const string CouldNotFindResource = "Could not find resource in calling assembly: {0} category: {1} -- Looking for key: {2}.";
        protected ILogger logger;
	    public LocalizationResource(ILogger logger)
        {
            this.logger = logger;
        }
        /// <summary>
        /// Static, so every instance and LocalizationResourceMerged share it; here the key is the
        /// assembly name (plus "::category" when given) and the value is the resource class's full
        /// name, so the assembly scan runs once per key.
        /// </summary>
        protected static Dictionary<string, string> listOfAssemblyResourcePropertyClasses = new Dictionary<string, string>();
        public bool Contains<T>(string key, Type type)
        {
            return Contains<T>(key, string.Empty, type);
        }

        /// <summary>
        /// True when Get&lt;T&gt; could return the value as a T, either as it is or through
        /// CanConvert. A missing key gives false, but with no resource class GetResource returns
        /// the key string itself, so Contains&lt;string&gt; is then true.
        /// </summary>
        public bool Contains<T>(string key, string category, Type type)
        {
            var resource = GetResource(key, type, category);
            if (resource == null)
                return false;
            Type resourceType = resource.GetType();
            if (typeof(T).IsAssignableFrom(resourceType))
            {
                return true; // yup -- same types
            }
            return CanConvert<T>(resource);
            
        }

        public T Get<T>(string key, Type type)
        {
            return Get<T>(key, string.Empty, type);
        }

        /// <summary>
        /// Falls back to default(T) when nothing is found or no conversion applies, and the latter
        /// is only logged. For string, a missing key yields text built from the key by GetObject,
        /// and a missing resource class yields the key itself.
        /// </summary>
        public T Get<T>(string key, string category, Type type)
        {
            T value = default(T);
            var resource = GetObject<T>(key, type, category);
            if (resource != null)
            {
                Type resourceType = resource.GetType();
                if (typeof(T).IsAssignableFrom(resourceType))
                {
                    value=(T)resource;
                }
                else if (CanConvertViaTypeConverter<T>(resource))
                {
                    value = ConvertViaTypeConverter<T>(resource);
                }
                else if (IsByteArrayToString<T>(resource))
                {
                    value = ConvertByteArrayToString<T>(resource);
                }
                else
                {
                    if (logger != null)
                        logger.Log(string.Format("Unable to convert resource {0}.{1} key {2} out of resource type {3} into type {4}", type.Namespace, type.Name, key, resourceType, typeof(T)), LoggerLevel.Info);
                }
            }
            return value;
        }

        public string GetFormatedString(string key, Type type)
        {
            string originalString = Get<string>(key, string.Empty, type);
            return ResolveNamedFormatParameters(originalString);
        }

        public string GetFormatedString(string key, string category, Type type)
        {
            string originalString = Get<string>(key, category, type);
            return ResolveNamedFormatParameters(originalString);
        }

        public string ResolveNamedFormatParameters(string originalString)
        {
            return NamedFormatHelper.ResolveNamedFormatParameters(originalString);
        }

        public string ResolveNamedFormatParameters(string originalString, Product product)
        {
            return NamedFormatHelper.ResolveNamedFormatParameters(originalString, product);
        }
        /// <summary>
        /// Virtual so a subclass can use another naming rule. Example: a type in assembly
        /// DorsaVo.Common with category Eventing gives cache key DorsaVo.Common::Eventing and
        /// suffix Properties.EventingResources.
        /// </summary>
        protected virtual Type GetAssemblyResourcePropertyClass(Type type, string category)
        {
            if (type == null)
            {
                EventBroker.Log("Expected a non-null resource type", LoggerLevel.Info);
                return null;
            }
            Assembly assembly = type.Assembly;
            if (assembly == null)
            {
                EventBroker.Log(String.Format("Could not find assembly of type {0}.", type), LoggerLevel.Info);
                return null;
            }
            string assemblyName = assembly.GetName().Name;
            if (!string.IsNullOrEmpty(category))
            {
                assemblyName = string.Format("{0}::{1}", assemblyName, category);
            }
            // A cached name is resolved again with assembly.GetType, which avoids scanning every
            // type.
            if (listOfAssemblyResourcePropertyClasses.ContainsKey(assemblyName))
            {
                string fullTypeName;
                if (listOfAssemblyResourcePropertyClasses.TryGetValue(assemblyName, out fullTypeName))
                {
                    return assembly.GetType(fullTypeName);
                }
            }
            string suffix;
            if (string.IsNullOrEmpty(category))
            {
                suffix = "Properties.Resources";
            }
            else
            {
                suffix = string.Format("Properties.{0}Resources", category);
            }
            // The order of GetTypes decides which type wins when more than one full name ends with
            // the suffix.
            foreach (Type t in assembly.GetTypes())
            {
                if (t.FullName.EndsWith(suffix))
                {
                    // The check keeps Add from throwing when the key is already present.
                    if (!listOfAssemblyResourcePropertyClasses.ContainsKey(assemblyName))
                        listOfAssemblyResourcePropertyClasses.Add(assemblyName, t.FullName);
                    return t;
                }
            }
            return null;
        }

        private bool CanConvert<T>(object resource)
        {
            if (CanConvertViaTypeConverter<T>(resource))
                return true;
            return IsByteArrayToString<T>(resource);
        }

        private bool CanConvertViaTypeConverter<T>(object resource)
        {
            Type type = typeof(T);
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            return converter.CanConvertFrom(resource.GetType());
        }

        private T ConvertByteArrayToString<T>(object resource)
        {
            object converted = StringHelper.FromByteArray((byte[])resource);
            return (T)converted;
        }

        private T ConvertViaTypeConverter<T>(object resource)
        {
            Type type = typeof(T);
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            T converted = (T)converter.ConvertFrom(resource);
            return converted;
        }

        private object GetObject<T>(string key, Type type, string category)
        {
            object resource = GetResource(key, type, category);
            if (resource == null)
            {
                if (logger != null)
                    logger.Log(string.Format(CouldNotFindResource, type.Assembly.FullName, category, key), LoggerLevel.Info);

                // Only string results get this replacement for a missing key; other types get null
                // and so default(T) in Get.
                if (typeof(T).Equals(typeof(string)))
                    return StringHelper.SentenceFromCamelCapped(key);
            }
            return resource;
        }

        private object GetResource(string key, Type type, string category)
        {
            System.Type resourceType = GetAssemblyResourcePropertyClass(type, category);
            if (resourceType == null)
            {
                if (logger != null)
                    logger.Log(string.Format(CouldNotFindResource, type.Assembly.FullName, category, key), LoggerLevel.Info);
                // Returning the key means a string lookup shows the key rather than nothing when
                // no resource class matches.
                return key;
            }
            // A new ResourceManager is made on each lookup; only the class search is cached.
            ResourceManager resourceManager = new ResourceManager(resourceType);
            return resourceManager.GetObject(key);
        }

        /// <summary>
        /// Qualifies only when the target is string and the resource is a byte[];
        /// StringHelper.FromByteArray does the conversion.
        /// </summary>
        private bool IsByteArrayToString<T>(object resource)
        {
            if (typeof(T).Equals(typeof(string)))
                return resource.GetType().Equals(typeof(Byte[])); ;
            return false;
        }
    }
}
