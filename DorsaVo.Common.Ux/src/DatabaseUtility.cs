using DorsaVo.Common.Data;
using DorsaVo.Common.Services;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Interface;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Given when the user control wants to be used.
    /// </summary>
    public enum DatabaseConnectionPurpose
    {
        /// <summary>
        /// When it is being used for creating a new database.
        /// </summary>
        Creation = 0,
        /// <summary>
        /// When it is being used for editing 
        /// </summary>
        Editing = 1,
        /// <summary>
        /// Values are explicit, so reordering members does not change their numbers.
        /// </summary>
        DataStore = 2,
        /// <summary>
        /// When it is being used for restoring a backup
        /// </summary>
        Restore = 3,
        /// <summary>
        /// Another name for Creation.
        /// </summary>
        CreateNew = Creation
    }

    /// <summary>
    /// Contract for user controls that edit database connection settings for one
    /// DatabaseConnectionPurpose.
    /// </summary>
    public interface IDatabaseConnectionUserControl : IUserControl
    {
        DatabaseConnectionPurpose ConnectionPurpose { get; }

        event WaitNotification OnWaitNotification;

        bool HideRememberPassword { get; set; }                        
        void Initialize(DatabaseConnectionPurpose purpose);
        bool CanUseDatabaseConnection { get; }
        /// <summary>
        /// A nullable result, unlike the other flags on this contract.
        /// </summary>
        bool? IsLocalDatabase { get; }
        int ValidationErrorCount { get; }
        void CheckAndSetInstance(DatabaseAliasInstance instance);
        string GetConnectionString();
        string GetDatbaseName();
        /// <summary>
        /// InitializeValidation and UninitializeValidation form a pair around validation.
        /// </summary>
        void InitializeValidation();
        void SetForAliasInstance(DatabaseAliasInstance instance);
        void SetValidationRule(ValidationRuleSection ruleSection, BaseStandardValidationRule validationRule);
        void UninitializeValidation();
        void UpdateControls();
        bool ValidateConnection();
    }

}
