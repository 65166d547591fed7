namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Shared constants of the tools.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Criteria for the objects of one product; the product is its parameter.
        /// </summary>
        public const string ProductCriteria = "Product = ?";

        /// <summary>
        /// Criteria for one role of one product; the role and then the product are its parameters.
        /// </summary>
        public const string RoleAndProductCriteria = "Role = ? and Product = ?";

        /// <summary>
        /// State key of the debug flag, the name DebugTestingManager publishes it under.
        /// </summary>
        public const string StateKeyIsInDebugOrTestMode = "DebugMode";
    }
}
