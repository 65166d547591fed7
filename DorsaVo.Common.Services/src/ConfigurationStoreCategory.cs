/*
 * Describes one named category of the configuration store: a required name, an optional
 * description, an encrypted flag that defaults to false, and the value elements nested directly
 * inside it. The static constructor builds the property descriptors once for the type. The
 * accessors read and write them through the base indexer, and GetValueIndex scans Values for a
 * position by name.
 */
using System.Configuration;
/////////////////////////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    public class ConfigurationStoreCategory : System.Configuration.ConfigurationElement
    {
        #region Constructor
        public ConfigurationStoreCategory() : base()
        {
        }
        #endregion

        #region ConfigurationElement Properties
        private static ConfigurationProperty description;
        private static ConfigurationProperty encrypted;
        private static ConfigurationProperty name;
        private static ConfigurationPropertyCollection properties;
        private static ConfigurationProperty values;
        /// <summary>
        /// Every descriptor must be added to the shared collection that Properties returns, or the
        /// base indexer will not recognise it.
        /// </summary>
        static ConfigurationStoreCategory()
        {
            name = new ConfigurationProperty("name", typeof(System.String), null, ConfigurationPropertyOptions.IsRequired);
            description = new ConfigurationProperty("description", typeof(System.String), null, ConfigurationPropertyOptions.None);
            encrypted = new ConfigurationProperty("encrypted", typeof(System.Boolean), false, ConfigurationPropertyOptions.None);
            // The empty name lets value elements sit directly inside the category element instead
            // of under a wrapper element.
            values = new ConfigurationProperty(string.Empty, typeof(ConfigurationStoreValues), null, ConfigurationPropertyOptions.IsDefaultCollection); //values are default collection
            ConfigurationStoreCategory.properties = new ConfigurationPropertyCollection();
            ConfigurationStoreCategory.properties.Add(name);
            ConfigurationStoreCategory.properties.Add(description);
            ConfigurationStoreCategory.properties.Add(encrypted);
            ConfigurationStoreCategory.properties.Add(values);
        }

        public string Description
        {
            get { return (string)base[description]; }
            set { base[description] = value; }
        }

        public bool Encrypted
        {
            // Falls back to false if the stored value is null; the declared default is already
            // false.
            get { return ((base[encrypted] == null) ? false : (bool)base[encrypted]); }
            set { base[encrypted] = value; }
        }

        public string Name
        {
            get { return (string)base[name]; }
            set { base[name] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return ConfigurationStoreCategory.properties; }
        }

        public ConfigurationStoreValues Values
        {
            get { return (ConfigurationStoreValues)base[values]; }
        }
        #endregion

        #region Public Methods
        public int GetValueIndex(string valueName)
        {
            ConfigurationStoreValue keyElement = null;
            // Linear scan in collection order with a case-sensitive ordinal comparison, and the
            // first match wins. With values "a" and "b", a request for "b" returns 1, one for "B"
            // returns -1, and an empty collection returns -1.
            for (int i = 0; i < Values.Count; i++)
            {
                keyElement = Values[i];
                if (keyElement != null)
                {
                    if (keyElement.Name == valueName)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        #endregion
    }
}
