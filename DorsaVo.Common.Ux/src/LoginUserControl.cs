/*
 * Provides a login panel where the user enters a user name and password, may tick a save-password
 * box, and picks a database alias from a combo box, all laid out with DevExpress layout and
 * validation controls. The host may first call the Hide methods and then calls Initialize, which
 * may create a default SQL Server connection while posting splash text, reads the bootstrap
 * save-password setting, fills the alias list and restores the last login from config. The combo's
 * Add, Remove and Edit buttons raise events for the host to handle, and the tooltip is then
 * refreshed from the selected alias. DataIsValid runs the validation provider, and SaveLoginData
 * writes the entered values back to config through a LoginUserItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.SqlServer;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
    public class LoginUserControl : XtraUserControl, IUserControl
    {
        /// <summary>
        /// Holds the alias objects that are added to the combo, so an instance returned by
        /// GetAliasInstanceFromName can be located in the combo's items with IndexOf.
        /// </summary>
        DatabaseAliasList aliasList;
        /// <summary>
        /// Controls both whether the save-password box is shown and whether a saved password is
        /// restored.
        /// </summary>
        bool loginBootstrapCanSavePassword;
        /// <summary>
        /// Filled from config in InitializeData and overwritten by SaveLoginData. Until Initialize
        /// runs it is null, and so is UserLoginData.
        /// </summary>
        LoginUserItem userLoginData;
        /// <summary>
        /// Set only by HideDatabaseAliasList and never cleared. Once true, the alias UI setup and
        /// the tooltip updates are skipped for the life of the control.
        /// </summary>
        bool databaseAliasListIsHidden;

        /// <summary>
        /// Raised by the combo's Add, Remove and Edit glyph buttons. Handlers can change the list
        /// with ReloadAliasListAndPreSelectName or DeleteAliasName.
        /// </summary>
        public event EventHandler OnAddClick;
        public event EventHandler OnEditClick;
        public event EventHandler OnRemoveClick;

        /// <summary>
        /// The default of true means Initialize creates the default database connection unless the
        /// host sets ShouldCreateDefaultDatabaseConnection to false before calling it.
        /// </summary>
        public LoginUserControl()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any constructor code after InitializeComponent call
            ShouldCreateDefaultDatabaseConnection = true;
        }
        
        //--------------------------------------------------------------------------------
        public SplashBase Splash
        {
            // Optional. While it is null, both EnqueueSplahStatusText overloads do nothing.
            get;
            set;
        }

        public LoginUserItem UserLoginData
        {
            get { return userLoginData; }        
        }
            
        //--------------------------------------------------------------------------------
        public bool DataIsValid()
        {

            // Runs validation first so the provider's invalid-control list is current.
            ValidateChildren();
            // An empty invalid list means that every control with a rule passed. The combo has a
            // rule only when the alias list is visible.
            return dxValidationProvider.GetInvalidControls().Count <= 0;
        }

        /// <summary>
        /// Read only by Initialize, so changing it after that call has no effect.
        /// </summary>
        public bool ShouldCreateDefaultDatabaseConnection
        {
            get;
            set;
        }
        
        /// <summary>
        /// Config is written only when the delete succeeded.
        /// </summary>
        public bool DeleteAliasName(string aliasName)
        {
            bool result = aliasList.DeleteAliasName(aliasName);

            if (result)
            {
                aliasList.SaveToConfig();            

            }

            return result;
        }
        
        public void EnqueueSplahStatusText(string text)
        {
            // Passes a time span of 0 to the splash.
            EnqueueSplahStatusText(text, 0);
        }

        public void EnqueueSplahStatusText(string text, int timeSpan)
        {
            if (Splash != null)
                Splash.EnqueueStatusText(text, timeSpan);
        }

        public void Finalization()
        {
            
        }
        
        /// <summary>
        /// Direct cast: EditValue must hold an alias item, or an InvalidCastException is thrown.
        /// GetSelectedAlias returns null instead.
        /// </summary>
        public DatabaseAliasInstance GetSelectedDatabaseAliasInstance()
        {
            DatabaseAliasInstance result = null;
            if (databaseComboBox.EditValue != null)
            {
                result = (DatabaseAliasInstance)databaseComboBox.EditValue;
            }

            return result;
        }

        public string GetUserName()
        {
            return userNameTextEdit.Text;
        }

        public string GetUserUnencryptedPassword()
        {
            // Returns the text as typed. PasswordChar only masks how it is displayed.
            return userPasswordTextEdit.Text;
        }

        /// <summary>
        /// Returns how much the host dialog can shrink. With the designer sizes this is 24 + 24 +
        /// 23 = 71 for the items, plus 126 - 93 - 4 = 29 of extra space, giving 100. A second call
        /// returns 0 because the items are already Never.
        /// </summary>
        public void HideUserNameAndPassword(out int ReduceDialogHeightBy)
        {
            ReduceDialogHeightBy = 0;

            if (userNameLayoutItem.Visibility != LayoutVisibility.Never)
                ReduceDialogHeightBy = ReduceDialogHeightBy + userNameLayoutItem.Height;

            if (userPasswordLayoutItem.Visibility != LayoutVisibility.Never)
                ReduceDialogHeightBy = ReduceDialogHeightBy + userPasswordLayoutItem.Height;

            if (savePasswordLayoutItem.Visibility != LayoutVisibility.Never)
                ReduceDialogHeightBy = ReduceDialogHeightBy + savePasswordLayoutItem.Height;

            if (ReduceDialogHeightBy > 0)
            {
                // need to check extra space in the layout - like label and drop down list height. The calc below should handle it.
                int extraSpace = Height - databaseComboBox.Bottom -4; 
                if(extraSpace > 0)
                    ReduceDialogHeightBy = ReduceDialogHeightBy + extraSpace;
            }

            // Hidden fields keep these values, so DataIsValid still passes and SaveLoginData
            // stores them as the login name and password.
            savePasswordCheckBox.Checked = true;
            userNameTextEdit.Text = "ALWAYS_TRUE_ON_DEBUG";  // blank would not pass validation rules.
            userPasswordTextEdit.Text = "ALWAYS_TRUE_ON_DEBUG"; // blank would not pass validation rules.

            userNameLayoutItem.Visibility = LayoutVisibility.Never;
            userPasswordLayoutItem.Visibility = LayoutVisibility.Never;
            savePasswordLayoutItem.Visibility = LayoutVisibility.Never;
        }
        
        /// <summary>
        /// Must run before Initialize. The flag set here skips filling the alias list, the button
        /// images, the required indicators, the combo validation rule and the tooltip. Returns 55
        /// with the designer sizes, or 0 if already hidden.
        /// </summary>
        public void HideDatabaseAliasList(out int ReduceDialogHeightBy)
        {
            // The flag is set even when the item is already hidden, and Initialize reads it later.
            databaseAliasListIsHidden = true;
            ReduceDialogHeightBy = 0;
            
            if (databaseLayoutItem.Visibility != LayoutVisibility.Never)
                ReduceDialogHeightBy = ReduceDialogHeightBy + databaseLayoutItem.Height;

            databaseLayoutItem.Visibility = LayoutVisibility.Never;            
        }

        /// <summary>
        /// Order matters. InitializeUx reads loginBootstrapCanSavePassword, which InitializeData
        /// uses. InitializeData creates aliasList, which DeleteAliasName,
        /// ReloadAliasListAndPreSelectName and the remove button all need. The tooltip is set last
        /// because it reads the selection.
        /// </summary>
        public void Initialize()
        {
            if (ShouldCreateDefaultDatabaseConnection)
            {
                // Localized texts are looked up with this control's type as context.
                var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();                
                EnqueueSplahStatusText(localization.Get<string>("Approximatly 30 seconds... Please wait...", this.GetType()));

                // Status text is posted before this call and cleared right after it, so the splash
                // shows it only while the connection is being created.
                bool result = SQLServerTools.CreateDefaultDatabaseConnection();

                EnqueueSplahStatusText(string.Empty);
            }            

            InitializeUx();

            InitializeData();
            
            SetDatabaseAliasToolTip();
        }

        public void ReloadAliasListAndPreSelectName(string newAliasName)
        {
            // The source list is refilled first. The combo items are then cleared and re-added so
            // that they mirror the refreshed list.
            aliasList.FillAliasList();

            databaseComboBox.Properties.Items.Clear();
            databaseComboBox.Properties.Items.AddRange(aliasList.AliasList);

            if (!string.IsNullOrEmpty(newAliasName))
            {
                // If the name matches no item, IndexOf gives -1 and nothing is selected.
                databaseComboBox.SelectedIndex = databaseComboBox.Properties.Items.IndexOf(aliasList.GetAliasInstanceFromName(newAliasName));
            }
            else if (databaseComboBox.Properties.Items.Count > 0)
            {                
                // An empty name selects the first item. With no items, the combo is left empty
                // after Clear.
                databaseComboBox.SelectedIndex = 0;
            }
        }
        
        public void SaveLoginData()
        {
            userLoginData.LoginName = userNameTextEdit.Text;
            userLoginData.Password = userPasswordTextEdit.Text;
            userLoginData.SavePassword = savePasswordCheckBox.Checked;
            // Stores the combo's displayed text as the alias name. On the next load,
            // InitializeData matches it against AliasName, ignoring case.
            userLoginData.DatabaseLoginAliasName = databaseComboBox.Text;
            userLoginData.SaveUserInfoToConfig();
        }
        
        /// <summary>
        /// With a restored user name, focus goes to the password. Otherwise the tab order starts at
        /// the user name.
        /// </summary>
        public void SetInitialFocus()
        {
            if (!string.IsNullOrEmpty(userNameTextEdit.Text))
            {
                // Focus is moved through the layout's focus helper, so the layout item that hosts
                // the password box is looked up first.
                LayoutControlItem passwordItem = layoutControl.GetItemByControl(userPasswordTextEdit);
                var focusResult = layoutControl.FocusHelper.FocusElement(passwordItem, false);
            }
        }
        
        /// <summary>
        /// Acts only when ISettingManager is bound. The saved login is loaded first so the name and
        /// alias survive while the stored password is cleared.
        /// </summary>
        public static void SettingsHaveChanged()
        {
           // The binding is checked first so that GetInterfacedInstance is called only when
           // ISettingManager is bound.
           ISettingManager settingsManager = CreationFactory.Factory.IsInterfaceBound<ISettingManager>() ? CreationFactory.Factory.GetInterfacedInstance<ISettingManager>() : null;

            if (settingsManager != null)
            {
                // The stored login is changed only when the global setting turns password saving
                // off.
                if (!settingsManager.Get<bool>("SavePassword"))
                {
                    LoginUserItem userLoginItem = new LoginUserItem();
                    userLoginItem.LoadUserInfoFromConfig();
                    userLoginItem.SavePassword = false;
                    userLoginItem.Password = string.Empty;
                    userLoginItem.SaveUserInfoToConfig();
                }                
            }
        }

        internal DatabaseAliasInstance GetSelectedAlias()
        {
            // Returns null with no items or no selection. The as cast also gives null for an item
            // that is not an alias instance.
            if ( databaseComboBox.Properties.Items.Count == 0 || databaseComboBox.SelectedIndex < 0)
                return null;

            return databaseComboBox.SelectedItem as DatabaseAliasInstance;
        }
        
        /// <summary>
        /// Button indexes follow the designer order: 0 is the drop-down, 1 Add, 2 Remove, 3 Edit.
        /// InitializeUx assigns images by the same indexes, so reordering Buttons breaks both.
        /// </summary>
        void databaseComboBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GuardAgainst.ValueIsNull(OnAddClick, "OnAddClick");
            GuardAgainst.ValueIsNull(OnRemoveClick, "OnRemoveClick");
            GuardAgainst.ValueIsNull(OnRemoveClick, "OnRemoveClick");

            // Index 0, the drop-down arrow, matches no branch, so only the tooltip is refreshed.
            if (e.Button.Index == 1)
                OnAddClick(sender, e);
            else if (e.Button.Index == 2)
                DoRemoveButton(sender, e);
            else if (e.Button.Index == 3)
                OnEditClick(sender, e);

            // Refreshed after the handlers because they may change the list or the selection.
            SetDatabaseAliasToolTip();
        }
        
        /// <summary>
        /// Keeps the tooltip in step with whichever alias is now selected.
        /// </summary>
        void databaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {            
            SetDatabaseAliasToolTip();        
        }
        
        void DoRemoveButton(object sender, ButtonPressedEventArgs e)
        {
            // The count is read after the handler, so it reflects any removal the handler made.
            // Clearing the text keeps a removed alias name from staying visible.
            OnRemoveClick(sender, e);

            if (aliasList.AliasList.Count == 0)
                databaseComboBox.Text = null;
        }

        void InitializeData()
        {
            // The list is rebuilt on each call to InitializeData.
            aliasList = new DatabaseAliasList();

            // When the list is hidden, aliasList stays empty and the combo gets no items.
            if (!databaseAliasListIsHidden)
                aliasList.FillAliasList();

            databaseComboBox.Properties.Items.AddRange(aliasList.AliasList);

            // The save-password row is shown only when the bootstrap config allows saving.
            if (loginBootstrapCanSavePassword)
                savePasswordLayoutItem.Visibility = LayoutVisibility.Always;
            else
            {
                savePasswordCheckBox.Checked = false;
                savePasswordLayoutItem.Visibility = LayoutVisibility.Never;
            }

            userLoginData = new LoginUserItem();
            userLoginData.LoadUserInfoFromConfig();

            // A missing name leaves the box empty, so the NotBlank rule fails until the user types
            // one.
            if (string.IsNullOrEmpty(userLoginData.LoginName))
                userNameTextEdit.Text = null;
            else
                userNameTextEdit.Text = userLoginData.LoginName;

            // Example: a stored SavePassword of true with a bootstrap value of false leaves the
            // box unchecked, which agrees with the hidden row.
            savePasswordCheckBox.Checked = userLoginData.SavePassword && loginBootstrapCanSavePassword;

            // The saved password is restored only when both the stored flag and the bootstrap
            // setting allow it.
            if (userLoginData.SavePassword && loginBootstrapCanSavePassword)
                userPasswordTextEdit.Text = userLoginData.Password;
            else
                userPasswordTextEdit.Text = null;

            // Preselects the saved alias by case-insensitive name, falling back to the first item
            // when none matches.
            if (databaseComboBox.Properties.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(userLoginData.DatabaseLoginAliasName))
                {
                    for (int i = 0; i < databaseComboBox.Properties.Items.Count; ++i)
                    {
                        // The items come from aliasList, so each one is a DatabaseAliasInstance.
                        DatabaseAliasInstance item = databaseComboBox.Properties.Items[i] as DatabaseAliasInstance;
                        if (string.Compare(item.AliasName, userLoginData.DatabaseLoginAliasName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            databaseComboBox.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // AddRange selects nothing, so the index is still -1 unless the loop matched.
                // Example: with a saved name of "Main" and items "dev" and "MAIN", index 1 is
                // selected. With a saved name of "Test" and no match, index 0 is selected.
                if (databaseComboBox.SelectedIndex < 0)
                {
                    databaseComboBox.SelectedIndex = 0;
                }
            }
        }
        
        void InitializeUx()
        {
            // Defaults to false, so the save-password option stays hidden unless the
            // working-folder config enables it.
            loginBootstrapCanSavePassword = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>().Read<bool>(ConfigurationStoreType.WorkingFolder, "LoginBootstrap", "SavePassword", false);
            userPasswordTextEdit.Properties.PasswordChar = '●';

            if (!databaseAliasListIsHidden)
            {
                // configure the button images on the database combo
                IButtonImages buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
                // Indexes 1 to 3 are the Add, Remove and Edit glyph buttons added in
                // InitializeComponent.
                databaseComboBox.Properties.Buttons[1].Image = buttonImages.GetImage("Add", ButtonImageSize.Size20);
                databaseComboBox.Properties.Buttons[2].Image = buttonImages.GetImage("Remove", ButtonImageSize.Size20);
                databaseComboBox.Properties.Buttons[3].Image = buttonImages.GetImage("Edit", ButtonImageSize.Size20);
            
                // When the list is hidden, no required indicator is added, not even for the user
                // name and password.
                RequiredInputIndicator.Add(layoutControl, new Control[] { userNameTextEdit, userPasswordTextEdit, databaseComboBox });
            }

            // no validation needed when its hidden
            if (!databaseAliasListIsHidden)
                dxValidationProvider.SetValidationRule(databaseComboBox, StandardValidationRules.GetRule(StandardValidationType.NotBlank));

            // The user name and password rules are set whether or not the list is hidden.
            // HideUserNameAndPassword fills both boxes so that these rules still pass.
            dxValidationProvider.SetValidationRule(userNameTextEdit, StandardValidationRules.GetRule(StandardValidationType.NotBlank));
            dxValidationProvider.SetValidationRule(userPasswordTextEdit, StandardValidationRules.GetRule(StandardValidationType.NotBlankNotTrimmed));
        }

        

        void SetDatabaseAliasToolTip()
        {
            // While the list is hidden, the tooltip is never set.
            if (databaseAliasListIsHidden)
                return;

            var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

            DatabaseAliasInstance instance = GetSelectedAlias();

            // With no selection, the previous tooltip is left as it was.
            if (instance != null)
            {
                // The title shows the alias name and the body shows the instance's DisplayName,
                // both through localized format strings.
                databaseLayoutItem.OptionsToolTip.ToolTipIconType = ToolTipIconType.Hand;
                databaseLayoutItem.OptionsToolTip.ToolTipTitle = string.Format(localization.Get<string>("Alias [{0}]", this.GetType()), instance.AliasName);
                databaseLayoutItem.OptionsToolTip.ToolTip = string.Format(localization.Get<string>("Database Connection info: {0}", this.GetType()), instance.DisplayName());
            }
        }

        //--------------------------------------------------------------------------------
        IContainer components;
        /// <summary>
        /// These controls are created and sized by InitializeComponent. HideUserNameAndPassword and
        /// HideDatabaseAliasList compute their results from the layout item heights set there.
        /// </summary>
        ComboBoxEdit databaseComboBox;
        DXValidationProvider dxValidationProvider;
        LayoutControl layoutControl;
        LayoutControlGroup layoutControlGroup1;
        CheckEdit savePasswordCheckBox;
        LayoutControlItem savePasswordLayoutItem;
        TextEdit userNameTextEdit;
        TextEdit userPasswordTextEdit;
        LayoutControlItem databaseLayoutItem;
        LayoutControlItem userNameLayoutItem;
        LayoutControlItem userPasswordLayoutItem;

        /// <summary>
        /// components owns the validation provider, which is created with that container, so the
        /// provider is disposed here too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks four layout items in a 126-pixel group: user name at 0 with height 24, password
        /// at 24 with height 24, save password at 48 with height 23, and database at 71 with height
        /// 55, so 24 + 24 + 23 + 55 = 126. The combo sits at y 73 with height 20, which gives the
        /// bottom of 93 that HideUserNameAndPassword uses.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            this.userNameLayoutItem = new LayoutControlItem();
            this.userNameTextEdit = new TextEdit();
            this.layoutControl = new LayoutControl();
            this.databaseComboBox = new ComboBoxEdit();
            this.userPasswordTextEdit = new TextEdit();
            this.savePasswordCheckBox = new CheckEdit();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.userPasswordLayoutItem = new LayoutControlItem();
            this.savePasswordLayoutItem = new LayoutControlItem();
            this.databaseLayoutItem = new LayoutControlItem();
            this.dxValidationProvider = new DXValidationProvider(this.components);
            ((ISupportInitialize)(this.userNameLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.databaseComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.userPasswordTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.savePasswordCheckBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.userPasswordLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.savePasswordLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.databaseLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // userNameLayoutItem
            // 
            this.userNameLayoutItem.Control = this.userNameTextEdit;
            this.userNameLayoutItem.CustomizationFormText = "User Name";
            this.userNameLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.userNameLayoutItem.Name = "userNameLayoutItem";
            this.userNameLayoutItem.Size = new System.Drawing.Size(417, 24);
            this.userNameLayoutItem.Text = "User Name:";
            this.userNameLayoutItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // userNameTextEdit
            // 
            this.userNameTextEdit.Location = new System.Drawing.Point(81, 2);
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Size = new System.Drawing.Size(334, 20);
            this.userNameTextEdit.StyleController = this.layoutControl;
            this.userNameTextEdit.TabIndex = 5;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.databaseComboBox);
            this.layoutControl.Controls.Add(this.userPasswordTextEdit);
            this.layoutControl.Controls.Add(this.userNameTextEdit);
            this.layoutControl.Controls.Add(this.savePasswordCheckBox);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(417, 126);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl";
            // 
            // databaseComboBox
            // 
            this.databaseComboBox.Location = new System.Drawing.Point(81, 73);
            this.databaseComboBox.Name = "databaseComboBox";
            this.databaseComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "Add a database alias", null, null, false),
                new EditorButton(ButtonPredefines.Glyph, "Remove", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject2, "Remove the selected database alias", null, null, false),
                new EditorButton(ButtonPredefines.Glyph, "Edit", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject3, "Edit the database alias", null, null, false)});
            this.databaseComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.databaseComboBox.Size = new System.Drawing.Size(334, 20);
            this.databaseComboBox.StyleController = this.layoutControl;
            this.databaseComboBox.TabIndex = 8;
            this.databaseComboBox.SelectedIndexChanged += new EventHandler(this.databaseComboBox_SelectedIndexChanged);
            this.databaseComboBox.ButtonClick += new ButtonPressedEventHandler(this.databaseComboBox_ButtonClick);
            // 
            // userPasswordTextEdit
            // 
            this.userPasswordTextEdit.Location = new System.Drawing.Point(81, 26);
            this.userPasswordTextEdit.Name = "userPasswordTextEdit";
            this.userPasswordTextEdit.Size = new System.Drawing.Size(334, 20);
            this.userPasswordTextEdit.StyleController = this.layoutControl;
            this.userPasswordTextEdit.TabIndex = 6;
            // 
            // savePasswordCheckBox
            // 
            this.savePasswordCheckBox.Location = new System.Drawing.Point(81, 50);
            this.savePasswordCheckBox.Name = "savePasswordCheckBox";
            this.savePasswordCheckBox.Properties.Caption = "Save password";
            this.savePasswordCheckBox.Size = new System.Drawing.Size(334, 19);
            this.savePasswordCheckBox.StyleController = this.layoutControl;
            this.savePasswordCheckBox.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup1.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                this.userNameLayoutItem,
                this.userPasswordLayoutItem,
                this.savePasswordLayoutItem,
                this.databaseLayoutItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(417, 126);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // userPasswordLayoutItem
            // 
            this.userPasswordLayoutItem.Control = this.userPasswordTextEdit;
            this.userPasswordLayoutItem.CustomizationFormText = "userPasswordLayoutItem";
            this.userPasswordLayoutItem.Location = new System.Drawing.Point(0, 24);
            this.userPasswordLayoutItem.Name = "userPasswordLayoutItem";
            this.userPasswordLayoutItem.Size = new System.Drawing.Size(417, 24);
            this.userPasswordLayoutItem.Text = "Password:";
            this.userPasswordLayoutItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // savePasswordLayoutItem
            // 
            this.savePasswordLayoutItem.Control = this.savePasswordCheckBox;
            this.savePasswordLayoutItem.CustomizationFormText = "savePasswordLayoutItem";
            this.savePasswordLayoutItem.Location = new System.Drawing.Point(0, 48);
            this.savePasswordLayoutItem.Name = "savePasswordLayoutItem";
            this.savePasswordLayoutItem.Size = new System.Drawing.Size(417, 23);
            this.savePasswordLayoutItem.Text = " ";
            this.savePasswordLayoutItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // databaseLayoutItem
            // 
            this.databaseLayoutItem.Control = this.databaseComboBox;
            this.databaseLayoutItem.CustomizationFormText = "Database";
            this.databaseLayoutItem.Location = new System.Drawing.Point(0, 71);
            this.databaseLayoutItem.Name = "databaseLayoutItem";
            this.databaseLayoutItem.Size = new System.Drawing.Size(417, 55);
            this.databaseLayoutItem.Text = "Database:";
            this.databaseLayoutItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = ValidationMode.Auto;
            // 
            // LoginUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "LoginUserControl";
            this.Size = new System.Drawing.Size(417, 126);
            ((ISupportInitialize)(this.userNameLayoutItem)).EndInit();
            ((ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.databaseComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.userPasswordTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.savePasswordCheckBox.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.userPasswordLayoutItem)).EndInit();
            ((ISupportInitialize)(this.savePasswordLayoutItem)).EndInit();
            ((ISupportInitialize)(this.databaseLayoutItem)).EndInit();
            ((ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
