/*
 * Runs the login dialog. It connects to the database alias chosen in the embedded login user
 * control, checks that the database belongs to this product and that its schema version can be
 * used, and compares the entered password with the matching employee record. Pressing OK leads
 * from FormClosing to LoginSuccessful. That method calls SetConnectionString (one of three
 * builders, each of which may prompt for a database password), then GetDatabaseIsValid,
 * UpdateForLogin and CheckDatabaseSchemaVersion. A failed attempt cancels the close so the user
 * can retry, until numberOfLoginAttempts reaches maxAttempts; the dialog then ends as cancelled.
 * The control's add, edit and remove buttons open a connection form and reload the alias list.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Xpo;
using DorsaVo.Common.Tools;

#endregion

namespace DorsaVo.Common.Ux {
	public partial class LoginForm : QpXtraForm {

        #region Protected Members

        /// <summary>
        /// Number of failed LoginSuccessful calls allowed. Once the counter reaches it, FormClosing
        /// lets the form close as cancelled, and a bad password shows the maximum-failures message
        /// instead of the retry message.
        /// </summary>
        protected const int maxAttempts = 3;
		protected IConfigurationStore configurationStore;
		protected CursorStack cursorStack;
		protected IHelp help;
		private Icon iconToUse;
		protected ILocalization localization;
		/// <summary>
		/// Raised only in LoginSuccessful, by one for each false result, or set straight to
		/// maxAttempts when the schema check fails. Shown code never lowers it.
		/// </summary>
		protected int numberOfLoginAttempts;
		/// <summary>
		/// Set by the Ctrl+F7 support sequence. When it is true at OK, the current user is
		/// initialised for override before the credentials are checked.
		/// </summary>
		private bool overrideLogin;
		protected IProductInformation productInformation;
        /// <summary>
        /// Plain database password used to build the connection string. GetDatabasePassword clears
        /// it on each attempt, then fills it from the stored alias or from the password prompt.
        /// </summary>
        protected string databasePasswordWhenNotSaved = string.Empty;

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// loginUserControl, applicationLogo and versionLabel only exist after InitializeComponent,
        /// so the control events and labels are set after that call. The title template receives
        /// the product full name as its {0}. DatabaseIsValid starts as null, so GetDatabaseIsValid
        /// uses its built-in product check.
        /// </summary>
        [Inject]
		public LoginForm(IProductInformation productInformation, ILocalization localization, IConfigurationStore configurationStore, IHelp help) {
			this.localization = localization;
			this.productInformation = productInformation;
		    this.help = help;
			SaveLoadLayout = true;
			LoginStatus = LoginStatus.Unknown;
			DatabaseAndLoginInfo = null;
			this.InitializeComponent();
			this.configurationStore = configurationStore;
			this.Text = string.Format(localization.Get<string>(LoginResourceManager.BaseName + ">Title", this.GetType()), productInformation.FullName);
            loginUserControl.OnAddClick += OnAddClick;
            loginUserControl.OnRemoveClick += OnRemoveClick;
			loginUserControl.OnEditClick += OnEditClick;
		    cursorStack = new CursorStack(this);
            applicationLogo.Image = productInformation.GetProductLogo(false);
            applicationLogo.BackColor = Color.Transparent;
            versionLabel.BackColor = Color.Transparent;
            versionLabel.Text = productInformation.ProductVersionDisplay;
            versionLabel.BackColor = Color.Transparent;
			DatabaseIsValid = null;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Null until an accepted OK close, when SetDatabaseAndLoginInfo fills it from the selected
        /// alias and the login name.
        /// </summary>
        public DatabaseAndLoginInformation DatabaseAndLoginInfo { get; private set; }
	    /// <summary>
	    /// Optional delegate. When it is set, it replaces the stored-product comparison in
	    /// GetDatabaseIsValid for non-legacy databases.
	    /// </summary>
	    public DatabaseIsValid DatabaseIsValid { get; set; }
	    /// <summary>
	    /// Persistent class queried by user name in LoginSuccessful. It is checked against
	    /// IEmployee when the form is shown, so it can be assigned after construction.
	    /// </summary>
	    public Type EmployeeType { get; set; }
	    /// <summary>
	    /// When true, no employee is looked up and any password passes. CheckDatabaseSchemaVersion
	    /// then gets a null employee, so an old schema cannot be updated.
	    /// </summary>
	    public bool IgnoreEmployeeInformation { get; set; }
        public bool ShouldCreateDefaultDatabaseConnection {
            get { return loginUserControl.ShouldCreateDefaultDatabaseConnection; }
            set { loginUserControl.ShouldCreateDefaultDatabaseConnection = value; }
		}

        
		/// <summary>
		/// Write-only. LoadIcon applies it when the form is shown; null keeps the designer icon.
		/// </summary>
		public Icon IconToUse {
			set { this.iconToUse = value; }
		}

	    /// <summary>
	    /// Unknown until closing. It becomes FailedCanceled on Cancel, FailedBadData once the
	    /// attempts are used up, and Success after an accepted login.
	    /// </summary>
	    public LoginStatus LoginStatus { get; private set; }
	    public bool SaveLoadLayout { get; set; }
        public SplashBase Splash {
            get { return loginUserControl.Splash; }
            set { loginUserControl.Splash = value; }
        }

        #endregion

        #region Public Methods

        public static void SettingsHaveChanged() {
			LoginUserControl.SettingsHaveChanged();
		}

        #endregion

        #region Protected Methods

        /// <summary>
        /// Legacy databases skip the check. An up-to-date schema passes. A missing or too-old
        /// version shows an error and fails. An old version goes to UpdateSchema. Any other status
        /// throws InvalidOperationException. A false result makes LoginSuccessful end the dialog.
        /// </summary>
        protected bool CheckDatabaseSchemaVersion(IEmployee employee) {
			if (DataAccess.Singleton.PersistenceLayer().IsLegacyDatabase()) {
				return true;
			}

			bool schemaUpdated;
			DataSchemaVersionStatus dataSchemaVersionStatus = DataAccess.Singleton.PersistenceLayer().GetDataSchemaVersionStatus();
			switch (dataSchemaVersionStatus) {
				case DataSchemaVersionStatus.SchemaUpToDate:
					schemaUpdated = true;
					break;
				case DataSchemaVersionStatus.SchemaVersionMissing:
					QpMessageBox.ShowError(this, localization.Get<string>(LoginResourceManager.BaseName + ">SchemaVersionMissing", this.GetType()));
					schemaUpdated = false;
					break;
				case DataSchemaVersionStatus.SchemaVersionIsTooOld:
					QpMessageBox.ShowError(this, localization.Get<string>(LoginResourceManager.BaseName + ">SchemaVersionIsTooOld", this.GetType()));
					schemaUpdated = false;
					break;
				case DataSchemaVersionStatus.SchemaVersionIsOld:
					schemaUpdated = this.UpdateSchema(employee);
					break;
				default:
					schemaUpdated = false;
					throw new InvalidOperationException(string.Format("Unknown version status {0}", dataSchemaVersionStatus));
			}
			return schemaUpdated;
		}

		/// <summary>
		/// Hook for derived forms, run at the end of Load after the layout and skin have been
		/// restored.
		/// </summary>
		protected virtual void FormLoadedInternal() {}

	    /// <summary>
	    /// The control reports the height it freed, and the form's minimum, maximum and current
	    /// heights shrink by that amount, each clamped at zero. Example: with the designer minimum
	    /// height of 330 and 60 freed, the minimum becomes 270; with 400 freed, it becomes 0.
	    /// </summary>
	    protected void HideUserNameAndPassword() {
	        int hideThisHeight;
            loginUserControl.HideUserNameAndPassword(out hideThisHeight);
	        if (hideThisHeight > 0) {
                this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height <= hideThisHeight ? 0 : this.MinimumSize.Height - hideThisHeight);
                this.MaximumSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height <= hideThisHeight ? 0 : this.MaximumSize.Height - hideThisHeight);
                this.Height = (this.Height <= hideThisHeight) ? 0 : this.Height - hideThisHeight;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Prompts when the alias says the password must be asked for. Otherwise it takes the
        /// stored unencrypted password, and still prompts if that text is longer than 128
        /// characters. The nested assignment stores the password in the field before the length
        /// test, so the field holds it when EnterPassword passes it by ref. The result is false
        /// only when a prompt is not confirmed with OK.
        /// </summary>
        private bool GetDatabasePassword(DatabaseAliasInstance instance) {
            databasePasswordWhenNotSaved = string.Empty;
            bool retVal = instance.NeedToGetDatabaseAuthenticationPassword() ? EnterPassword() : ((databasePasswordWhenNotSaved = instance.GetUnencryptedPassword()).Length > 128 ? EnterPassword() : true);
            return retVal;
        }

        /// <summary>
        /// Uses the form's skin and a not-blank rule. The typed value comes back through ref into
        /// databasePasswordWhenNotSaved; the method returns true only for OK.
        /// </summary>
        private bool EnterPassword() {
            bool retVal;
            InputBoxArgs passwordArg = new InputBoxArgs(this, localization.Get<string>(LoginResourceManager.BaseName + ">InputBox>Password>Caption", GetType()));
            passwordArg.SkinName = LookAndFeel.SkinName;
            passwordArg.ValidationRule = StandardValidationRules.GetRule(StandardValidationType.NotBlank);
            retVal = (InputBox.ShowDialog(passwordArg, InputBoxStringType.Password, ref databasePasswordWhenNotSaved) == DialogResult.OK);
            return retVal;
        }

        /// <summary>
        /// Fills the localized template with {0} alias name, {1} expected schema version, {2}
        /// current schema version, {3} product version and {4} product full name.
        /// </summary>
        private string GetDataUpdateQuestionText() {
            string questionText = string.Format(localization.Get<string>(LoginResourceManager.BaseName + ">SchemaVersionIsOldUpdate", this.GetType()), loginUserControl.GetSelectedAlias().AliasName, DataAccess.Singleton.PersistenceLayer().GetExpectedDataSchemaVersion(), DataAccess.Singleton.PersistenceLayer().GetDataSchemaVersion(), productInformation.ProductVersionDisplay, productInformation.FullName);
            return questionText;
        }

        private void LoadIcon() {
            if (this.iconToUse != null) {
				this.Icon = this.iconToUse;
            }
        }

	    /// <summary>
	    /// The splash hidden in Shown is shown again only when the dialog closed with OK.
	    /// </summary>
	    private void LoginForm_FormClosed(object sender, FormClosedEventArgs e) {
			if (Splash != null) {
				if (DialogResult == DialogResult.OK) {
					Splash.Show();
				}
			}
		}

		/// <summary>
		/// When DataIsValid fails, LoginSuccessful is short-circuited, so that attempt does not
		/// raise the counter. Example: after failures one and two the count is 1 and then 2, both
		/// below 3, so the close is cancelled; the third failure makes it 3, the result becomes
		/// Cancel and the form closes with FailedBadData.
		/// </summary>
		private void LoginForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (DialogResult == DialogResult.Cancel) {
				this.LoginStatus = LoginStatus.FailedCanceled;
				return;
			}
			if (DialogResult == DialogResult.OK) {
				if (this.overrideLogin) {
					ICurrentUser currentUser = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
					currentUser.InitForOverride();
				}
				if (!loginUserControl.DataIsValid() || !this.LoginSuccessful()) {
					SystemSounds.Exclamation.Play();
					if (numberOfLoginAttempts >= maxAttempts) {
						this.LoginStatus = LoginStatus.FailedBadData;
						DialogResult = DialogResult.Cancel;
					} else {
						e.Cancel = true;
					}
					return;
				}
				this.LoginStatus = LoginStatus.Success;
				// Login data is only remembered when no override was used.
                ICurrentUser currentUserInformation = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
                if (!currentUserInformation.HasLoginOverride) {
                    loginUserControl.SaveLoginData();
                }
				// Runs after SaveLoginData, and reads the selected alias and the control's login
				// data.
				this.SetDatabaseAndLoginInfo();
				// The layout is saved under the same key that Load reads, and the manager is
				// released even if saving throws.
				if (SaveLoadLayout) {
					UxLayoutManager layout = CreationFactory.Factory.Get<UxLayoutManager>();
					try {
                        layout.SaveLayout(LoginResourceManager.BaseName + ">LayoutKey", this);
					} finally {
						CreationFactory.Factory.Release(layout);
					}
				}
			}
		}

		/// <summary>
		/// KeyPreview is set in the designer, so the form sees Ctrl+F7 before its child controls.
		/// After the yes/no question and both support checks pass, override is allowed only when no
		/// alias is selected or the alias uses Windows authentication; otherwise an information box
		/// is shown and nothing changes.
		/// </summary>
		private void LoginForm_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.F7) {
				if (e.Control) {
					if (QpMessageBox.AskQuestionYesNo(this, localization.Get<string>("DevelopmentBackdoor", this.GetType())) == DialogResult.Yes) {
						if (BackDoorTools.ShowYouMustBeInContactWithTechSupport() && BackDoorTools.ShowCodeAndGetValidResponse(this, localization.Get<string>(LoginResourceManager.BaseName + ">TechSupportComfirm", this.GetType()))) {
							var instance = this.GetDatabaseInstance();
							if (instance == null || instance.UseAuthentication == LoginAuthentication.WindowsAuthentication) {
								this.overrideLogin = true;
							} else {
								QpMessageBox.ShowInformation(null, localization.Get<string>(LoginResourceManager.BaseName + ">NoTrustedWithoutReset", this.GetType()));
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// May return null when no alias is selected; callers check for that.
        /// </summary>
        protected DatabaseAliasInstance GetDatabaseInstance() {

            return loginUserControl.GetSelectedAlias();
        }

        /// <summary>
        /// The control is initialised before the saved layout and skin are applied, and
        /// FormLoadedInternal runs last.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e) {
            loginUserControl.Initialize();
            if (SaveLoadLayout) {
				UxLayoutManager layout = CreationFactory.Factory.Get<UxLayoutManager>();
				try {
                    layout.LoadLayout(LoginResourceManager.BaseName + ">LayoutKey", this);
					layout.SetLastSessionSkin(this);
				} finally {
					CreationFactory.Factory.Release(layout);
				}
			}
            FormLoadedInternal();
		}

		private void LoginForm_Shown(object sender, EventArgs e) {
			GuardAgainst.ValueIsNotAssignableFrom(EmployeeType, typeof(IEmployee), "EmployeeType");
			loginUserControl.SetInitialFocus();
    	    if (Splash != null) {
    	        Splash.Hide();
    	    }
    	    LoadIcon();
			WindowHelper.RestoreWindow(Handle);
		}

		/// <summary>
		/// Collects the concrete persistent types for IEmployee, DatabaseInfoBase and
		/// ICompanySettings, and updates the XPO schema for just those before the login query.
		/// Legacy databases are skipped.
		/// </summary>
		private static void UpdateForLogin() {
			if (DataAccess.Singleton.PersistenceLayer().IsLegacyDatabase()) {
				return;
			}
			List<Type> typesToUPdate = new List<Type>();
			AddTypeToUpdate(typesToUPdate, typeof(IEmployee));
			AddTypeToUpdate(typesToUPdate, typeof(DatabaseInfoBase));
			AddTypeToUpdate(typesToUPdate, typeof(ICompanySettings));
			DataAccess.Singleton.PersistenceLayer().UpdateXpoSchemaForLogin(typesToUPdate);
		}

		/// <summary>
		/// A type that FindType returns null for is left out of the list.
		/// </summary>
		private static void AddTypeToUpdate(List<Type> types, Type typeToAdd) {
			Type foundType = DataAccess.Singleton.PersistenceLayer().FindType(typeToAdd, false);
			if (foundType != null) {
				types.Add(foundType);
			}
		}

		/// <summary>
		/// Failure paths: if no connection is made or there is no data layer, the counter rises
		/// with no password message. A database for the wrong product shows its own error. An
		/// unknown user or a wrong password sets isBadPassword. A schema failure sets the result to
		/// Cancel and the counter to maxAttempts, and the increment below then makes it 4 when the
		/// limit is 3.
		/// </summary>
		protected virtual bool LoginSuccessful() {
			bool retVal = false;
		    bool isBadPassword = false;
			if (this.SetConnectionString()) {
				if (DataAccess.Singleton.PersistenceLayer().DataLayer != null) {
					if (this.GetDatabaseIsValid()) {
						LoginForm.UpdateForLogin();
						using (Session session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer)) {
							// Matches the UserName column exactly against the entered name. The
							// view loads only Oid, and the first row is used when several match.
							CriteriaOperator whereClause = new BinaryOperator("UserName", this.loginUserControl.GetUserName());
							using (XPView xPView = new XPView(session, EmployeeType, "Oid", whereClause)) {
								IEmployee selectedEmployee = (!IgnoreEmployeeInformation && xPView.Count > 0) ? (IEmployee)xPView[0].GetObject() : null;
								if (IgnoreEmployeeInformation || selectedEmployee != null) {
                                    retVal = IgnoreEmployeeInformation || selectedEmployee.PasswordMatch(this.loginUserControl.GetUserUnencryptedPassword());
									if (retVal) {
										retVal = this.CheckDatabaseSchemaVersion(selectedEmployee);
										if (retVal) {
											// On success, the employee's login name and the alias
											// name are stored in global state under the PlainText
											// keys. The user name is skipped when employee
											// information is ignored.
											IState globalState = CreationFactory.Factory.GetInterfacedInstance<IState>();
											if (selectedEmployee != null) {
												globalState.SetState(LoginResourceManager.PlainText + ">UserName", selectedEmployee.LoginName);
											}

											globalState.SetState(LoginResourceManager.PlainText + ">ConnectionName", this.loginUserControl.GetSelectedAlias().AliasName);
										} else {
											this.DialogResult = DialogResult.Cancel;
											numberOfLoginAttempts = maxAttempts;
										}
									} else {
                                        isBadPassword = true;
                                    }
								} else {
                                    isBadPassword = true;
                                }
							}
						}
					} else {
						QpMessageBox.ShowError(this, string.Format(localization.Get<string>(LoginResourceManager.BaseName + ">mdbFileNotForPlatformOrVariation", this.GetType()), productInformation.Name));
					}
				}
			}

			if (!retVal) {
				numberOfLoginAttempts++;
                if (isBadPassword) {
                    if (numberOfLoginAttempts >= maxAttempts) {
                        QpMessageBox.ShowError(this, localization.Get<string>(LoginResourceManager.BaseName + ">UserMaxLoginFailures", GetType()));
                    } else {
                        QpMessageBox.ShowError(this, localization.Get<string>(LoginResourceManager.BaseName + ">UserLoginLoginFailures", this.GetType()));
                    }
                }
			}
			return retVal;
        }

        protected virtual void SetDatabaseList(DatabaseConnectionForm databaseConnectionForm) {}
        /// <summary>
        /// For non-legacy databases without a delegate, the Product of the first DatabaseInfoBase
        /// record is compared with this product. No record, or a SchemaCorrectionNeededException,
        /// gives false.
        /// </summary>
        private bool GetDatabaseIsValid() {
			if (DataAccess.Singleton.PersistenceLayer().IsLegacyDatabase()) 
                return true;
			if (this.DatabaseIsValid != null)
				return this.DatabaseIsValid();
		    bool isDatabaseValid = false;
			using (Session session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer)) {
				try {
					DatabaseInfoBase dataBaseInfo = session.FindObject(DataAccess.Singleton.PersistenceLayer().FindType(typeof(DatabaseInfoBase)), null) as DatabaseInfoBase;
					if (dataBaseInfo != null) {
						isDatabaseValid = dataBaseInfo.Product == productInformation.Product;
					}
				}
				catch (SchemaCorrectionNeededException) {
					isDatabaseValid = false;
				}
			}
			return isDatabaseValid;
		}

		/// <summary>
		/// SetDatabaseList lets derived forms prepare the connection form. On OK, the list reloads
		/// with the new alias selected, and the form goes back to the factory in finally.
		/// </summary>
		private void OnAddClick(object obj, EventArgs e) {
			var databaseConnectionForm = CreationFactory.Factory.Get<DatabaseConnectionForm>();
			try {
				SetDatabaseList(databaseConnectionForm);
                DialogResult dialogResult = databaseConnectionForm.ShowDialog();
                if (dialogResult == DialogResult.OK) {
					var selectedName = databaseConnectionForm.AliasInstance.AliasName;
					loginUserControl.ReloadAliasListAndPreSelectName(selectedName);
				}
			}
			finally {
				CreationFactory.Factory.Release(databaseConnectionForm);
			}
		}
		/// <summary>
		/// With no alias selected this behaves as Add. Otherwise the connection form edits the
		/// selected alias, and the list reloads with the name as it stands after editing.
		/// </summary>
		private void OnEditClick(object obj, EventArgs e) {
			DatabaseAliasInstance selectedAlias = loginUserControl.GetSelectedAlias();
			if (selectedAlias == null) OnAddClick(obj, e);
			else {
				var databaseConnectionForm = CreationFactory.Factory.Get<DatabaseConnectionForm>();
				try {
					SetDatabaseList(databaseConnectionForm);
					databaseConnectionForm.AliasInstance = selectedAlias;
					var dialogResult = databaseConnectionForm.ShowDialog();
					if (dialogResult == DialogResult.OK) {
						string selectedName = databaseConnectionForm.AliasInstance.AliasName;
						loginUserControl.ReloadAliasListAndPreSelectName(selectedName);
					}
				}
				finally {
					CreationFactory.Factory.Release(databaseConnectionForm);
				}

			}
		}
		/// <summary>
		/// Does nothing when no alias is selected. After a confirmed delete, the list reloads with
		/// an empty name, so no alias is preselected.
		/// </summary>
		private void OnRemoveClick(object obj, EventArgs e) {
			DatabaseAliasInstance selectedInstance = loginUserControl.GetSelectedAlias();
			if (selectedInstance != null) {
                DialogResult dialogResult = QpMessageBox.AskQuestionYesNo(this, string.Format(localization.Get<string>(LoginResourceManager.BaseName + ">RemoveConnectionAliasQuestion", GetType()), selectedInstance.AliasName, localization.Get<string>(LoginResourceManager.BaseName + ">RemoveConnectionAlias", GetType())));
                if (dialogResult == DialogResult.Yes) {
                    bool deleted = loginUserControl.DeleteAliasName(selectedInstance.AliasName);
                    loginUserControl.ReloadAliasListAndPreSelectName(string.Empty);
                }
			}
		}

		/// <summary>
		/// Chooses a builder by DatabaseType; AdvantageDatabaseServer uses the ASA connection
		/// string. An UnableToOpenDatabaseException is logged and shown as an error, and a missing
		/// alias shows an error; both give false.
		/// </summary>
		protected bool SetConnectionString() {
			bool retVal = false;
			DatabaseAliasInstance aliasInstance = loginUserControl.GetSelectedAlias();
			if (aliasInstance != null) {
			    try {
			        switch (aliasInstance.DatabaseType) {
			            case DatabaseServerEnumeration.SqlServer:
			                retVal = SetMSSQLConnection(aliasInstance);
			                break;
			            case DatabaseServerEnumeration.AdvantageDatabaseServer:
			                retVal = this.SetSybaseAsaConnectionString(aliasInstance);
			                break;
			            case DatabaseServerEnumeration.SQLite:
			                retVal = this.SetSQLiteConnectionString(aliasInstance);
			                break;
			            default:
			                retVal = false;
			                EventBroker.Log(string.Format("Unknown database enum {0}", aliasInstance.DatabaseType), LoggerLevel.Error);
			                break;
			        }
			    }
			    catch (UnableToOpenDatabaseException dbException) {
			        retVal = false;
			        EventBroker.LogException(string.Format("Exception opening the database. Message {0}", dbException.Message), dbException, LoggerLevel.Info);
			        QpMessageBox.ShowError(this, localization.Get<string>(LoginResourceManager.BaseName + ">CouldNotOpenDatabaseCheckDatabaseInformation", this.GetType()));
			    }
			}
			else {
				retVal = false;
				EventBroker.Log("No stored configuration information is bad", LoggerLevel.Error);
				QpMessageBox.ShowError(this, string.Format(localization.Get<string>(LoginResourceManager.BaseName + ">UnknownDatabaseType", this.GetType()), string.Empty));
			}
			return retVal;
		}

		/// <summary>
		/// Takes server, database and SQL user name from the selected alias instance, and the login
		/// name from the control's saved login data.
		/// </summary>
		private void SetDatabaseAndLoginInfo() {
			this.DatabaseAndLoginInfo = new DatabaseAndLoginInformation(loginUserControl.GetSelectedDatabaseAliasInstance().ServerName, loginUserControl.GetSelectedDatabaseAliasInstance().DatabaseName, loginUserControl.GetSelectedDatabaseAliasInstance().SqlAuthenticationUserName, loginUserControl.UserLoginData.LoginName);
		}

	    /// <summary>
	    /// The wait cursor is popped in finally, even if a prompt or the connection setup throws.
	    /// Windows authentication builds the string without a password and never prompts; SQL
	    /// authentication needs GetDatabasePassword to succeed first.
	    /// </summary>
	    private bool SetMSSQLConnection(DatabaseAliasInstance instance) {
	        bool retVal = true;
	        cursorStack.PushWait();
	        try {
	            if (instance.UseAuthentication == LoginAuthentication.WindowsAuthentication) {
	                string connectionString = XpoConnectionProviderHelper.GetMSSqlConnectionString(instance.ServerName, instance.DatabaseName);
	                DataAccess.Singleton.PersistenceLayer().InitializeConnectionInformation(connectionString, instance.AliasName);
	            }
	            else {
	                retVal = this.GetDatabasePassword(instance);
	                if (retVal) {
	                    DataAccess.Singleton.PersistenceLayer().InitializeConnectionInformation(XpoConnectionProviderHelper.GetMSSqlConnectionString(instance.ServerName, instance.SqlAuthenticationUserName, this.databasePasswordWhenNotSaved, instance.DatabaseName), instance.AliasName);
	                }
	            }
	        } finally {
	            this.cursorStack.Pop();
	        }
	        return retVal;
	    }

	    /// <summary>
	    /// The connection string combines the alias's database file with the password from
	    /// GetDatabasePassword; the connection is not set up if the prompt is declined.
	    /// </summary>
	    private bool SetSQLiteConnectionString(DatabaseAliasInstance instance) {
	        bool retVal = true;
	        this.cursorStack.PushWait();
	        try {
	            retVal = this.GetDatabasePassword(instance);
	            if (retVal) {
	                DataAccess.Singleton.PersistenceLayer().InitializeConnectionInformation(XpoConnectionProviderHelper.SqliteConnectionString(instance.DatabaseFile, databasePasswordWhenNotSaved), instance.AliasName);
	            }
	        } finally {
	            this.cursorStack.Pop();
	        }
	        return retVal;
	    }

	    /// <summary>
	    /// Builds from server, database, SQL user name and password; the connection is set up only
	    /// if GetDatabasePassword succeeds.
	    /// </summary>
	    private bool SetSybaseAsaConnectionString(DatabaseAliasInstance instance) {
	        bool retVal = true;
	        this.cursorStack.PushWait();
	        try {
	            retVal = this.GetDatabasePassword(instance);
	            if (retVal) {
	                DataAccess.Singleton.PersistenceLayer().InitializeConnectionInformation(XpoConnectionProviderHelper.GetAsaConnectionString(instance.ServerName, instance.DatabaseName, instance.SqlAuthenticationUserName, databasePasswordWhenNotSaved), instance.AliasName);
	            }
	        } finally {
	            this.cursorStack.Pop();
	        }
	        return retVal;
	    }

	    /// <summary>
	    /// Nothing happens, and false is returned without a message, unless UpdateSchemaPreLogin
	    /// succeeds. The employee then becomes the current user. Only a super-user who answers Yes
	    /// runs the update, whose result is returned. A No shows a compatibility notice, and a
	    /// missing employee or role shows a rights error; both return false.
	    /// </summary>
	    private bool UpdateSchema(IEmployee employee) {
			bool retVal = false;
			if (DataAccess.Singleton.PersistenceLayer().UpdateSchemaPreLogin()) {
				if (employee != null) {
					employee.SetCurrentUserFromEmployee();
				}
				if (employee != null && employee.IsInRole(SecurityData.SuperUserRoleName)) {
					var dialogResult = QpMessageBox.AskQuestionYesNo(this, this.GetDataUpdateQuestionText());
					if (dialogResult == DialogResult.Yes) {
						this.cursorStack.PushWait();
						try {
							QpMessageBox.ShowWarning(this, localization.Get<string>(LoginResourceManager.BaseName + ">DataConversionWarning", GetType()));
							retVal = DataAccess.Singleton.PersistenceLayer().UpdateSchema();
						}
						finally {
							this.cursorStack.Pop();
						}
					}
					else {
						QpMessageBox.ShowInformation(this, localization.Get<string>(LoginResourceManager.BaseName + ">WillContinueIn2k2Compatibility", GetType()));
						retVal = false;
					}
				}
				else {
					QpMessageBox.ShowError(this, localization.Get<string>(LoginResourceManager.BaseName + ">LackRightForDataUpdate", GetType()));
					retVal = false;
				}
			}
			return retVal;
		}
        #endregion
    }
}
