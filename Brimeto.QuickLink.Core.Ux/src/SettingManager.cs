// Stands in for the missing ISettingManager service: named company and personal settings, saved to and refreshed from the configuration store.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services.Ux
{
    /// <summary>
    /// Settings are added by name with their scope and default value. Company settings are kept in
    /// the shared product store and personal ones in the user's product store, one value each in
    /// the "Settings" category. A name that was never added reads as the default of the type asked
    /// for.
    /// </summary>
    public class SettingManager : ISettingManager
    {
        private const string SettingsCategory = "Settings";

        private readonly IConfigurationStore configurationStore;
        private readonly Dictionary<string, SettingItem> settings = new Dictionary<string, SettingItem>(StringComparer.OrdinalIgnoreCase);

        public SettingManager(IConfigurationStore configurationStore)
        {
            this.configurationStore = configurationStore;
        }

        public Type CompanySettingType { get; set; }

        public void Add(string name, SettingType type, object value)
        {
            settings[name] = new SettingItem(name, type, value);
        }

        public bool Contains(string name)
        {
            return settings.ContainsKey(name);
        }

        public object Get(string name)
        {
            SettingItem item;
            return settings.TryGetValue(name, out item) ? item.Value : null;
        }

        public T Get<T>(string name)
        {
            object value = Get(name);
            if (value is T)
            {
                return (T)value;
            }

            if (value != null)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                if (converter.CanConvertFrom(value.GetType()))
                {
                    return (T)converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
                }
            }

            return default(T);
        }

        public SettingType GetType(string name)
        {
            SettingItem item;
            return settings.TryGetValue(name, out item) ? item.Type : SettingType.Invalid;
        }

        public void Refresh()
        {
            Refresh(SettingType.Company);
            Refresh(SettingType.Personal);
        }

        /// <summary>
        /// A stored text is turned back into the type of the value the setting holds; settings
        /// with nothing stored keep their value.
        /// </summary>
        public void Refresh(SettingType type)
        {
            foreach (SettingItem item in settings.Values)
            {
                if (item.Type != type)
                {
                    continue;
                }

                string text;
                if (configurationStore.TryRead<string>(GetStoreType(type), SettingsCategory, item.Name, out text))
                {
                    Type valueType = item.Value == null ? typeof(string) : item.Value.GetType();
                    item.Value = TypeDescriptor.GetConverter(valueType).ConvertFromInvariantString(text);
                }
            }
        }

        public void Save()
        {
            Save(SettingType.Company);
            Save(SettingType.Personal);
        }

        public void Save(SettingType type)
        {
            foreach (SettingItem item in settings.Values)
            {
                if (item.Type != type || item.Value == null)
                {
                    continue;
                }

                string text = TypeDescriptor.GetConverter(item.Value.GetType()).ConvertToInvariantString(item.Value);
                configurationStore.Write<string>(GetStoreType(type), SettingsCategory, item.Name, text);
            }
        }

        public bool Set(string name, object value)
        {
            SettingItem item;
            if (!settings.TryGetValue(name, out item))
            {
                return false;
            }

            item.Value = value;
            return true;
        }

        /// <summary>
        /// The login dialog reads this flag from the working folder before any setting is loaded,
        /// so the company's choice is copied there.
        /// </summary>
        public void WriteLocalBootstrapPasswordSetting()
        {
            configurationStore.Write<bool>(ConfigurationStoreType.WorkingFolder, "LoginBootstrap", "SavePassword", Get<bool>(CommonSettingNames.CompanyAllowUserToSavePassword));
        }

        private static ConfigurationStoreType GetStoreType(SettingType type)
        {
            return type == SettingType.Company ? ConfigurationStoreType.SharedProduct : ConfigurationStoreType.UserProduct;
        }
    }
}
