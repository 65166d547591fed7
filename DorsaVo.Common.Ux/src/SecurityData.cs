// Stands in for the missing SecurityData: role names checked by this part.
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
    public static class SecurityData
    {
        // The role allowed to update the database schema.
        public const string SuperUserRoleName = UserRoleStrings.Administrator;
    }
}
