namespace DorsaVo.Common.Interface
{
    public enum AuthenticationType
    {
        /// <summary>
        /// Unauthenticated is zero, so a default value is unauthenticated.
        /// </summary>
        Unauthenticated,
        Product,
        QuickLink,

        /// <summary>
        /// Undefined shares the zero value, so it compares equal to Unauthenticated.
        /// </summary>
        Undefined = Unauthenticated,
    }
}
