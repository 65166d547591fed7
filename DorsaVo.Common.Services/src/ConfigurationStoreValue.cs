/*
 * Describes one entry of a configuration store category: a required name with an optional
 * description, value and type name, all held as strings. The static constructor creates the four
 * descriptors once and registers them in the shared collection that Properties returns. Every
 * accessor reads or writes through the base indexer with one of those descriptors.
 */
using System.Configuration;
using System;
/////////////////////////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    public class ConfigurationStoreValue : System.Configuration.ConfigurationElement
    {
        #region Constructor
        public ConfigurationStoreValue() : base()
        {
        }
        #endregion

        #region ConfigurationElement Properties
        private static ConfigurationProperty description;
        private static ConfigurationProperty genericType;
        private static ConfigurationProperty genericValue;
        private static ConfigurationProperty name;
        private static ConfigurationPropertyCollection properties;

        /// <summary>
        /// Runs once before the type is first used; a descriptor not added here would be rejected
        /// by the base indexer.
        /// </summary>
        static ConfigurationStoreValue()
        {
            // name
            name = new ConfigurationProperty("name", typeof(System.String), null, ConfigurationPropertyOptions.IsRequired);
            // description
            description = new ConfigurationProperty("description", typeof(System.String), null, ConfigurationPropertyOptions.None);
            // genericValue
            genericValue = new ConfigurationProperty("genericValue", typeof(System.String), null, ConfigurationPropertyOptions.None);
            // genericType
            genericType = new ConfigurationProperty("genericType", typeof(System.String), null, ConfigurationPropertyOptions.None);
            // Create my properties
            properties = new ConfigurationPropertyCollection();
            properties.Add(name);
            properties.Add(description);
            properties.Add(genericValue);
            properties.Add(genericType);
        }

        public string Description
        {
            get { return (string)base[description]; }
            set { base[description] = value; }
        }

        public string GenericType
        {
            get { return (string)base[genericType]; }
            set { base[genericType] = value; }
        }

        /// <summary>
        /// Kept as raw text; nothing in this class converts it using GenericType.
        /// </summary>
        public string GenericValue
        {
            get { return (string)base[genericValue]; }
            set { base[genericValue] = value; }
        }

        /// <summary>
        /// Used as the element's key by ConfigurationStoreValues and matched by GetValueIndex on
        /// the owning category.
        /// </summary>
        public string Name
        {
            get { return (string)base[name]; }
            set { base[name] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return properties; }
        }
        #endregion
    }
}
