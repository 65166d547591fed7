namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Common storage container for different constant role names so they can be defined in one place.
    /// 
    /// </summary>
    public class UserRoleStrings
    {
        /// <summary>
        /// A const, so callers compile this literal into their own assemblies.
        /// </summary>
        public const string Administrator = "Administrator";
    }
}
