/*
 * Maps the four configuration store types to fixed internal names and to localized display names.
 * Both methods fall back to the enum's own ToString for any other value.
 */
namespace DorsaVo.Common.Interface
{
    public static class ConfigurationStoreTypeHelper
    {
        /// <summary>
        /// The name of the store, e.g. "UserProduct". The enum also has other names for each store,
        /// so ToString may give any of them.
        /// </summary>
        public static string Name(ConfigurationStoreType type)
        {
            switch (type)
            {
                case ConfigurationStoreType.SharedCommon:
                    return "SharedCommon";

                case ConfigurationStoreType.UserCommon:
                    return "UserCommon";

                case ConfigurationStoreType.SharedProduct:
                    return "SharedProduct";

                case ConfigurationStoreType.UserProduct:
                    return "UserProduct";
            }
            // A value outside the four cases, such as a cast integer, comes back as ToString text.
            // That may be one of the alternate names or just the number.
            return type.ToString();
        }

        /// <summary>
        /// Looks up localized text using the same four strings that Name returns as keys, passing
        /// this helper's type along with each key. Translations therefore have to provide exactly
        /// these keys.
        /// </summary>
        public static string DisplayName(ConfigurationStoreType type, ILocalization localization)
        {
            switch (type)
            {
                case ConfigurationStoreType.SharedCommon:
                    return localization.Get<string>("SharedCommon", typeof(ConfigurationStoreTypeHelper));

                case ConfigurationStoreType.UserCommon:
                    return localization.Get<string>("UserCommon", typeof(ConfigurationStoreTypeHelper));

                case ConfigurationStoreType.SharedProduct:
                    return localization.Get<string>("SharedProduct", typeof(ConfigurationStoreTypeHelper));

                case ConfigurationStoreType.UserProduct:
                    return localization.Get<string>("UserProduct", typeof(ConfigurationStoreTypeHelper));
            }
            // Unmatched values skip localization and return raw enum text.
            return type.ToString();
        }
    }
}
