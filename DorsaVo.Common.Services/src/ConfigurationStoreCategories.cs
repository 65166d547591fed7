/*
 * Exposes the category entries of the configuration store section as a keyed collection. The
 * configuration system builds one ConfigurationStoreCategory per category element through
 * CreateNewElement and files it under its Name via GetElementKey. The indexers, Add and RemoveAt
 * wrap the matching base collection calls.
 */
using System.Configuration;
/////////////////////////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    public class ConfigurationStoreCategories : System.Configuration.ConfigurationElementCollection
    {
        #region Constructor
        public ConfigurationStoreCategories() : base()
        {
        }
        #endregion

        #region ConfigurationElementCollection Properties
        public override ConfigurationElementCollectionType CollectionType
        {
            // BasicMap means categories appear directly as category elements, with no add, remove
            // or clear directives.
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "category"; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            // A fresh empty collection is returned on each call, so the collection element
            // declares no attributes of its own.
            get { return new ConfigurationPropertyCollection(); }
        }
        #endregion

        #region Public Methods
        public ConfigurationStoreCategory this[int index]
        {
            get { return (ConfigurationStoreCategory)BaseGet(index); }
        }

        public new ConfigurationStoreCategory this[string name]
        {
            // Lookup is by the Name key, and an unknown name gives null from BaseGet.
            get { return (ConfigurationStoreCategory)BaseGet(name); }
        }

        public new void Add(ConfigurationStoreCategory item)
        {
            BaseAdd(item);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ConfigurationStoreCategory();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return (element as ConfigurationStoreCategory).Name;
        }
        #endregion
    }
}
