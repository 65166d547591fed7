/*
 * Validation rules for WinForms and DevExpress editors. The first checks that a manually entered
 * SQL Server database name does not already exist on the selected server. In Warning mode it asks
 * the user, once per server and name pair, whether that is acceptable. The two column validators
 * check a grid cell value through ValidationHelper, either against another column's value or
 * against fixed values. Each column validator's CanValidate reports whether enough is configured
 * to check anything. Each one's Validate copies DefaultErrorText into ErrorText only on failure,
 * and both expose the base ErrorText and ErrorType through IColumnValidator.
 */
namespace DorsaVo.Common.Ux
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraGrid.Columns;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Interface.Ux;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.SqlServer;
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// For use if you expect to manually enter a SQL Server database name.
    /// </summary>
    /// <remarks>
    /// Not supported for any other databases.  Expects you to validate
    /// only if you have actually entered all 3 of the properties it depends
    /// on (SQL Server Instance, User Name, and Password).  Will not work in
    /// a correct manner otherwise.
    /// </remarks>
    [QpClass("204fd1ec5b67495fbd178087c61665c0")]
    public class FailIfSqlServerDatabaseExistsValidationRule : NotBlankValidationRule
    {
        /// <summary>
        /// Remembers the answer to the overwrite question so it is asked
        /// only once per database name.
        /// </summary>
        private System.Nullable<bool> okToOverwrite;

        /// <summary>
        /// The three controls are stored rather than their text, so each validation reads their
        /// current values.
        /// </summary>
        private Control sqlServer;
        private Control userName;
        private Control password;
        /// <summary>
        /// Holds the "server::name" key of the last name found to exist. It starts empty, which
        /// never equals a built key, because every key contains "::".
        /// </summary>
        private string databaseName = string.Empty;

        /// <summary>
        /// Critical makes a conflict fail silently, while Warning asks the user first.
        /// </summary>
        private ErrorType requestedErrorType;

        /// <summary>
        /// Defaults to Critical, so a clash with an existing database always fails without a
        /// prompt.
        /// </summary>
        public FailIfSqlServerDatabaseExistsValidationRule(Control sqlServer, Control userName, Control password)
            : this(sqlServer, userName, password, ErrorType.Critical)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sqlServer">SQL Server control (textbox, combobox...)</param>
        /// <param name="userName">User name on SQL Server control.</param>
        /// <param name="password">Password on SQL Server control.</param>
        /// <param name="requestedErrorType">Either Warning or Critical.</param>        
        public FailIfSqlServerDatabaseExistsValidationRule(Control sqlServer, Control userName, Control password, ErrorType requestedErrorType)
        {
            this.sqlServer = sqlServer;
            this.userName = userName;
            this.password = password;
            this.requestedErrorType = requestedErrorType;
        }

        /// <summary>
        /// First the base not-blank check runs, and a blank value returns false before any server
        /// call. After that the method returns true when the database does not exist. On a conflict
        /// it sets the error text and type and returns either false or the user's answer.
        /// </summary>
        public override bool Validate(Control control, System.Object value)
        {
            bool retVal = base.Validate(control, value);
            /// This method only checks if the required properties are set.
            if (!retVal) return retVal;
            /// Make sure we prompt for overwrite only once.
            if (String.Compare(databaseName, GetDatabaseName(control.Text), true) != 0)
            {
                // Clears the remembered answer when the server or name changes. The compare
                // ignores case, so going from "Sales" to "sales" on the same server keeps the
                // earlier answer.
                okToOverwrite = null;
            }

            // Queries the server with the text of the server, user name and password controls and
            // the edited control's Text, not the value argument.
            retVal = !SQLServerTools.DatabaseExists(sqlServer.Text, control.Text, userName.Text, password.Text);

            if (!retVal)
            {
                /// Record so don't overwrite between validations.
                databaseName = GetDatabaseName(control.Text);

                // The error type starts as requested and may be raised to Critical below.
                ErrorType errorType = requestedErrorType;
                ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

                string errorText;
                if (requestedErrorType == ErrorType.Warning)
                {
                    errorText = string.Format(localization.Get<string>(
                        "ManualDatabaseNameEntryWarning", this.GetType()), control.Text, sqlServer.Text);

                    if(okToOverwrite == null)
                    {

                        // Modal question owned by the form that contains the control; Yes lets
                        // validation pass.
                        DialogResult dialogResult = QpMessageBox.AskQuestionYesNo(control.FindForm(), errorText);
                        retVal = dialogResult == DialogResult.Yes;
                        /// Remember allow other validations to pass/fail.
                        okToOverwrite = retVal;
                    }
                    else
                    {
                        // Reuses the earlier answer so repeated validations of the same name do
                        // not prompt again.
                        retVal = okToOverwrite.Value;
                    }

                    // A No answer, whether fresh or remembered, turns the warning into a critical
                    // error.
                    if(!retVal)
                        errorType = ErrorType.Critical;
                }
                else
                {
                    // In Critical mode no question is asked, and retVal stays false.
                    errorText = string.Format(localization.Get<string>(
                        "ManualDatabaseNameConflict", this.GetType()), control.Text, sqlServer.Text);
                }

                // Set even when the user answered Yes, so a passing result still carries the
                // warning text with type Warning.
                base.ErrorText = errorText;
                base.ErrorType = errorType;
   
            }

            return retVal;
        }

        /// <summary>
        /// Builds the key used to detect a change, for example server "SRV1" and name "Sales" give
        /// "SRV1::Sales".
        /// </summary>
        private string GetDatabaseName(string dbName)
        {
            return String.Format("{0}::{1}", sqlServer.Text, dbName);
        }


    }

    /// <summary>
    /// Validate value binding on a grid against another column value
    /// location in the datasource.
    /// </summary>
    [QpClass("2c4ef584841a4c64aac2cc7a46f090af")]
    public class CompareAgainstColumnValueValidator : ColumnValidationRuleBase, IColumnValidator
    {
        /// <summary>
        /// Every shorter constructor ends here. When no operator is given it is None, so
        /// CanValidate returns false until CompareOperator is set.
        /// </summary>
        public CompareAgainstColumnValueValidator(string compareAgainstColumnName,
            CompareControlOperator compareOperator, string defaultErrorText)
            : base(defaultErrorText)
        {
            CompareAgainstColumnName = compareAgainstColumnName;
            CompareOperator = compareOperator;
        }

        public CompareAgainstColumnValueValidator(string compareAgainstColumnName,
            CompareControlOperator compareOperator)
            : this(compareAgainstColumnName, compareOperator, string.Empty)
        {
        }

        public CompareAgainstColumnValueValidator(string compareAgainstColumnName, string defaultErrorText)
            : this(compareAgainstColumnName, CompareControlOperator.None, defaultErrorText)
        {
        }

        public CompareAgainstColumnValueValidator(string compareAgainstColumnName)
            : this(compareAgainstColumnName, string.Empty)
        {
        }

        public string CompareAgainstColumnName
        {
            get;
            set;
        }

        /// <summary>
        /// The condition to validate.
        /// </summary>
        public CompareControlOperator CompareOperator
        {
            get;
            set;
        }

        /// <summary>
        /// Both an operator and a column name are needed; a null or empty name also disables the
        /// check.
        /// </summary>
        public override bool CanValidate()
        {
            if (CompareOperator == CompareControlOperator.None || string.IsNullOrEmpty(CompareAgainstColumnName))
            {
                return false;
            }

            return true;
        }

        public override bool Validate(object value)
        {
            // The cell value is compared with the value GetRowCellValue returns for the named
            // column. Value2 and Values are passed as null, and CaseSensitive comes from the base
            // class.
            bool isValid = ValidationHelper.Validate(value, CompareOperator, GetRowCellValue(CompareAgainstColumnName), null, null, CaseSensitive);
            // When DefaultErrorText is empty, a failure leaves ErrorText as it was.
            if (!isValid && !string.IsNullOrEmpty(DefaultErrorText))
            {
                base.ErrorText = DefaultErrorText;
            }
            return isValid;
        }

        /// <summary>
        /// Explicit interface implementation that reads and writes the base class's ErrorText.
        /// </summary>
        string IColumnValidator.ErrorText
        {
            get
            {
                return base.ErrorText;
            }
            set
            {
                base.ErrorText = value;
            }
        }

        ErrorType IColumnValidator.ErrorType
        {
            get
            {
                return base.ErrorType;
            }
            set
            {
                base.ErrorType = value;
            }
        }
    }

    /// <summary>
    /// Copied heavily from IconvertibleValidationRule. We want conditional validation
    /// for: numeric, datetime, and bool equal true.
    /// </summary>
    [QpClass("985eb367762341dba2acb26df15b2956")]
    public class ConditionColumnValidator : ColumnValidationRuleBase, IColumnValidator
    {
        /// <summary>
        /// For two-value operators; Values stays null.
        /// </summary>
        public ConditionColumnValidator(string defaultErrorText,
            ConditionOperator conditionOperator, object value1, object value2)
            : base(defaultErrorText)
        {
            ConditionOperator = conditionOperator;
            Value1 = value1;
            Value2 = value2;
        }

        /// <summary>
        /// For operators that test against a collection; Value1 and Value2 stay null.
        /// </summary>
        public ConditionColumnValidator(string defaultErrorText, ConditionOperator conditionOperator, System.Collections.ICollection values)
            : base(defaultErrorText)
        {
            this.ConditionOperator = conditionOperator;
            this.Values = values;
        }

        /// <summary>
        /// For single-value operators; Value2 and Values stay null.
        /// </summary>
        public ConditionColumnValidator(string defaultErrorText,
            ConditionOperator conditionOperator, object value)
            : base(defaultErrorText)
        {
            ConditionOperator = conditionOperator;
            Value1 = value;
        }

        /// <summary>
        /// Only the operator is set, and all operand properties stay null.
        /// </summary>
        public ConditionColumnValidator(string defaultErrorText, ConditionOperator conditionOperator)
            : base(defaultErrorText)
        {
            this.ConditionOperator = conditionOperator;
        }

        public ConditionColumnValidator(string defaultErrorText)
            : this(defaultErrorText, ConditionOperator.None)
        {
        }

        /// <summary>
        /// Leaves the operator at its default and every operand null; the properties can be set
        /// afterwards.
        /// </summary>
        public ConditionColumnValidator()
        {
        }

        /// <summary>
        /// The condition to validate.
        /// </summary>
        public ConditionOperator ConditionOperator
        {
            get;
            set;
        }

        public object Value1
        {
            get;
            set;
        }

        public object Value2
        {
            get;
            set;
        }

        public System.Collections.ICollection Values
        {
            get;
            set;
        }

        /// <summary>
        /// None is the only setting that disables the check; null operands are not checked here.
        /// </summary>
        public override bool CanValidate()
        {
            if (ConditionOperator == ConditionOperator.None)
            {
                return false;
            }

            return true;
        }

        public override bool Validate(object value)
        {
            // All operands are passed, so ValidationHelper chooses which of Value1, Value2 and
            // Values the operator uses.
            bool isValid = ValidationHelper.Validate(value, ConditionOperator, Value1, Value2, Values, CaseSensitive);
            if (!isValid && !string.IsNullOrEmpty(DefaultErrorText))
            {
                base.ErrorText = DefaultErrorText;
            }
            return isValid;
        }

        /// <summary>
        /// Forwards to the base ErrorText, the same property Validate writes on failure.
        /// </summary>
        string IColumnValidator.ErrorText
        {
            get
            {
                return base.ErrorText;
            }
            set
            {
                base.ErrorText = value;
            }
        }

        ErrorType IColumnValidator.ErrorType
        {
            get
            {
                return base.ErrorType;
            }
            set
            {
                base.ErrorType = value;
            }
        }
    }

}
