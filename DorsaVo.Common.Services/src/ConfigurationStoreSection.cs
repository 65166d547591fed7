/*
 * Maps the configuration store section: an optional description attribute plus category elements
 * held directly inside the section. Property descriptors are built once in the static constructor
 * and shared by every instance through Properties. The Categories collection builds
 * ConfigurationStoreCategory elements, each holding its own values, so the tree runs section,
 * categories, values.
 */
using System.Configuration;
/////////////////////////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    public class ConfigurationStoreSection : ConfigurationSection
    {
        #region Constructor
        public ConfigurationStoreSection() : base()
        {
        }
        #endregion

        #region ConfigurationSection Properties
        private static ConfigurationProperty categories;
        private static ConfigurationProperty description;
        private static ConfigurationPropertyCollection properties;
        static ConfigurationStoreSection()
        {
            description = new ConfigurationProperty("description", typeof(System.String), null, ConfigurationPropertyOptions.None);
            // An empty name with IsDefaultCollection places the category elements straight inside
            // the section element.
            categories = new ConfigurationProperty(string.Empty, typeof(ConfigurationStoreCategories), null, ConfigurationPropertyOptions.IsDefaultCollection); //categories are default collecton
            properties = new ConfigurationPropertyCollection();
            properties.Add(description);
            properties.Add(categories);
        }

        /// <summary>
        ///  Get the Configuration Store categories
        /// </summary>
        public ConfigurationStoreCategories Categories
        {
            get { return (ConfigurationStoreCategories)base[categories]; }
        }

        /// <summary>
        /// Gets or Sets description of the config store
        /// </summary>
        public string Description
        {
            get { return (string)base[description]; }
            set { base[description] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            // Returns the static collection, so the base indexer accepts the two descriptors
            // registered above.
            get { return properties; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the position of the first category whose Name equals categoryName exactly, or -1
        /// when none matches or there are no categories. The position can be passed to the integer
        /// indexer of Categories.
        /// </summary>
        public int GetCategoryIndex(string categoryName)
        {
            var namespaceElement = default(ConfigurationStoreCategory);
            for (int i = 0; i < Categories.Count; i++)
            {
                namespaceElement = Categories[i];
                if (namespaceElement != null)
                {
                    if (namespaceElement.Name == categoryName)
                    {
                        return i;
                    }
                }
            }
            return -1;
        } 
        #endregion
        //////////////////////////////////////// 
    }
}
