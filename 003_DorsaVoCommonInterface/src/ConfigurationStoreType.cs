namespace DorsaVo.Common.Interface
{
    public enum ConfigurationStoreType
    {
        /// <summary>
        /// Common settings shared across all users.
        /// </summary>
        SharedCommon,

        /// <summary>
        /// Common settings that are independent from one another.
        /// </summary>
        UserCommon,

        /// <summary>
        /// All settings shared across all users for this product.
        /// </summary>
        SharedProduct,

        /// <summary>
        /// All settings that are independent from one another for this product.
        /// </summary>
        UserProduct,
    }
}
