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
        /// State key of the debug flag, the name DebugTestingManager publishes it under.
        /// </summary>
        public const string StateKeyIsInDebugOrTestMode = "DebugMode";
    }
}
