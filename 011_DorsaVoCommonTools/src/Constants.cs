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
    }
}
