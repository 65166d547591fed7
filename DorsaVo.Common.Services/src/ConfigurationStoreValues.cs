/*
 * Holds the value elements of one category as a collection keyed by each value's Name. It creates
 * ConfigurationStoreValue instances while the configuration is read, and offers typed indexers
 * plus Add and RemoveAt over the base collection methods.
 */
using System.Configuration;
/////////////////////////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    public class ConfigurationStoreValues : System.Configuration.ConfigurationElementCollection
    {
        #region Constructor
        public ConfigurationStoreValues() : base()
        {
        }
        #endregion

        #region ConfigurationElementCollection Properties
        public override ConfigurationElementCollectionType CollectionType
        {
            // BasicMap lets entries appear simply as value elements inside the category, without
            // add, remove or clear directives.
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "value"; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return new ConfigurationPropertyCollection(); }
        }
        #endregion

        #region Public Methods
        public ConfigurationStoreValue this[int index]
        {
            // Positions follow collection order, so an index from GetValueIndex on the owning
            // category can be used here.
            get { return (ConfigurationStoreValue)BaseGet(index); }
        }

        public new ConfigurationStoreValue this[string name]
        {
            get { return (ConfigurationStoreValue)BaseGet(name); }
        }

        public new void Add(ConfigurationStoreValue item)
        {
            BaseAdd(item);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ConfigurationStoreValue();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the Name attribute, which the string indexer passes to BaseGet for
            // lookup.
            return (element as ConfigurationStoreValue).Name;
        }
        #endregion
    }
}
