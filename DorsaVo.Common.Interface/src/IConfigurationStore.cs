/*
 * Declares a configuration store in which a setting is addressed by a ConfigurationStoreType, then
 * a store name, a category name and a value name. Every member takes the ConfigurationStoreType
 * first, so one implementation can serve several kinds of store side by side. Most operations come
 * in pairs: one overload names the store and one leaves it out. DefaultStoreName is the only store
 * name the interface itself exposes. Creation, existence checks, deletion and descriptions exist
 * for stores, categories and values. Typed Read, TryRead, Write and Initialize act on single
 * values, with separate members for string lists and app settings.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion Using Directives

    public interface IConfigurationStore
    {
        string DefaultStoreName { get; }

        bool CategoryExists(ConfigurationStoreType type, string storeName, string categoryName);

        bool CategoryExists(ConfigurationStoreType type, string categoryName);

        bool ConfigurationExists(ConfigurationStoreType type);

        /// <summary>
        /// ConfigurationLocation and the two ConfigurationLocationPath overloads each return a
        /// string for one ConfigurationStoreType; only the second path overload lets the caller
        /// choose whether a trailing path delimiter is included.
        /// </summary>
        string ConfigurationLocation(ConfigurationStoreType type);

        string ConfigurationLocationPath(ConfigurationStoreType type);

        string ConfigurationLocationPath(ConfigurationStoreType type, bool includeTrailingPathDelimiter);

        /// <summary>
        /// The fullest CreateCategory overload; the shorter ones below drop storeName, encrypted or
        /// description, and the encrypted flag has a matching reader, GetCategoryEncrypted,
        /// addressed by the same names.
        /// </summary>
        bool CreateCategory(ConfigurationStoreType type, string storeName, string categoryName, string description, bool encrypted);

        bool CreateCategory(ConfigurationStoreType type, string storeName, string categoryName, string description);

        bool CreateCategory(ConfigurationStoreType type, string categoryName, string description, bool encrypted);

        bool CreateCategory(ConfigurationStoreType type, string categoryName, string description);

        bool CreateCategory(ConfigurationStoreType type, string categoryName);

        /// <summary>
        /// CreateConfiguration, ConfigurationExists and DeleteConfiguration act on the whole
        /// configuration of one ConfigurationStoreType and take no store or category name.
        /// </summary>
        bool CreateConfiguration(ConfigurationStoreType type);

        bool CreateStore(ConfigurationStoreType type, string name, string description);

        bool CreateStore(ConfigurationStoreType type, string name);

        bool CreateStore(ConfigurationStoreType type);

        bool CreateValue(ConfigurationStoreType type, string storeName, string categoryName, string name, string description);

        bool CreateValue(ConfigurationStoreType type, string storeName, string categoryName, string name);

        bool CreateValue(ConfigurationStoreType type, string categoryName, string name);

        bool DeleteCategory(ConfigurationStoreType type, string storeName, string categoryName);

        bool DeleteCategory(ConfigurationStoreType type, string categoryName);

        bool DeleteConfiguration(ConfigurationStoreType type);

        bool DeleteStore(ConfigurationStoreType type, string storeName);

        bool DeleteStore(ConfigurationStoreType type);

        bool DeleteValue(ConfigurationStoreType type, string storeName, string categoryName, string name);

        bool DeleteValue(ConfigurationStoreType type, string categoryName, string name);

        string GetCategoryDescription(ConfigurationStoreType type, string categoryName);

        string GetCategoryDescription(ConfigurationStoreType type, string storeName, string categoryName);

        bool GetCategoryEncrypted(ConfigurationStoreType type, string categoryName);

        bool GetCategoryEncrypted(ConfigurationStoreType type, string storeName, string categoryName);

        string GetStoreDescription(ConfigurationStoreType type);

        string GetStoreDescription(ConfigurationStoreType type, string storeName);

        string GetValueDescription(ConfigurationStoreType type, string storeName, string categoryName, string valueName);

        string GetValueDescription(ConfigurationStoreType type, string categoryName, string valueName);

        /// <summary>
        /// Refresh returns void, so a caller learns of no failure through its result.
        /// </summary>
        void Refresh(ConfigurationStoreType type, string storeName);

        List<ConfigurationItem> GetConfigurationEntries(ConfigurationStoreType type);

        /// <summary>
        /// Initialize returns void, unlike Write, which returns bool, so a caller cannot tell from
        /// the result whether the value was stored.
        /// </summary>
        void Initialize<T>(ConfigurationStoreType type, string categoryName, string name, T value);

        void Initialize<T>(ConfigurationStoreType type, string storeName, string categoryName, string name, T value);

        /// <summary>
        /// Read returns a T and takes a defaultValue of the same T, so that default fixes the type
        /// argument; TryRead instead reports through a bool and hands the value out through an out
        /// parameter.
        /// </summary>
        T Read<T>(ConfigurationStoreType type, string categoryName, string name, T defaultValue);

        T Read<T>(ConfigurationStoreType type, string storeName, string categoryName, string name, T defaultValue);

        /// <summary>
        /// ReadAppSetting, TryReadAppSetting and WriteAppSetting take a name with no store or
        /// category, so app settings sit outside the store and category levels.
        /// </summary>
        string ReadAppSetting(ConfigurationStoreType type, string name, string defaultValue);

        /// <summary>
        /// The caller supplies the List&lt;string&gt;; since the method returns only a bool, read
        /// entries can reach the caller only through that same list object.
        /// </summary>
        bool ReadStringList(ConfigurationStoreType type, string categoryName, string name, List<string> value);

        bool ReadStringList(ConfigurationStoreType type, string storeName, string categoryName, string name, List<string> value);

        bool StoreExists(ConfigurationStoreType type, string storeName);

        bool StoreExists(ConfigurationStoreType type);

        /// <summary>
        /// Takes a whole IProductInformation rather than a Product value.
        /// </summary>
        void SwitchToDifferentProduct(IProductInformation productInformation);

        bool TryRead<T>(ConfigurationStoreType type, string categoryName, string name, out T value);

        bool TryRead<T>(ConfigurationStoreType type, string storeName, string categoryName, string name, out T value);

        bool TryReadAppSetting(ConfigurationStoreType type, string name, out string value);

        bool TryReadStringList(ConfigurationStoreType type, string categoryName, string name, List<string> value);

        bool TryReadStringList(ConfigurationStoreType type, string storeName, string categoryName, string name, List<string> value);

        bool ValueExists(ConfigurationStoreType type, string storeName, string categoryName, string name);

        bool ValueExists(ConfigurationStoreType type, string categoryName, string name);

        bool Write<T>(ConfigurationStoreType type, string categoryName, string name, T value);

        bool Write<T>(ConfigurationStoreType type, string storeName, string categoryName, string name, T value);

        bool WriteAppSetting(ConfigurationStoreType type, string name, string value);

        bool WriteStringList(ConfigurationStoreType type, string categoryName, string name, List<string> value);

        bool WriteStringList(ConfigurationStoreType type, string storeName, string categoryName, string name, List<string> value);
    }
}
