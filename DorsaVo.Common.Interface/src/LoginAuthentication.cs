/*
 * Lists authentication kinds, with three distinct underlying values.
 */
namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Contains the different types of authentication
    /// </summary>
    public enum LoginAuthentication : int
    {
        IntegratedAuthentication = 0,
        DatabaseLoginAuthentication = 1,

        /// <summary>
        /// These aliases share the value 0 or 1, so ToString may show another name for the same
        /// value, and two aliases of one value cannot be separate switch cases.
        /// </summary>
        Windows = IntegratedAuthentication,
        WindowsAuthentication = IntegratedAuthentication,
        WindowsIntegrated = IntegratedAuthentication,
        SqlAuthentication = DatabaseLoginAuthentication,
        SqlServerAuthentication = DatabaseLoginAuthentication,
        ApplicationDefined = DatabaseLoginAuthentication,
        /// <summary>
        /// AccessControl is given 2 explicitly, the one value no earlier member takes.
        /// </summary>
        AccessControl = 2
    }
}
