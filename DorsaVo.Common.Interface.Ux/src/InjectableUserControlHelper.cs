using DevExpress.XtraEditors;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Helper to identify one injectable user control from another
    /// </summary>
    public static class InjectableUserControlHelper
    {
        /// <summary>
        /// For metadata on XtraUserControl that performs user interface injection.
        /// </summary>
        public static string InjectableUserControlMetaDataStringKey = "InjectableUserControlMetaDataStringKey";

        /// <summary>
        /// For metadata on XtraUserControl that performs user interface injection
        /// specific to Project Systems.
        /// </summary>
        public static string ProjectSystemInjectableUserControlMetaDataStringKey = "ProjectSystemInjectableUserControlMetaDataStringKey";

        /// <summary>
        /// For metadata on XtraUserControl that performs user interface injection
        /// specific to EmployeeUserRoles.
        /// </summary>
        public static string EmployeeUserRoleInjectableUserControlMetaDataStringKey = "EmployeeUserRoleInjectableUserControlMetaDataStringKey";

        /// <summary>
        /// For metadata on XtraUserControl that performs user interface injection
        /// specific to the insulation schedule.
        /// </summary>
        public static string InsulationScheduleInjectableUserControlMetaDataStringKey = "InsulationScheduleInjectableUserControlMetaDataStringKey";
    }
}
