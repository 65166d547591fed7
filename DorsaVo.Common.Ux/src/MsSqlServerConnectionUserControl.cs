/*
 * Presents a SQL Server connection form with server and database combos, a Windows or SQL Server
 * authentication choice, login, password and a remember-password box, and turns those entries into
 * a connection string, an alias instance or a default name. Server and database lists are filled
 * by two background workers. A combo button click starts a lookup, DoWork fills a shared list off
 * the UI thread, and the completion handler copies it into the combo, may open the popup and ends
 * the wait notification. The authentication radio group drives UpdateControls, which enables the
 * credential fields and attaches or removes their validation rules. Initialize and
 * InitializeValidation prepare the form, SetValidationRule can replace or add rules later, and
 * ValidateConnection checks that the server answers before any database lookup.
 */
namespace DorsaVo.Common.Ux
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.SqlServer;
    using DorsaVo.Common.Xpo;

    /// <summary>
    /// Builds on BaseDatabaseConnectionUserControl, overriding its Initialize, UpdateControls,
    /// ValidateConnection and SetValidationRule, and adds the connection-control interface members.
    /// </summary>
    public class MsSqlServerConnectionUserControl : BaseDatabaseConnectionUserControl, IDatabaseConnectionUserControl, DorsaVo.Common.Interface.IUserControl
    {
        /// <summary>
        /// Builds the designer controls first, then creates the two lists the background workers
        /// fill; they are cleared before each lookup, never replaced.
        /// </summary>
        public MsSqlServerConnectionUserControl()
        {
            this.InitializeComponent();
            sqlServerServers = new List<SQLServerInstance>();
            sqlServerDatabases = new List<string>();
            // False lets the lookup include instances beyond the local machine.
            LocalOnly = false;
        }

        #region Public properties

        /// <summary>
        /// Inverted flag: true hides the remember-password item and false shows it; the getter
        /// derives the value from the item's visibility rather than storing it.
        /// </summary>
        public bool HideRememberPassword
        {
            get { return !rememberPasswordLayoutItem.Visible; }
            // Never removes the item from the layout; Always shows it again.
            set { if (value == true) rememberPasswordLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never; else rememberPasswordLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always; }
        }

        /// <summary>
        /// Limits the server lookup to local SQL Server instances only
        /// </summary>
        public bool LocalOnly { get; set; }

        /// <summary>
        /// Returns null when nothing is selected or the selection is not a SQLServerInstance.
        /// </summary>
        public bool? IsLocalDatabase
        {
            get
            {
                if (serverNameComboBox.SelectedItem == null)
                    return null;

                if (!(serverNameComboBox.SelectedItem is SQLServerInstance))
                    return null;

                // The type check above guarantees the as-cast is non-null here.
                return (serverNameComboBox.SelectedItem as SQLServerInstance).IsLocal;
            }
        }

        #endregion

        #region IControl & INotficationContol Implementation

        /// <summary>
        /// Resolved from the creation factory on first access and cached in the logger field; later
        /// calls return the same instance.
        /// </summary>
        public DorsaVo.Common.Interface.ILogger Logger
        {
            get
            {
                if (logger == null)
                    logger = CreationFactory.Factory.GetInterfacedInstance<DorsaVo.Common.Interface.ILogger>();

                return logger;
            }
        }

        /// <summary>
        /// Same pattern as Logger: resolved on first use, then cached in the localization field.
        /// </summary>
        public DorsaVo.Common.Interface.ILocalization Localization
        {
            get
            {
                if (localization == null)
                    localization = CreationFactory.Factory.GetInterfacedInstance<DorsaVo.Common.Interface.ILocalization>();

                return localization;
            }
        }
        #endregion

        #region IDataBaseConnectionUserControl implementation

        /// <summary>
        /// Counts the controls currently failing their rules; zero means every rule passed.
        /// </summary>
        public int ValidationErrorCount
        {
            get
            {
                // The result is discarded, but the call must stay: it runs every child's
                // validation rule, and GetInvalidControls only reflects the current values after
                // that run.
                bool dontRemveMe = ValidateChildren();

                return dxValidationProvider.GetInvalidControls().Count;
            }
        }

        /// <summary>
        /// Sets instance based on the values in the form
        /// </summary>
        public void CheckAndSetInstance(DatabaseAliasInstance instance)
        {
            // Login and password are passed as entered, whichever authentication is selected,
            // along with the authentication type.
            instance.SetAuthentication(GetAuthenticationTypeFromUI(), loginTextEdit.Text, passwordTextEdit.Text, rememberPasswordCheckBox.Checked);
            // The database type is fixed to SQL Server whatever the form shows; server and
            // database names are copied as typed text, so they can be empty.
            instance.DatabaseType = DatabaseServerEnumeration.SQLServer;
            instance.ServerName = serverNameComboBox.Text;
            instance.DatabaseName = databaseComboBox.Text;
        }

        /// <summary>
        /// Returns a ConnectionString based on what is in the control's properties
        /// </summary>
        public string GetConnectionString()
        {
            string connString;

            // Login and password go into the string only for SQL Server authentication; otherwise
            // the overload without credentials is used.
            if (GetAuthenticationTypeFromUI() == LoginAuthentication.ApplicationDefined)
                connString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverNameComboBox.Text, loginTextEdit.Text, passwordTextEdit.Text, databaseComboBox.Text);
            else
                connString = XpoConnectionProviderHelper.GetMSSqlConnectionString(serverNameComboBox.Text, databaseComboBox.Text);

            return connString;
        }

        /// <summary>
        /// Returns a defalt database name based on the server name and the database.
        /// </summary>
        public string GetDatbaseName()
        {
            // Server "SRV01\SQLEXPRESS" and database "Sales" give "SRV01\SQLEXPRESS_Sales".
            return string.Format("{0}_{1}", serverNameComboBox.Text, databaseComboBox.Text);
        }

        public override void Initialize()
        {
            base.Initialize();
            passwordTextEdit.Properties.PasswordChar = '●';
            // Index 0 maps to Windows authentication; any other index maps to SQL Server login.
            authenticationRadioGroup.SelectedIndex = 0;
            // Login and password are not marked here; UpdateControls adds or removes their
            // indicators as the authentication choice changes.
            RequiredInputIndicator.Add(layoutControl, serverNameComboBox, databaseComboBox);
        }

        /// <summary>
        /// ConnectionPurpose must be set before this call, because the database rule is chosen from
        /// it at call time and is not re-chosen later.
        /// </summary>
        public void InitializeValidation()
        {
            // The server name must not be blank, whatever the purpose.
            dxValidationProvider.SetValidationRule(serverNameComboBox, StandardValidationRules.GetRule(StandardValidationType.NotBlank));

            // On Restore an existing database is only a warning. On CreateNew the rule keeps its
            // default error type. Every other purpose requires the database to exist.
            if (ConnectionPurpose == DatabaseConnectionPurpose.Restore)
            {
                dxValidationProvider.SetValidationRule(databaseComboBox, new FailIfSqlServerDatabaseExistsValidationRule(serverNameComboBox, loginTextEdit, passwordTextEdit, ErrorType.Warning));
            }
            else if (ConnectionPurpose == DatabaseConnectionPurpose.CreateNew)
            {
                dxValidationProvider.SetValidationRule(databaseComboBox, new FailIfSqlServerDatabaseExistsValidationRule(serverNameComboBox, loginTextEdit, passwordTextEdit));
            }
            else 
            {
                dxValidationProvider.SetValidationRule(databaseComboBox, new FailIfSqlServerDatabaseDoesNotExistValidationRule(serverNameComboBox, loginTextEdit, passwordTextEdit));
            }

            // Attaches login and password rules that match the current authentication choice.
            UpdateControls();
        }

        /// <summary>
        /// Loads a saved alias into the form, the reverse of CheckAndSetInstance.
        /// </summary>
        public void SetForAliasInstance(DatabaseAliasInstance instance)
        {
            // Written as text, so the values need not match any item in the combo lists and no
            // lookup is triggered.
            serverNameComboBox.Text = instance.ServerName;
            databaseComboBox.Text = instance.DatabaseName;

            // Under Windows authentication, saved SQL credentials are neither shown nor kept in
            // the fields.
            if ((instance.UseAuthentication == LoginAuthentication.Windows))
            {
                rememberPasswordCheckBox.Checked = false;
                loginTextEdit.Text = string.Empty;
                passwordTextEdit.Text = string.Empty;
                authenticationRadioGroup.SelectedIndex = 0;
            }
            else
            {
                rememberPasswordCheckBox.Checked = instance.SaveSQLPassword;
                loginTextEdit.Text = instance.SqlAuthenticationUserName;
                // The stored password is placed decrypted in the masked field, and
                // GetConnectionString reads it from there.
                passwordTextEdit.Text = instance.GetUnencryptedPassword();
                // The radio index is set after the fields. When it changes, its handler runs
                // UpdateControls and enables or disables them.
                authenticationRadioGroup.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Detaches the rules from the four editors so they no longer take part in ValidateChildren
        /// or ValidationErrorCount.
        /// </summary>
        public void UninitializeValidation()
        {
            dxValidationProvider.SetValidationRule(serverNameComboBox, null);
            dxValidationProvider.SetValidationRule(databaseComboBox, null);
            dxValidationProvider.SetValidationRule(loginTextEdit, null);
            dxValidationProvider.SetValidationRule(passwordTextEdit, null);
        }

        /// <summary>
        /// Runs on every authentication change and from InitializeValidation; login, password and
        /// remember-password always share one enabled state.
        /// </summary>
        public override void UpdateControls()
        {
            loginTextEdit.Enabled = (GetAuthenticationTypeFromUI() == LoginAuthentication.ApplicationDefined);
            passwordTextEdit.Enabled = loginTextEdit.Enabled;
            rememberPasswordCheckBox.Enabled = loginTextEdit.Enabled;

            if (GetAuthenticationTypeFromUI() == LoginAuthentication.ApplicationDefined)
            {
                // Each rule is removed and then assigned. The rule comes from SetValidationRule
                // with LoginInformation; until that is called it is null, and the fields stay
                // unchecked.
                dxValidationProvider.SetValidationRule(loginTextEdit, null);
                dxValidationProvider.SetValidationRule(loginTextEdit, loginInformationValidationRule);
                dxValidationProvider.SetValidationRule(passwordTextEdit, null);
                dxValidationProvider.SetValidationRule(passwordTextEdit, loginInformationValidationRule);

                RequiredInputIndicator.Add(layoutControl, loginTextEdit, passwordTextEdit);
            }
            else
            {
                dxValidationProvider.SetValidationRule(loginTextEdit, null);
                dxValidationProvider.SetValidationRule(passwordTextEdit, null);
                RequiredInputIndicator.Remove(layoutControl, loginTextEdit, passwordTextEdit);
            }
        }

        /// <summary>
        /// Builds the connection string from the current form, so under SQL Server authentication
        /// the typed login and password are tried.
        /// </summary>
        public override bool ValidateConnection()
        {
            string connectionString = GetConnectionString();
            
            Logger.Log(string.Format("About to validate connectiong: {0}", serverNameComboBox.Text), DorsaVo.Common.Interface.LoggerLevel.Debug);
            

            // This checks only that the server answers. Whether the database exists is left to the
            // database combo's validation rule.
            bool connValidated = SQLServerTools.IsServerReachable(connectionString);

            Logger.Log(string.Format("About to validate connectiong: {0}", connValidated), DorsaVo.Common.Interface.LoggerLevel.Debug);

            // The error is set on failure and is not cleared here on success.
            if (!connValidated)
                dxValidationProvider.SetControlError(serverNameComboBox, SQLServerTools.ServerIsUnreachableText(serverNameComboBox.Text), DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);

            return connValidated;
        }

        #endregion

        #region UI events

        /// <summary>
        /// Setting SelectedIndex from code, as Initialize and SetForAliasInstance do, reaches this
        /// handler too when the index actually changes.
        /// </summary>
        private void AuthenticationRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Empties both items and typed text, so a database picked for one server is not carried
        /// over to another.
        /// </summary>
        private void ClearDatabaseList()
        {
            this.databaseComboBox.Properties.Items.Clear();
            this.databaseComboBox.Text = string.Empty;
        }

        /// <summary>
        /// Clears the worker's list as well as the combo items and text, so the next lookup starts
        /// from nothing and the empty text lets a default be chosen afterwards.
        /// </summary>
        private void ClearServerList()
        {
            sqlServerServers.Clear();
            this.serverNameComboBox.Text = string.Empty;
            this.serverNameComboBox.Properties.Items.Clear();
        }

        private void dataBaseComboBox_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The second button always reloads. The drop-down button loads only when the list is
            // empty; otherwise the normal popup shows the cached items.
            if (e.Button.Index == 1 || (e.Button.Index == 0 && this.databaseComboBox.Properties.Items.Count <= 0))
            {
                // After a load, the popup opens only if the drop-down button started it, not the
                // refresh button.
                doComboBoxShowPopup = (e.Button.Index == 0);
                GetDatabaseList();
            }
        }

        /// <summary>
        /// Helper method which returns the appropriate authentication type
        /// </summary>
        private LoginAuthentication GetAuthenticationTypeFromUI()
        {
            // Index 0 is Windows; every other index, including -1 when nothing is selected, counts
            // as SQL Server authentication.
            if (authenticationRadioGroup.SelectedIndex == 0)
                return LoginAuthentication.Windows;
            else
                return LoginAuthentication.ApplicationDefined;
        }

        private void GetDatabaseList()
        {
            // One flag covers both workers, so server and database lookups never overlap. They
            // share doComboBoxShowPopup and the wait notification, and RunWorkerAsync on a busy
            // worker throws.
            if (IsBusy() == true)
                return;

            // The reachability check runs before anything else. When it fails, the server combo
            // gets a critical error and no lookup starts, so the wait notification is never shown
            // without a completion handler to hide it.
            if (ValidateConnection() == true)
            {
                // Shown only after the reachability check passes; the completion handler's finally
                // block hides it.
                DoWaitNotification(this, true, Localization.Get<string>("DatabaseLookup", this.GetType()));

                // The combo is emptied here on the UI thread; the worker's own list is cleared
                // inside DoWork.
                ClearDatabaseList();

                // An empty server name sends null, which DoWork treats as nothing to look up;
                // otherwise the current connection string is the worker's argument.
                getDatabasesBackgroundWorker.RunWorkerAsync(string.IsNullOrEmpty(serverNameComboBox.Text) ? null : GetConnectionString());
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it touches only the argument and sqlServerDatabases, never
        /// the controls.
        /// </summary>
        private void getdatabasesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // On an empty server name (null argument) the worker only plays a sound. RunWorkerCompleted
            // still runs and hides the wait notification.
            if (e.Argument == null)
            {
                System.Media.SystemSounds.Asterisk.Play();
                return;
            }

            // Cleared on each run so databases from an earlier lookup are not added to the combo a
            // second time.
            sqlServerDatabases.Clear();

            string connString = (string)e.Argument;

            if (string.IsNullOrEmpty(connString) == false)
            {
                string errorMessage = "";

                // On failure the error text becomes the result; on success Result stays null,
                // which the completion handler reads as no error.
                if (DorsaVo.Common.SqlServer.SQLServerTools.GetAllServerDatabases(connString, sqlServerDatabases, out errorMessage) == false)
                    e.Result = errorMessage;

            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork finishes, so it is where the combo is safely updated.
        /// </summary>
        private void getdatabasesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The finally block hides the wait notification even when AddRange or ShowPopup
            // throws.
            try
            {
                // When DoWork threw, e.Error is set and reading Result would throw, so only a
                // message returned by the lookup is shown.
                if (e.Error == null && e.Result != null)
                    QpMessageBox.ShowError(null, (string)e.Result);

                // Added even after an error message, so whatever the list holds still appears in
                // the combo.
                databaseComboBox.Properties.Items.AddRange(sqlServerDatabases);

                if (doComboBoxShowPopup)
                    databaseComboBox.ShowPopup();
            }
            finally
            {
                DoWaitNotification(this, false);
            }
        }

        /// <summary>
        /// LocalOnly is read here on the worker thread, at the moment the lookup runs, and the list
        /// is filled without touching the combo.
        /// </summary>
        private void getServersBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SQLServerTools.GetAvailableSQLServers(sqlServerServers, true, LocalOnly);
        }

        private void getServersBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The finally block ends the wait notification started in LoadSQLServerList, whatever
            // the outcome.
            try
            {
                serverNameComboBox.Properties.Items.AddRange(sqlServerServers);

                // With no servers found the combo stays empty and neither a default nor the popup
                // is applied.
                if (serverNameComboBox.Properties.Items.Count > 0)
                {
                    // A default is chosen only while no server name is entered. ClearServerList
                    // emptied the text before the lookup, so a name typed meanwhile is kept.
                    if (string.IsNullOrEmpty(serverNameComboBox.Text))
                        SetDefaultSqlServer();
                    
                    if (doComboBoxShowPopup)
                        serverNameComboBox.ShowPopup();
                }
            }
            finally
            {
                DoWaitNotification(this, false);
            }
        }

        /// <summary>
        /// Design mode counts as busy, so no lookup ever starts inside the designer.
        /// </summary>
        private bool IsBusy()
        {
            if (DesignMode || getServersBackgroundWorker.IsBusy || getDatabasesBackgroundWorker.IsBusy)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Order is busy check, wait notification, clear, then start; the completion handler ends
        /// the notification.
        /// </summary>
        private void LoadSQLServerList()
        {
            if (IsBusy() == true)
                return;

            DoWaitNotification(this, true, Localization.Get<string>("DatabaseLookup", this.GetType()));

            // Clearing before the worker starts means the lookup appends to an empty list.
            ClearServerList();

            this.getServersBackgroundWorker.RunWorkerAsync();
        }

        #endregion

        #region UI Helper methods

        private void serverNameComboBox_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Set before any load, so the completion handler knows whether to open the popup.
            doComboBoxShowPopup = (e.Button.Index == 0);

            // Index 1 always reloads, replacing the current list and the typed server name.
            if (e.Button.Index == 1)
            {
                LoadSQLServerList();
                return;
            }

            // Index 0 loads only when no servers are cached; otherwise the normal popup shows the
            // existing items.
            if (e.Button.Index == 0 && this.serverNameComboBox.Properties.Items.Count == 0)
                LoadSQLServerList();
        }

        /// <summary>
        /// When the server selection changes, clear the databases
        /// </summary>
        private void serverNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for every selection change, including the default chosen after a server lookup.
            ClearDatabaseList();
        }

        /// <summary>
        /// Attempts to locate and select a local server by default. If it can't be found then it selects the first SQL instance on the list i.e. index=0
        /// </summary>
        private void SetDefaultSqlServer()
        {
            // Index 0 is the fallback. Every local instance then overwrites it, so the last local
            // instance in the list wins. Indexes match because the combo items were cleared and
            // filled from sqlServerServers in the same order. Setting SelectedIndex raises
            // SelectedIndexChanged, which clears the database list.
            serverNameComboBox.SelectedIndex = 0;

            // With servers [A remote, B local, C local], index 0 is set, then 1, then 2, so C ends
            // up selected; with no local server A stays selected.
            foreach (SQLServerInstance instance in sqlServerServers)
            {
                if (instance.IsLocal)
                {
                    serverNameComboBox.SelectedIndex = sqlServerServers.IndexOf(instance);
                }
            }
        }

        #endregion

        #region Validation helpers

        public override void SetValidationRule(ValidationRuleSection ruleSection, BaseStandardValidationRule validationRule)
        {
            // Replaces the database rule that InitializeValidation set.
            if (ruleSection == ValidationRuleSection.DatabaseConnectionCreate)
            {
                // Cleared first and then assigned, the same replace pattern UpdateControls uses
                // for the credential editors.
                dxValidationProvider.SetValidationRule(databaseComboBox, null);
                dxValidationProvider.SetValidationRule(databaseComboBox, validationRule);
                return;
            }

            // The rule is put on the radio group and kept, so UpdateControls can also attach it to
            // login and password when SQL Server authentication is chosen. Other sections are
            // ignored.
            if (ruleSection == ValidationRuleSection.LoginInformation)
            {
                dxValidationProvider.SetValidationRule(authenticationRadioGroup, null);
                dxValidationProvider.SetValidationRule(authenticationRadioGroup, validationRule);
                // Login and password pick up this rule the next time UpdateControls runs, so
                // setting it before InitializeValidation makes it apply at once.
                this.loginInformationValidationRule = validationRule;
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the component container when disposing is true, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors, layout items and both background workers, wires the radio group,
        /// combo button and selection events and the worker DoWork and completion handlers, and
        /// places every editor inside layoutControl, which fills the control; each combo gets two
        /// buttons, index 0 the drop-down and index 1 the second, which the click handlers test.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.authenticationRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.rememberPasswordCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.serverNameComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.databaseComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.authenticationLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.serverNameLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.rememberPasswordLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.serverNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.getServersBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.getDatabasesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl.Controls.Add(this.passwordTextEdit);
            this.layoutControl.Controls.Add(this.authenticationRadioGroup);
            this.layoutControl.Controls.Add(this.loginTextEdit);
            this.layoutControl.Controls.Add(this.rememberPasswordCheckBox);
            this.layoutControl.Controls.Add(this.serverNameComboBox);
            this.layoutControl.Controls.Add(this.databaseComboBox);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(316, 220);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Location = new System.Drawing.Point(72, 132);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Size = new System.Drawing.Size(239, 20);
            this.passwordTextEdit.StyleController = this.layoutControl;
            this.passwordTextEdit.TabIndex = 13;
            // 
            // authenticationRadioGroup
            // 
            this.authenticationRadioGroup.EditValue = 1;
            this.authenticationRadioGroup.Location = new System.Drawing.Point(5, 35);
            this.authenticationRadioGroup.MaximumSize = new System.Drawing.Size(0, 57);
            this.authenticationRadioGroup.Name = "authenticationRadioGroup";
            this.authenticationRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Windows Authentication"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "SQL Server Authentication")});
            this.authenticationRadioGroup.Size = new System.Drawing.Size(306, 57);
            this.authenticationRadioGroup.StyleController = this.layoutControl;
            this.authenticationRadioGroup.TabIndex = 8;
            this.authenticationRadioGroup.SelectedIndexChanged += new System.EventHandler(this.AuthenticationRadioGroup_SelectedIndexChanged);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.Location = new System.Drawing.Point(72, 102);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new System.Drawing.Size(239, 20);
            this.loginTextEdit.StyleController = this.layoutControl;
            this.loginTextEdit.TabIndex = 12;
            // 
            // rememberPasswordCheckBox
            // 
            this.rememberPasswordCheckBox.Location = new System.Drawing.Point(72, 162);
            this.rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            this.rememberPasswordCheckBox.Properties.Caption = "Remember password";
            this.rememberPasswordCheckBox.Size = new System.Drawing.Size(239, 18);
            this.rememberPasswordCheckBox.StyleController = this.layoutControl;
            this.rememberPasswordCheckBox.TabIndex = 14;
            // 
            // serverNameComboBox
            // 
            this.serverNameComboBox.Location = new System.Drawing.Point(72, 5);
            this.serverNameComboBox.Name = "serverNameComboBox";
            this.serverNameComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)6)});
            this.serverNameComboBox.Properties.DropDownRows = 18;
            this.serverNameComboBox.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serverNameComboBox_Properties_ButtonClick);
            this.serverNameComboBox.Size = new System.Drawing.Size(239, 20);
            this.serverNameComboBox.StyleController = this.layoutControl;
            this.serverNameComboBox.TabIndex = 6;
            this.serverNameComboBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serverNameComboBox_Properties_ButtonClick);
            this.serverNameComboBox.SelectedIndexChanged += new System.EventHandler(this.serverNameComboBox_SelectedIndexChanged);
            // 
            // databaseComboBox
            // 
            this.databaseComboBox.Location = new System.Drawing.Point(72, 190);
            this.databaseComboBox.Name = "databaseComboBox";
            this.databaseComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)6)});
            this.databaseComboBox.Properties.DropDownRows = 18;
            this.databaseComboBox.Size = new System.Drawing.Size(239, 20);
            this.databaseComboBox.StyleController = this.layoutControl;
            this.databaseComboBox.TabIndex = 11;
            this.databaseComboBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dataBaseComboBox_Properties_ButtonClick);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.rootLayoutGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.rootLayoutGroup.CustomizationFormText = "Root";
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.authenticationLayoutItem,
            this.serverNameLayoutItem,
            this.loginLayoutItem,
            this.databaseLayoutItem,
            this.passwordLayoutItem,
            this.rememberPasswordLayoutItem});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "Root";
            this.rootLayoutGroup.Size = new System.Drawing.Size(316, 220);
            this.rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Text = "Root";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // authenticationLayoutItem
            // 
            this.authenticationLayoutItem.Control = this.authenticationRadioGroup;
            this.authenticationLayoutItem.CustomizationFormText = "authenticationLayoutItem";
            this.authenticationLayoutItem.Location = new System.Drawing.Point(0, 30);
            this.authenticationLayoutItem.Name = "authenticationLayoutItem";
            this.authenticationLayoutItem.Size = new System.Drawing.Size(316, 67);
            this.authenticationLayoutItem.Text = "authenticationLayoutItem";
            this.authenticationLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.authenticationLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.authenticationLayoutItem.TextToControlDistance = 0;
            this.authenticationLayoutItem.TextVisible = false;
            // 
            // serverNameLayoutItem
            // 
            this.serverNameLayoutItem.Control = this.serverNameComboBox;
            this.serverNameLayoutItem.CustomizationFormText = "Server name:";
            this.serverNameLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.serverNameLayoutItem.Name = "serverNameLayoutItem";
            this.serverNameLayoutItem.Size = new System.Drawing.Size(316, 30);
            this.serverNameLayoutItem.Text = "Server name:";
            this.serverNameLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.serverNameLayoutItem.TextSize = new System.Drawing.Size(62, 13);
            // 
            // loginLayoutItem
            // 
            this.loginLayoutItem.Control = this.loginTextEdit;
            this.loginLayoutItem.CustomizationFormText = "Login:";
            this.loginLayoutItem.Location = new System.Drawing.Point(0, 97);
            this.loginLayoutItem.Name = "loginLayoutItem";
            this.loginLayoutItem.Size = new System.Drawing.Size(316, 30);
            this.loginLayoutItem.Text = "Login:";
            this.loginLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.loginLayoutItem.TextSize = new System.Drawing.Size(62, 13);
            // 
            // databaseLayoutItem
            // 
            this.databaseLayoutItem.Control = this.databaseComboBox;
            this.databaseLayoutItem.CustomizationFormText = "Database:";
            this.databaseLayoutItem.Location = new System.Drawing.Point(0, 185);
            this.databaseLayoutItem.Name = "databaseLayoutItem";
            this.databaseLayoutItem.Size = new System.Drawing.Size(316, 35);
            this.databaseLayoutItem.Text = "Database:";
            this.databaseLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.databaseLayoutItem.TextSize = new System.Drawing.Size(62, 13);
            // 
            // passwordLayoutItem
            // 
            this.passwordLayoutItem.Control = this.passwordTextEdit;
            this.passwordLayoutItem.CustomizationFormText = "Password:";
            this.passwordLayoutItem.Location = new System.Drawing.Point(0, 127);
            this.passwordLayoutItem.Name = "passwordLayoutItem";
            this.passwordLayoutItem.Size = new System.Drawing.Size(316, 30);
            this.passwordLayoutItem.Text = "Password:";
            this.passwordLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.passwordLayoutItem.TextSize = new System.Drawing.Size(62, 13);
            // 
            // rememberPasswordLayoutItem
            // 
            this.rememberPasswordLayoutItem.Control = this.rememberPasswordCheckBox;
            this.rememberPasswordLayoutItem.CustomizationFormText = " ";
            this.rememberPasswordLayoutItem.Location = new System.Drawing.Point(0, 157);
            this.rememberPasswordLayoutItem.Name = "rememberPasswordLayoutItem";
            this.rememberPasswordLayoutItem.Size = new System.Drawing.Size(316, 28);
            this.rememberPasswordLayoutItem.Text = " ";
            this.rememberPasswordLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.rememberPasswordLayoutItem.TextSize = new System.Drawing.Size(62, 13);
            // 
            // serverNameLayoutControlItem
            // 
            this.serverNameLayoutControlItem.CustomizationFormText = "layoutControlItem1";
            this.serverNameLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.serverNameLayoutControlItem.Name = "serverNameLayoutControlItem";
            this.serverNameLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.serverNameLayoutControlItem.Size = new System.Drawing.Size(305, 26);
            this.serverNameLayoutControlItem.Text = "Server name:";
            this.serverNameLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.serverNameLayoutControlItem.TextSize = new System.Drawing.Size(73, 20);
            // 
            // getServersBackgroundWorker
            // 
            this.getServersBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getServersBackgroundWorker_DoWork);
            this.getServersBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getServersBackgroundWorker_RunWorkerCompleted);
            // 
            // getDatabasesBackgroundWorker
            // 
            this.getDatabasesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getdatabasesBackgroundWorker_DoWork);
            this.getDatabasesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getdatabasesBackgroundWorker_RunWorkerCompleted);
            // 
            // MsSqlServerConnectionUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "MsSqlServerConnectionUserControl";
            this.Size = new System.Drawing.Size(316, 220);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Null until SetValidationRule receives a LoginInformation rule; UpdateControls attaches
        /// it to login and password.
        /// </summary>
        BaseStandardValidationRule loginInformationValidationRule;

        /// <summary>
        /// Set by a combo button click and read by whichever completion handler runs next; both
        /// workers share it, and IsBusy keeps them from running together.
        /// </summary>
        bool doComboBoxShowPopup = false;

        /// <summary>
        /// Backing field for the Localization property, filled on first use.
        /// </summary>
        ILocalization localization;
        /// <summary>
        /// Backing field for the Logger property, filled on first use.
        /// </summary>
        ILogger logger;

        /// <summary>
        /// Written by the database worker thread and read on the UI thread only in the completion
        /// handler.
        /// </summary>
        private List<string> sqlServerDatabases;

        /// <summary>
        /// Filled by the server worker, copied into the server combo items, and searched by
        /// SetDefaultSqlServer for a local instance.
        /// </summary>
        private List<SQLServerInstance> sqlServerServers;

        /// <summary>
        /// Holds designer components and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem serverNameLayoutControlItem;
        private DevExpress.XtraEditors.ComboBoxEdit serverNameComboBox;
        private DevExpress.XtraLayout.LayoutControlItem serverNameLayoutItem;
        private DevExpress.XtraEditors.RadioGroup authenticationRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem authenticationLayoutItem;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.CheckEdit rememberPasswordCheckBox;
        private DevExpress.XtraEditors.ComboBoxEdit databaseComboBox;
        private DevExpress.XtraLayout.LayoutControlItem loginLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem rememberPasswordLayoutItem;
        /// <summary>
        /// Both workers are checked by IsBusy before either one is started.
        /// </summary>
        private System.ComponentModel.BackgroundWorker getServersBackgroundWorker;
        private System.ComponentModel.BackgroundWorker getDatabasesBackgroundWorker;

        #endregion
    }
}
