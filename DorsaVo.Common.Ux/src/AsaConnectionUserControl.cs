/*
 * Panel for editing the connection settings of an Asa database alias. SetForAliasInstance fills
 * the editors from an instance, CheckAndSetInstance writes them back, and GetConnectionString
 * builds a connection string from the same editors. InitializeValidation adds not-blank rules and
 * UninitializeValidation removes them; ValidationErrorCount counts the fields that fail those
 * rules. Initialize masks the password and marks the same three fields as required. The
 * constructor builds every editor through InitializeComponent, so they exist before any other
 * member reads them.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorsaVo.Common.Xpo;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Panel that copies server, database and login settings to and from a DatabaseAliasInstance
    /// and builds its connection string.
    /// </summary>
    public class AsaConnectionUserControl : BaseDatabaseConnectionUserControl, IDatabaseConnectionUserControl
    {
        /// <summary>
        /// Cache for the Localization property; it stays null until that property is first read.
        /// </summary>
        ILocalization localization;
        private IContainer components;
        private LayoutControl layoutControl;
        private TextEdit passwordTextEdit;
        private TextEdit loginTextEdit;
        private CheckEdit rememberPasswordCheckBox;
        private ComboBoxEdit serverNameComboBox;
        private LayoutControlGroup rootLayoutGroup;
        private LayoutControlItem serverNameLayoutItem;
        private LayoutControlItem loginLayoutItem;
        private LayoutControlItem passwordLayoutItem;
        private LayoutControlItem rememberPasswordLayoutItem;
        private TextEdit databaseTextEdit;
        private LayoutControlItem databseLayoutItem;

        /// <summary>
        /// Only builds the controls. Initialize and InitializeValidation are separate calls, so no
        /// masking or rules are in place until those calls run.
        /// </summary>
        public AsaConnectionUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always false for this panel, whatever the editors hold.
        /// </summary>
        public override bool CanUseDatabaseConnection { get { return false; } }
        public bool HideRememberPassword
        {
            get { return !rememberPasswordLayoutItem.Visible; }
            // Setting true hides the remember-password row through its layout item, and false
            // shows it again.
            set { rememberPasswordLayoutItem.Visibility = value ? LayoutVisibility.Never : LayoutVisibility.Always; }
        }
        public ILocalization Localization
        {
            get
            {
                // Resolved from the factory on first read and cached for later reads.
                if (localization == null)
                    localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                return localization;
            }
        }
        public int ValidationErrorCount
        {
            get
            {
                // ValidateChildren runs the validation rules first, so the provider's
                // invalid-control list reflects the current input before it is counted.
                var validate = ValidateChildren();
                // The count comes from the provider, not from ValidateChildren's return value.
                // Fields with no rule never count, so the result is zero whenever
                // InitializeValidation has not run or UninitializeValidation has.
                return dxValidationProvider.GetInvalidControls().Count;
            }
        }

        /// <summary>
        /// Writes the editors into instance, which must not be null. SetAuthentication receives the
        /// login, the password and the remember flag first; then the type, server, user name and
        /// trimmed database name are set.
        /// </summary>
        public void CheckAndSetInstance(DatabaseAliasInstance instance)
        {
            // This panel always uses SqlServerAuthentication, whatever the user enters.
            instance.SetAuthentication( LoginAuthentication.SqlServerAuthentication, loginTextEdit.Text, passwordTextEdit.Text, rememberPasswordCheckBox.Checked );
            instance.DatabaseType = DatabaseServerEnumeration.Asa;
            instance.ServerName = serverNameComboBox.Text;
            instance.SqlAuthenticationUserName = loginTextEdit.Text;
            // Only the database name is trimmed; server, login and password are stored exactly as
            // typed.
            instance.DatabaseName = databaseTextEdit.Text.Trim();
        }
        public string GetConnectionString()
        {
            // The database name is trimmed here too, so the string matches what
            // CheckAndSetInstance stores.
            return XpoConnectionProviderHelper
                .GetAsaConnectionString(
                serverNameComboBox.Text, databaseTextEdit.Text.Trim(),
                loginTextEdit.Text,
                passwordTextEdit.Text);
        }
        public string GetDatbaseName()
        {
            // Example: server "srv1" and database "sales" give "srv1.sales database". The database
            // text is not trimmed here.
            return String.Format("{0}.{1} database",serverNameComboBox.Text,databaseTextEdit.Text);
        }
        /// <summary>
        /// Runs the base initialization first and then sets up the password mask and the required
        /// markers for this panel.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            passwordTextEdit.Properties.PasswordChar = '●';
            // These are the same three fields that InitializeValidation requires.
            RequiredInputIndicator.Add(layoutControl, serverNameComboBox, loginTextEdit, passwordTextEdit);
        }
        /// <summary>
        /// Pairs with UninitializeValidation; with both calls, a caller can switch validation on
        /// and off while the panel is shown.
        /// </summary>
        public void InitializeValidation()
        {
            // Only server, login and password must be non-blank; the database name may be left
            // empty.
            dxValidationProvider.SetValidationRule(serverNameComboBox, StandardValidationRules.GetRule(StandardValidationType.NotBlank));
            dxValidationProvider.SetValidationRule(loginTextEdit, StandardValidationRules.GetRule(StandardValidationType.NotBlank));
            dxValidationProvider.SetValidationRule(passwordTextEdit, StandardValidationRules.GetRule(StandardValidationType.NotBlank));
        }
        /// <summary>
        /// Does the reverse of CheckAndSetInstance. The password is shown decrypted through
        /// GetUnencryptedPassword and stays hidden behind the mask only when Initialize has already
        /// run.
        /// </summary>
        public void SetForAliasInstance(DatabaseAliasInstance instance)
        {
            rememberPasswordCheckBox.Checked =  instance.SaveSQLPassword;

            loginTextEdit.Text = instance.SqlAuthenticationUserName;
            passwordTextEdit.Text = instance.GetUnencryptedPassword();
            serverNameComboBox.Text = instance.ServerName;
            databaseTextEdit.Text = instance.DatabaseName;
        }
        public void UninitializeValidation()
        {
            // A null rule removes validation from these fields, so they no longer count as
            // invalid.
            dxValidationProvider.SetValidationRule(serverNameComboBox, null);
            dxValidationProvider.SetValidationRule(loginTextEdit, null);
            dxValidationProvider.SetValidationRule(passwordTextEdit, null);
        }
        /// <summary>
        /// Always null: this panel does not say whether the database is local or remote.
        /// </summary>
        public bool? IsLocalDatabase
        {
            get
            {
                return null;
            }
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when disposing is true and a container
            // exists; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the five editors and stacks their layout items in rootLayoutGroup: server at y
        /// 0, login at 24, password at 48, remember at 72 and database at 95. The BeginInit/EndInit
        /// and SuspendLayout/ResumeLayout pairs bracket all settings, so the layout is applied once
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            rememberPasswordCheckBox = new DevExpress.XtraEditors.CheckEdit();
            serverNameComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            serverNameLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            loginLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            passwordLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            rememberPasswordLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            databseLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(databaseTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rememberPasswordCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serverNameComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serverNameLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(loginLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(passwordLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rememberPasswordLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(databseLayoutItem)).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomizationMenu = false;
            layoutControl.Controls.Add(databaseTextEdit);
            layoutControl.Controls.Add(passwordTextEdit);
            layoutControl.Controls.Add(loginTextEdit);
            layoutControl.Controls.Add(rememberPasswordCheckBox);
            layoutControl.Controls.Add(serverNameComboBox);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = rootLayoutGroup;
            layoutControl.Size = new System.Drawing.Size(341, 160);
            layoutControl.TabIndex = 1;
            layoutControl.Text = "layoutControl1";
            // 
            // databaseTextEdit
            // 
            databaseTextEdit.Location = new System.Drawing.Point(82, 97);
            databaseTextEdit.Name = "databaseTextEdit";
            databaseTextEdit.Size = new System.Drawing.Size(257, 20);
            databaseTextEdit.StyleController = layoutControl;
            databaseTextEdit.TabIndex = 16;
            // 
            // passwordTextEdit
            // 
            passwordTextEdit.Location = new System.Drawing.Point(82, 50);
            passwordTextEdit.Name = "passwordTextEdit";
            passwordTextEdit.Size = new System.Drawing.Size(257, 20);
            passwordTextEdit.StyleController = layoutControl;
            passwordTextEdit.TabIndex = 13;
            // 
            // loginTextEdit
            // 
            loginTextEdit.Location = new System.Drawing.Point(82, 26);
            loginTextEdit.Name = "loginTextEdit";
            loginTextEdit.Size = new System.Drawing.Size(257, 20);
            loginTextEdit.StyleController = layoutControl;
            loginTextEdit.TabIndex = 12;
            // 
            // rememberPasswordCheckBox
            // 
            rememberPasswordCheckBox.Location = new System.Drawing.Point(82, 74);
            rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            rememberPasswordCheckBox.Properties.Caption = "Remember Password";
            rememberPasswordCheckBox.Size = new System.Drawing.Size(257, 19);
            rememberPasswordCheckBox.StyleController = layoutControl;
            rememberPasswordCheckBox.TabIndex = 14;
            // 
            // serverNameComboBox
            // 
            serverNameComboBox.Location = new System.Drawing.Point(82, 2);
            serverNameComboBox.Name = "serverNameComboBox";
            serverNameComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Plus)});
            serverNameComboBox.Properties.DropDownRows = 18;
            serverNameComboBox.Size = new System.Drawing.Size(257, 20);
            serverNameComboBox.StyleController = layoutControl;
            serverNameComboBox.TabIndex = 6;
            // 
            // rootLayoutGroup
            // 
            rootLayoutGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            rootLayoutGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            rootLayoutGroup.CustomizationFormText = "autoGeneratedGroup0";
            rootLayoutGroup.GroupBordersVisible = false;
            rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            serverNameLayoutItem,
            loginLayoutItem,
            passwordLayoutItem,
            rememberPasswordLayoutItem,
            databseLayoutItem});
            rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            rootLayoutGroup.Name = "autoGeneratedGroup0";
            rootLayoutGroup.Size = new System.Drawing.Size(341, 160);
            rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootLayoutGroup.Text = "autoGeneratedGroup0";
            rootLayoutGroup.TextVisible = false;
            // 
            // serverNameLayoutItem
            // 
            serverNameLayoutItem.Control = serverNameComboBox;
            serverNameLayoutItem.CustomizationFormText = "Server Name:";
            serverNameLayoutItem.Location = new System.Drawing.Point(0, 0);
            serverNameLayoutItem.Name = "serverNameLayoutItem";
            serverNameLayoutItem.Size = new System.Drawing.Size(341, 24);
            serverNameLayoutItem.Text = "Server Name:";
            serverNameLayoutItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // loginLayoutItem
            // 
            loginLayoutItem.Control = loginTextEdit;
            loginLayoutItem.CustomizationFormText = "User Name:";
            loginLayoutItem.Location = new System.Drawing.Point(0, 24);
            loginLayoutItem.Name = "loginLayoutItem";
            loginLayoutItem.Size = new System.Drawing.Size(341, 24);
            loginLayoutItem.Text = "User Name:";
            loginLayoutItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // passwordLayoutItem
            // 
            passwordLayoutItem.Control = passwordTextEdit;
            passwordLayoutItem.CustomizationFormText = "Password:";
            passwordLayoutItem.Location = new System.Drawing.Point(0, 48);
            passwordLayoutItem.Name = "passwordLayoutItem";
            passwordLayoutItem.Size = new System.Drawing.Size(341, 24);
            passwordLayoutItem.Text = "Password:";
            passwordLayoutItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // rememberPasswordLayoutItem
            // 
            rememberPasswordLayoutItem.Control = rememberPasswordCheckBox;
            rememberPasswordLayoutItem.CustomizationFormText = "Remember Password";
            rememberPasswordLayoutItem.Location = new System.Drawing.Point(0, 72);
            rememberPasswordLayoutItem.Name = "rememberPasswordLayoutItem";
            rememberPasswordLayoutItem.Size = new System.Drawing.Size(341, 23);
            rememberPasswordLayoutItem.Text = "Remember:";
            rememberPasswordLayoutItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // databseLayoutItem
            // 
            databseLayoutItem.Control = databaseTextEdit;
            databseLayoutItem.CustomizationFormText = "Database:";
            databseLayoutItem.Location = new System.Drawing.Point(0, 95);
            databseLayoutItem.Name = "databseLayoutItem";
            databseLayoutItem.Size = new System.Drawing.Size(341, 65);
            databseLayoutItem.Text = "Database:";
            databseLayoutItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // PostgreConnectionUserControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = "PostgreConnectionUserControl";
            Size = new System.Drawing.Size(341, 160);
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(databaseTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rememberPasswordCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serverNameComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serverNameLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(loginLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(passwordLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rememberPasswordLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(databseLayoutItem)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
