using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public static class ConfigurationStoreHelper
    {
        /// <summary>
        /// Gives an empty list when the store's file does not exist. Otherwise it gives one item
        /// per value element, for each category of each store whose name starts with "DorsaVo".
        /// </summary>
        internal static List<ConfigurationItem> GetConfigurationEntries(ConfigurationStoreType type, IConfigurationStore configurationStore)
        {
            List<ConfigurationItem> configurationItems = new List<ConfigurationItem>();

            string xmlFileName = configurationStore.ConfigurationLocation(type);

            if (File.Exists(xmlFileName))
            {
                XDocument document = XDocument.Load(configurationStore.ConfigurationLocation(type));

                List<string> storeNameList = GetStoreNameList(document);

                foreach (string storeName in storeNameList)
                {
                    List<string> categoryNameList = GetCategoryNameList(document, storeName);

                    foreach (string categoryName in categoryNameList)
                    {
                        AddCategoryEntries(document, type, storeName, categoryName, configurationItems);
                    }
                }
            }

            return configurationItems;
        }

        /// <summary>
        /// Categories that cannot be found add nothing. Every value element must carry name,
        /// genericValue and genericType attributes (as ConfigurationStoreValue writes them), and a
        /// missing one throws a NullReferenceException.
        /// </summary>
        private static void AddCategoryEntries(XDocument document, ConfigurationStoreType configurationType, string storeName, string categoryName, List<ConfigurationItem> configurationItems)
        {
            XElement category = ConfigurationStoreHelper.GetCategory(document, storeName, categoryName);

            if (category != null)
            {
                var items = from e in category.Elements("value")
                            let o = new ConfigurationItem()
                                                {
                                                    Configuration = configurationType.ToString(),
                                                    Store = storeName,
                                                    Category = categoryName,

                                                    Name = e.Attribute("name").Value,
                                                    Value = e.Attribute("genericValue").Value,
                                                    Type = e.Attribute("genericType").Value
                                              }
                            select o;

                configurationItems.AddRange(items.ToList());
            }
        }

        /// <summary>
        /// Only the first category with a matching name is used. Because the name list keeps
        /// duplicates, a repeated category name adds that first category's values once per repeat.
        /// </summary>
        private static XElement GetCategory(XDocument document, string storeName, string categoryName)
        {
            XElement store = document.Root.Element(storeName);

            var items = from e in store.Elements("category")
                        where e.Attribute("name").Value.Equals(categoryName)
                        select e;

            if (items.Count() > 0)
                return items.ElementAt(0);

            return null;
        }

        private static List<string> GetCategoryNameList(XDocument document, string storeName)
        {
            XElement store = document.Root.Element(storeName);

            var items = from e in store.Elements("category")
                        select e.Attribute("name").Value;

            List<string> results = items.ToList();

            return results;
        }

        /// <summary>
        /// The stores are the sections declared under configSections whose section type is the
        /// store's own (its name starts with "DorsaVo", case-sensitive); a section without a name
        /// or type attribute throws.
        /// </summary>
        private static List<string> GetStoreNameList(XDocument document)
        {
            XElement root = document.Root.Element("configSections");

            var items = from e in root.Elements("section")
                        where e.Attribute("type").Value.StartsWith("DorsaVo")
                        select e.Attribute("name").Value;

            List<string> results = items.ToList();

            return results;
        }
    }
}
