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

        // Other names callers use for the four stores: per-user or shared, for this product or common.
        User = UserProduct,
        /// <summary>
        /// Each alias has the same value as its target store, so equality checks cannot tell the
        /// names apart.
        /// </summary>
        Client = UserProduct,
        Local = UserProduct,
        LocalMachinePerUser = UserProduct,
        UserDefault = UserCommon,
        File = UserCommon,
        WorkingFolder = UserCommon,
        CrossApplication = UserCommon,
        System = SharedProduct,
        Application = SharedProduct,
        ApplicationFile = SharedProduct,
        LocalMachine = SharedProduct,
        /// <summary>
        /// ToString on any of these may return a different name that has the same value.
        /// </summary>
        SystemDefault = SharedCommon,
        ProgramData = SharedCommon,
        Machine = SharedCommon,
        Registry = SharedCommon,
        Text = SharedCommon,
    }
}
