/*
 * Validation rules for DevExpress validation providers and grid columns, plus a disposable switch
 * that turns painting off. BaseStandardValidationRule resolves ILocalization from CreationFactory
 * on first use. NotBlankValidationRule rejects empty or whitespace values, and
 * FailIfSqlServerDatabaseDoesNotExistValidationRule runs that check before asking SQL Server
 * whether the named database exists. ColumnValidationRuleBase passes View, RowHandle and its
 * column lookups to DxValidateColumnProviderHelper, so callers must set View and RowHandle before
 * a rule reads cells or sets errors.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;
namespace DorsaVo.Common.Ux
{
    public abstract class BaseStandardValidationRule : ValidationRule
    {
        private ILocalization localization;

        protected BaseStandardValidationRule()
        {
        }

        /// <summary>
        /// Resolved once on first read and then cached; it can still be null if the factory returns
        /// none, which Validate guards against.
        /// </summary>
        protected ILocalization Localization
        {
            get
            {
                if (localization == null)
                    localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

                return localization;
            }
        }
    }

    public class NotBlankValidationRule : BaseStandardValidationRule
    {
        /// <summary>
        /// Resource key, under this type, of the message for a blank value.
        /// </summary>
        public const string BlankNotAllowedCaptionKey = OxMessages.ThisFieldIsNotBlank;

        public NotBlankValidationRule()
        {
        }

        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            GuardAgainst.ValueIsNull(Localization, LocalizationMessages.LocalizationIsNull_CheckFactory);

            bool result = true;
            string message = string.Empty;

            // A null value counts as blank because message stays empty.
            if (value != null)
                message = value.ToString();

            // Whitespace-only text also fails, since it is trimmed before the check; for example "
            // " becomes empty.
            if (string.IsNullOrEmpty(message.Trim()))
            {
                result = false;
                // The message is looked up under NotBlankValidationRule even for subclasses, so
                // one resource entry serves them all.
                ErrorText = Localization.Get<string>(OxMessages.ThisFieldIsNotBlank, typeof(NotBlankValidationRule));
            }

            return result;
        }
    }

    public class FailIfSqlServerDatabaseDoesNotExistValidationRule : NotBlankValidationRule
    {
        private System.Windows.Forms.Control sqlServer;
        private System.Windows.Forms.Control userName;
        private System.Windows.Forms.Control password;

        public FailIfSqlServerDatabaseDoesNotExistValidationRule(System.Windows.Forms.Control sqlServer, System.Windows.Forms.Control userName, System.Windows.Forms.Control password)
        {
            this.sqlServer = sqlServer;
            this.userName = userName;
            this.password = password;
        }

        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            // The blank check runs first; if it fails, its ErrorText is kept and no database query
            // is made.
            bool result = base.Validate(control, value);

            if (result == false)
                return result;

            // Credentials are passed only when both user name and password are filled in. Either
            // way, the validated control's text is the database name and sqlServer's text is the
            // server.
            if (string.IsNullOrEmpty(userName.Text) == false && string.IsNullOrEmpty(password.Text) == false)
                result = DorsaVo.Common.SqlServer.SQLServerTools.DatabaseExists(sqlServer.Text, control.Text, userName.Text, password.Text);
            else
                result = DorsaVo.Common.SqlServer.SQLServerTools.DatabaseExists(sqlServer.Text, control.Text);

            if (result == false)
            {
                var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                var format = localization.Get<string>(OxMessages.CannotFindDatabaseInSqlServerFormat, GetType());
                // {0} is the database name and {1} is the server name.
                var errorText = string.Format(format, control.Text, sqlServer.Text);

                ErrorText = errorText;
                // A missing database is marked Critical, unlike the blank failure, which leaves
                // ErrorType as it was.
                ErrorType = ErrorType.Critical;

                result = false;
            }

            return result;
        }
    }

    /// <summary>
    /// Wrap UI updates in a using block: painting is switched off in the constructor and back on in
    /// Dispose.
    /// </summary>
    public class DisableControlPainting : System.IDisposable
    {
        private System.Windows.Forms.Control control;

        public DisableControlPainting(System.Windows.Forms.Control control)
        {
            this.control = control;
            WindowHelper.DisableWindowPainting(this.control);
        }

        public void Dispose()
        {
            WindowHelper.EnableWindowPainting(control);
        }
    }

    public abstract class ColumnValidationRuleBase : ValidationRule
    {
        public abstract bool Validate(object value);

        /// <summary>
        /// Starts with ErrorText equal to DefaultErrorText, the Default error type, and
        /// case-insensitive comparison.
        /// </summary>
        public ColumnValidationRuleBase(string defaultErrorText)
        {
            DefaultErrorText = defaultErrorText;

            ErrorType = ErrorType.Default;

            ErrorText = defaultErrorText;
            CaseSensitive = false;
        }

        public ColumnValidationRuleBase()
            : this(string.Empty)
        {
        }

        public GridColumn Column { get; set; }
        public string DefaultErrorText { get; set; }
        public int RowHandle { get; set; }
        public BaseView View { get; set; }

        /// <summary>
        /// Returns true by default; subclasses override it to say when the rule applies.
        /// </summary>
        public virtual bool CanValidate()
        {
            return true;
        }

        protected GridColumn ColumnByFieldName(string fieldName)
        {
            return DxValidateColumnProviderHelper.ColumnByFieldName(View, fieldName);
        }

        protected GridColumn FocusedColumn()
        {
            return DxValidateColumnProviderHelper.FocusedColumn(View);
        }

        protected object GetRowCellValue(string fieldName)
        {
            return GetRowCellValue(ColumnByFieldName(fieldName));
        }

        protected object GetRowCellValue(GridColumn column)
        {
            return DxValidateColumnProviderHelper.GetRowCellValue(View, RowHandle, column);
        }

        protected void SetColumnError(GridColumn column, string errorText)
        {
            // Errors set without an explicit type are Critical.
            SetColumnError(column, errorText, ErrorType.Critical);
        }

        protected void SetColumnError(string columnName, string errorText)
        {
            SetColumnError(columnName, errorText, ErrorType.Critical);
        }

        protected void SetColumnError(GridColumn column, string errorText, ErrorType errorType)
        {
            DxValidateColumnProviderHelper.SetColumnError(View, column, errorText, errorType);
        }

        protected void SetColumnError(string columnName, string errorText, ErrorType errorType)
        {
            SetColumnError(ColumnByFieldName(columnName), errorText, errorType);
        }
    }
}
