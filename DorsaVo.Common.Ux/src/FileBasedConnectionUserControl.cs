/*
 * Provides the shared editor panel for databases kept in a single file: a path field with a browse
 * button, a password field and a remember-password check box, arranged in a layout control.
 * Derived classes supply the file dialog filter, the database type and the connection string.
 * SetForAliasInstance loads an entry into the editors, and CheckAndSetInstance writes them back.
 * InitializeValidation picks a path rule from ConnectionPurpose, and UninitializeValidation
 * removes it. Initialize, called after construction, marks the path as required and gives the
 * browse button its image.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Abstract, so only a subclass for a specific file-based engine can be shown; the dialog
    /// filter and the reported database type come from it.
    /// </summary>
    public abstract class FileBasedConnectionUserControl : BaseDatabaseConnectionUserControl
    {
        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootLayoutGroup;
        private LayoutControlItem databaseFileLayoutItem;
        private LayoutControlItem passwordLayoutItem;
        private LayoutControlItem rememberPasswordLayoutItem;
        /// <summary>
        /// Protected so subclasses have direct access to the three editors holding the entered
        /// values.
        /// </summary>
        protected CheckEdit rememberPasswordCheckEdit;
        protected TextEdit passwordTextEdit;
        protected ButtonEdit databaseFileButtonEdit;

        public FileBasedConnectionUserControl()
        {
            // Builds the controls and sets the validation provider to automatic mode.
            InitializeComponent();
        }

        /// <summary>
        /// True when the remember-password row is not visible; setting it hides or shows that row.
        /// </summary>
        public bool HideRememberPassword
        {
            get
            {
                return rememberPasswordLayoutItem.Visible == false;
            }
            set
            {
                if (value)
                {
                    rememberPasswordLayoutItem.Visibility = LayoutVisibility.Never;
                }
                else
                {
                    rememberPasswordLayoutItem.Visibility = LayoutVisibility.Always;
                }
            }
        }

        /// <summary>
        /// Never null: true only when a file exists at the entered path, so an empty or invalid
        /// path gives false.
        /// </summary>
        public bool? IsLocalDatabase
        {
            get
            {
                // File.Exists is queried on each read, so the result follows changes on disk as
                // well as edits to the path.
                return System.IO.File.Exists(databaseFileButtonEdit.Text);
            }
        }

        /// <summary>
        /// Created on first use and cached afterwards.
        /// </summary>
        public ILocalization Localization => localization ?? (localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>());

        /// <summary>
        /// Backing field for Localization; stays null until the property is first read.
        /// </summary>
        private ILocalization localization = null;

        /// <summary>
        /// Validates all child editors on every read, so the count reflects the current input and
        /// error marks are refreshed as a side effect.
        /// </summary>
        public int ValidationErrorCount
        {
            get
            {
                // Validation runs first, so the count also covers editors that have not been
                // validated yet, such as a path field the user never entered.
                ValidateChildren();
                return dxValidationProvider.GetInvalidControls().Count;
            }
        }

        /// <summary>
        /// Copies the editor values into the entry without validating them; the user name is always
        /// empty, and only the password and remember flag are kept.
        /// </summary>
        public void CheckAndSetInstance(DatabaseAliasInstance instance)
        {
            instance.SetAuthentication(LoginAuthentication.SqlServerAuthentication,
                string.Empty,
                passwordTextEdit.Text,
                rememberPasswordCheckEdit.Checked);

            // The type comes from the subclass, so the same panel records the right engine for
            // each file-based variant.
            instance.DatabaseType = GetDatabaseServerEnumeration();
            instance.DatabaseFile = databaseFileButtonEdit.Text;
        }
        /// <summary>
        /// Built by the subclass from the values in the editors.
        /// </summary>
        public abstract string GetConnectionString();
        /// <summary>
        /// Supplies the type that CheckAndSetInstance stores in the entry.
        /// </summary>
        protected abstract DatabaseServerEnumeration GetDatabaseServerEnumeration();

        /// <summary>
        /// Returns the full file path as entered, not a name taken from it.
        /// </summary>
        public string GetDatbaseName()
        {
            return databaseFileButtonEdit.Text;
        }

        public override void Initialize()
        {
            base.Initialize();

            passwordTextEdit.Properties.PasswordChar = '●';

            // Only the path editor gets the required mark; the password may be left empty.
            RequiredInputIndicator.Add(layoutControl,
                databaseFileButtonEdit);

                // Buttons[0] is the single glyph button added in InitializeComponent, the same
                // index the click handler checks.
                databaseFileButtonEdit.Properties.Buttons[0].Image =
                CreationFactory.Factory.GetInterfacedInstance<IButtonImages>().GetImage(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(2823),
                ButtonImageSize.Small);
        }

        public void InitializeValidation()
        {
            // A rule is added only when none is present, so a rule set earlier through
            // SetValidationRule is kept. Creation needs only a non-blank path because the file may
            // not exist yet; editing and data store need an existing file.
            switch (ConnectionPurpose)
            {
                case DatabaseConnectionPurpose.Creation:
                    if (!dxValidationProvider.ControlHasRule(databaseFileButtonEdit))
                    {
                        dxValidationProvider.SetValidationRule(databaseFileButtonEdit,
                            StandardValidationRules.GetRule(StandardValidationType.NotBlank));
                    }
                    break;
                case DatabaseConnectionPurpose.Editing:
                case DatabaseConnectionPurpose.DataStore:
                    if (!dxValidationProvider.ControlHasRule(databaseFileButtonEdit))
                    {
                        dxValidationProvider.SetValidationRule(databaseFileButtonEdit,
                            StandardValidationRules.GetRule(StandardValidationType.FileMustExist));
                    }
                    break;
                default:
                    // Any other purpose is rejected rather than left without a rule.
                    throw new InvalidOperationException(string.Format(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3903),
                        ConnectionPurpose.ToString()));
            }
        }

        /// <summary>
        /// Inverse of CheckAndSetInstance; the password is shown decrypted in the editor.
        /// </summary>
        public void SetForAliasInstance(DatabaseAliasInstance instance)
        {
            rememberPasswordCheckEdit.Checked = instance.SaveSQLPassword;
            // Loading an entry replaces whatever the user had typed in all three editors.
            passwordTextEdit.Text = instance.GetUnencryptedPassword();
            databaseFileButtonEdit.Text = instance.DatabaseFile;
        }

        public void UninitializeValidation()
        {
            // Clears the rule so that a later InitializeValidation adds one again.
            dxValidationProvider.SetValidationRule(databaseFileButtonEdit, null);
        }

        private void databaseFileButtonEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 0)
            {
                using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
                {
                    // The filter comes from the subclass, so the dialog lists that engine's file
                    // types.
                    openFileDialog.Filter = GetFileFilter();
                    // The path changes only when the dialog returns OK; cancelling keeps the
                    // current text.
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        databaseFileButtonEdit.Text = openFileDialog.FileName;
                    }
                }
            }
        }
        /// <summary>
        /// Filter string for the browse dialog opened from the path editor.
        /// </summary>
        protected abstract string GetFileFilter();

        /// <summary>
        /// Lets a caller install its own path rule before InitializeValidation runs;
        /// InitializeValidation then keeps that rule instead of adding the standard one.
        /// </summary>
        public override void SetValidationRule(
            ValidationRuleSection ruleSection,
            BaseStandardValidationRule validationRule)
        {
            // Replaces any earlier rule for the section; a null rule just removes it, and other
            // sections are ignored.
            switch (ruleSection)
            {
                case ValidationRuleSection.DatabaseConnectionInformation:
                    dxValidationProvider.SetValidationRule(
                        databaseFileButtonEdit,
                        null);

                    dxValidationProvider.SetValidationRule(
                        databaseFileButtonEdit,
                        validationRule);
                    break;
                case ValidationRuleSection.LoginInformation:
                    // The password has no rule unless one is supplied here; InitializeValidation
                    // never adds one.
                    dxValidationProvider.SetValidationRule(
                        passwordTextEdit,
                        null);

                    dxValidationProvider.SetValidationRule(
                        passwordTextEdit,
                        validationRule);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only what InitializeComponent placed in it; the base class then
            // releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each component is put into BeginInit and layout is suspended before any property is set,
        /// then EndInit and ResumeLayout run at the end, so the layout is computed once with every
        /// item in place. The three rows stack at offsets 0, 31 and 62 inside a 293 by 99 root; the
        /// last row is 37 high, so 62 + 37 = 99 fills it exactly.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            layoutControl = new LayoutControl();
            rememberPasswordCheckEdit = new CheckEdit();
            passwordTextEdit = new TextEdit();
            databaseFileButtonEdit = new ButtonEdit();
            rootLayoutGroup = new LayoutControlGroup();
            databaseFileLayoutItem = new LayoutControlItem();
            passwordLayoutItem = new LayoutControlItem();
            rememberPasswordLayoutItem = new LayoutControlItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)rememberPasswordCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)passwordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)databaseFileButtonEdit.Properties).BeginInit();
            ((ISupportInitialize)rootLayoutGroup).BeginInit();
            ((ISupportInitialize)databaseFileLayoutItem).BeginInit();
            ((ISupportInitialize)passwordLayoutItem).BeginInit();
            ((ISupportInitialize)rememberPasswordLayoutItem).BeginInit();
            ((ISupportInitialize)dxValidationProvider).BeginInit();
            SuspendLayout();
            //
            // layoutControl
            //
            layoutControl.AllowCustomizationMenu = false;
            layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            layoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            layoutControl.Controls.Add(rememberPasswordCheckEdit);
            layoutControl.Controls.Add(passwordTextEdit);
            layoutControl.Controls.Add(databaseFileButtonEdit);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3980);
            layoutControl.Root = rootLayoutGroup;
            layoutControl.Size = new System.Drawing.Size(293, 99);
            layoutControl.TabIndex = 1;
            layoutControl.Text = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(1367);
            //
            // rememberPasswordCheckEdit
            //
            rememberPasswordCheckEdit.Location = new System.Drawing.Point(74, 68);
            rememberPasswordCheckEdit.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4007);
            rememberPasswordCheckEdit.Properties.Caption = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4058);
            rememberPasswordCheckEdit.Size = new System.Drawing.Size(214, 19);
            rememberPasswordCheckEdit.StyleController = layoutControl;
            rememberPasswordCheckEdit.TabIndex = 18;
            //
            // passwordTextEdit
            //
            passwordTextEdit.Location = new System.Drawing.Point(74, 37);
            passwordTextEdit.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4093);
            passwordTextEdit.Size = new System.Drawing.Size(214, 20);
            passwordTextEdit.StyleController = layoutControl;
            passwordTextEdit.TabIndex = 17;
            //
            // databaseFileButtonEdit
            //
            databaseFileButtonEdit.Location = new System.Drawing.Point(74, 6);
            databaseFileButtonEdit.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4126);
            databaseFileButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph) });
            databaseFileButtonEdit.Size = new System.Drawing.Size(214, 20);
            databaseFileButtonEdit.StyleController = layoutControl;
            databaseFileButtonEdit.TabIndex = 16;
            databaseFileButtonEdit.ButtonClick += databaseFileButtonEdit_Properties_ButtonClick;
            //
            // rootLayoutGroup
            //
            rootLayoutGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            rootLayoutGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            rootLayoutGroup.CustomizationFormText = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(1897);
            rootLayoutGroup.GroupBordersVisible = false;
            rootLayoutGroup.Items.AddRange(new BaseLayoutItem[] { databaseFileLayoutItem, passwordLayoutItem, rememberPasswordLayoutItem });
            rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            rootLayoutGroup.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(1897);
            rootLayoutGroup.Size = new System.Drawing.Size(293, 99);
            rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootLayoutGroup.Text = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(1897);
            rootLayoutGroup.TextVisible = false;
            //
            // databaseFileLayoutItem
            //
            databaseFileLayoutItem.Control = databaseFileButtonEdit;
            databaseFileLayoutItem.CustomizationFormText = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4171);
            databaseFileLayoutItem.Location = new System.Drawing.Point(0, 0);
            databaseFileLayoutItem.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4198);
            databaseFileLayoutItem.Size = new System.Drawing.Size(293, 31);
            databaseFileLayoutItem.Text = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4171);
            databaseFileLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            databaseFileLayoutItem.TextSize = new System.Drawing.Size(63, 13);
            //
            // passwordLayoutItem
            //
            passwordLayoutItem.Control = passwordTextEdit;
            passwordLayoutItem.CustomizationFormText = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(737);
            passwordLayoutItem.Location = new System.Drawing.Point(0, 31);
            passwordLayoutItem.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4243);
            passwordLayoutItem.Size = new System.Drawing.Size(293, 31);
            passwordLayoutItem.Text = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(737);
            passwordLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            passwordLayoutItem.TextSize = new System.Drawing.Size(63, 13);
            //
            // rememberPasswordLayoutItem
            //
            rememberPasswordLayoutItem.Control = rememberPasswordCheckEdit;
            rememberPasswordLayoutItem.CustomizationFormText = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(1715);
            rememberPasswordLayoutItem.Location = new System.Drawing.Point(0, 62);
            rememberPasswordLayoutItem.Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4280);
            rememberPasswordLayoutItem.Size = new System.Drawing.Size(293, 37);
            rememberPasswordLayoutItem.Text = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(1715);
            rememberPasswordLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            rememberPasswordLayoutItem.TextSize = new System.Drawing.Size(63, 13);
            //
            // dxValidationProvider
            //
            dxValidationProvider.ValidationMode = ValidationMode.Auto;
            //
            // FileBasedConnectionUserControl
            //
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(4333);
            Size = new System.Drawing.Size(293, 99);
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)rememberPasswordCheckEdit.Properties).EndInit();
            ((ISupportInitialize)passwordTextEdit.Properties).EndInit();
            ((ISupportInitialize)databaseFileButtonEdit.Properties).EndInit();
            ((ISupportInitialize)rootLayoutGroup).EndInit();
            ((ISupportInitialize)databaseFileLayoutItem).EndInit();
            ((ISupportInitialize)passwordLayoutItem).EndInit();
            ((ISupportInitialize)rememberPasswordLayoutItem).EndInit();
            ((ISupportInitialize)dxValidationProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
