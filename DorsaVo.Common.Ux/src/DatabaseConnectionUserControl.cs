/*
 * Hosts an alias-name box, a database-type combo box and three connection panels (SQL Server, ASA,
 * SQLite), showing only the panel for the selected type and routing connection-string, validation
 * and alias calls to it through currentConnectionUserControl. Initialize must run before the other
 * calls: it builds the panel map, fills the combo box with allowed, usable types and selects the
 * first, and the combo's SelectedIndexChanged handler then picks the active panel. Custom
 * validation rules are kept per section here and moved from the old panel to the new one on every
 * switch. GetInstanceData fills a DatabaseAliasInstance from the active panel and, when the alias
 * box is shown, writes it into the saved alias list after an overwrite prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux.DatabaseConnection;

namespace DorsaVo.Common.Ux
{
    public class DatabaseConnectionUserControl : XtraUserControl, IUserControl
    {
        /// <summary>
        /// The default set of offered types, and also the full key set of connectionLayoutItems, so
        /// every panel can be hidden when switching even if it was filtered out of the combo box.
        /// </summary>
        DatabaseServerEnumeration[] allDatabaseServers = new DatabaseServerEnumeration[] { DatabaseServerEnumeration.SqlServer, DatabaseServerEnumeration.Asa, DatabaseServerEnumeration.SQLite };
        bool localOnly;
        Dictionary<DatabaseServerEnumeration, LayoutControlItem> connectionLayoutItems;
        /// <summary>
        /// The panel for the selected type. It is null until the first combo selection, so methods
        /// that dereference it need Initialize to have selected an item first.
        /// </summary>
        IDatabaseConnectionUserControl currentConnectionUserControl;
        CursorStack cursorStack;
        /// <summary>
        /// Stays empty for a new alias. SetForAliasInstance fills it, which makes AliasNameIsValid
        /// look up the alias under its old name rather than the typed one.
        /// </summary>
        private string originalAliasName = String.Empty;
        ILocalization localization;
        bool showAliasName = true;
        /// <summary>
        /// Holds at most one rule per section. The rules live here rather than on a panel so they
        /// can be reapplied to whichever panel becomes current.
        /// </summary>
        Dictionary<ValidationRuleSection, BaseStandardValidationRule> validationRules = new Dictionary<ValidationRuleSection, BaseStandardValidationRule>();

        #region component declarations

        private SparkleMarqueeBar marqueeBar;
        private IContainer components;
        private ComboBoxEdit databaseTypeComboBox;
        private LayoutControlItem databaseTypeLayoutControlItem;
        private DXValidationProvider dxValidationProvider;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootLayoutGroup;
        private TextEdit aliasNameEdit;
        private LayoutControlItem aliasNameLayoutControlItem;
        private AsaConnectionUserControl asaConnectionUserControl;
        private MsSqlServerConnectionUserControl msSqlServerConnectionUserControl;
        private LayoutControlItem sqlServerLayoutItem;
        private LayoutControlItem asaLayoutItem;
        private SQLiteConnectionUserControl sqLiteConnectionUserControl;
        private LayoutControlItem SqliteLayoutItem;
        #endregion

        /// <summary>
        /// ShowMarqueeBar starts true here, so a caller that wants no bar must clear it before
        /// Initialize, which is where the bar is created.
        /// </summary>
        public DatabaseConnectionUserControl()
        {
            InitializeComponent();
            ShowMarqueeBar = true;
            LocalOnly = false;
        }

        public bool LocalOnly
        {
            get { return localOnly; }
            // Only the SQL Server panel receives this flag; the ASA and SQLite panels are not told
            // about it.
            set
            {
                localOnly = value;
                msSqlServerConnectionUserControl.LocalOnly = localOnly;
            }
        }

        public DatabaseConnectionPurpose ConnectionPurpose
        {
            get
            { return msSqlServerConnectionUserControl.ConnectionPurpose; }
        }

        public bool HideRememberPassword
        {
            // The getter reads the SQL Server panel alone, while the setter pushes the value to
            // all three panels, so the three stay in step only when set through this property.
            get { return msSqlServerConnectionUserControl.HideRememberPassword; }
            set
            {
                msSqlServerConnectionUserControl.HideRememberPassword = value;
                asaConnectionUserControl.HideRememberPassword = value;
                sqLiteConnectionUserControl.HideRememberPassword = value;
            }
        }

        public bool? IsLocalDatabase
        {
            // Nullable, and read from whichever panel is current, so its meaning changes when the
            // database type changes.
            get { return currentConnectionUserControl.IsLocalDatabase; }
        }

        /// <summary>
        /// For use with Alias stored data
        /// </summary>
        public bool ShowAliasName
        {
            get { return showAliasName; }
            set
            {
                showAliasName = value;
                if (showAliasName)
                {
                    aliasNameLayoutControlItem.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    aliasNameLayoutControlItem.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Show the marquee visual wait control
        /// </summary>
        public bool ShowMarqueeBar { get; set; }

        /// <summary>
        /// A second rule for the same section replaces the first. All stored rules are then pushed
        /// to the current panel, which needs a current panel to exist, so this is meant to be
        /// called after Initialize.
        /// </summary>
        public void AddValidationRule(ValidationRuleSection ruleSection, BaseStandardValidationRule validationRule)
        {
            if (validationRules.ContainsKey(ruleSection))
            {
                validationRules[ruleSection] = validationRule;
            }
            else
            {
                validationRules.Add(ruleSection, validationRule);
            }
            SetConnectionUserControlValidationRules();
        }

        public void Finalization()
        {
        }

        public string GetConnectionString()
        {
            // Fails fast with a named guard when no panel has been selected yet, instead of a bare
            // null dereference.
            GuardAgainst.ValueIsNull(currentConnectionUserControl, "currentConnectionUserControl");
            return currentConnectionUserControl.GetConnectionString();
        }

        public string GetDatabaseName()
        {
            return currentConnectionUserControl.GetDatbaseName();
        }

        public DatabaseServerEnumerationItem GetDatabaseTypeFromUI()
        {
            // Returns null both when nothing is selected and, through the as cast, when the
            // selected item is not a DatabaseServerEnumerationItem.
            if (databaseTypeComboBox.SelectedItem == null)
            {
                return null;
            }
            else
            {
                return databaseTypeComboBox.SelectedItem as DatabaseServerEnumerationItem;
            }
        }

        /// <summary>
        /// Besides filling the instance, this may save to the alias configuration and show a
        /// prompt; false means the user declined to overwrite an existing alias.
        /// </summary>
        public bool GetInstanceData(DatabaseAliasInstance instance)
        {
            return CheckAndSetInstance(instance);
        }

        /// <summary>
        /// Defaults to the Editing purpose with all three database types offered.
        /// </summary>
        public void Initialize()
        {
            Initialize(DatabaseConnectionPurpose.Editing);
        }

        public void Initialize(DatabaseConnectionPurpose purpose)
        {
            Initialize(null, purpose, allDatabaseServers);
        }

        public void Initialize(DatabaseConnectionPurpose purpose, params DatabaseServerEnumeration[] databases)
        {
            Initialize(null, purpose, databases);
        }

        public void Initialize(DatabaseAliasInstance instance, DatabaseConnectionPurpose purpose, params DatabaseServerEnumeration[] databases)
        {
            // The first Initialize overloads all funnel into this one.
            cursorStack = new CursorStack(this);

            InitializeMarqeeBar();

            // The localization service is needed later for the overwrite prompt in
            // AliasNameIsValid.
            localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

            // The three panels are initialized before InitializeDatabaseConnections, which reads
            // each panel's CanUseDatabaseConnection while filtering the combo box.
            msSqlServerConnectionUserControl.Initialize(purpose);
            asaConnectionUserControl.Initialize(purpose);
            sqLiteConnectionUserControl.Initialize(purpose);

            InitializeDatabaseConnections(databases);

            // The type combo box always needs a value; the alias box gets the same rule only while
            // it is shown.
            dxValidationProvider.SetValidationRule(databaseTypeComboBox, StandardValidationRules.GetRule(StandardValidationType.NotBlank));

            if (ShowAliasName)
            {
                dxValidationProvider.SetValidationRule(aliasNameEdit, StandardValidationRules.GetRule(StandardValidationType.NotBlank));
            }
            // Selecting the first entry raises SelectedIndexChanged, whose handler assigns
            // currentConnectionUserControl, which UpdateControls below dereferences.
            databaseTypeComboBox.SelectedIndex = 0;
            RequiredInputIndicator.Add(layoutControl, aliasNameEdit);

            UpdateControls();

            // An instance supplied at this point overrides the first-entry default and loads its
            // settings into the matching panel.
            if (instance != null)
            {
                SetForAliasInstance(instance);
            }
        }

        public bool IsDataValid()
        {
            // Lock any static validation results.
            bool formIsValid = ValidateChildren();

            // Panel errors are counted separately because the panel's own editors report through
            // its ValidationErrorCount rather than through this control's provider.
            int connectionValidationErrors = 0;
            if (currentConnectionUserControl != null)
            {
                connectionValidationErrors = currentConnectionUserControl.ValidationErrorCount;
            }
            // Valid only when both counts are zero; for example one blank alias box and zero panel
            // errors gives 1 + 0 = 1, so false.
            return (dxValidationProvider.GetInvalidControls().Count + connectionValidationErrors) <= 0;
        }

        public void RemoveWaitNotification(WaitNotification notification)
        {
            // Handlers were attached to all three panels, so they are detached from all three; the
            // same delegate instance must be passed for removal to take effect.
            msSqlServerConnectionUserControl.OnWaitNotification -= notification;
            asaConnectionUserControl.OnWaitNotification -= notification;
            sqLiteConnectionUserControl.OnWaitNotification -= notification;
        }

        public void SetForAliasInstance(DatabaseAliasInstance instance)
        {
            originalAliasName = instance.AliasName;
            GuardAgainst.ValueIsNull(instance, "instance");

            aliasNameEdit.Text = instance.AliasName;

            // Set combo box selection
            databaseTypeComboBox.SelectedIndex = -1;
            // SelectedIndex was reset to -1 so it can serve as the not-found flag: the loop stops
            // at the first item whose value matches the instance's type. If none matches, the
            // index stays -1 and the previous panel remains current.
            for (int curIndex = 0; curIndex < databaseTypeComboBox.Properties.Items.Count && databaseTypeComboBox.SelectedIndex < 0; curIndex++)
            {
                if ((databaseTypeComboBox.Properties.Items[curIndex] as DatabaseServerEnumerationItem).Value == instance.DatabaseType)
                {
                    databaseTypeComboBox.SelectedIndex = curIndex;
                }
            }
            // Runs after the combo selection so that the panel for the instance's type has already
            // become current.
            currentConnectionUserControl.SetForAliasInstance(instance);
        }

        public void SetWaitNotification(WaitNotification notification)
        {
            // Subscribed on every panel, not just the current one, so notifications keep arriving
            // after the user switches type.
            msSqlServerConnectionUserControl.OnWaitNotification += notification;
            asaConnectionUserControl.OnWaitNotification += notification;
            sqLiteConnectionUserControl.OnWaitNotification += notification;
        }

        public void ShowWait(bool waiting)
        {
            // The bar exists only if ShowMarqueeBar was true during Initialize, and it animates
            // only while waiting and ShowMarqueeBar is still true.
            if (marqueeBar != null)
            {
                marqueeBar.Enabled = waiting && ShowMarqueeBar;
            }
        }

        public bool ValidateConnection()
        {
            return currentConnectionUserControl.ValidateConnection();
        }

        /// <summary>
        /// Returns true without touching saved aliases when the alias box is hidden. Otherwise it
        /// loads the saved alias list and either adds the instance as a new alias or, after the
        /// user confirms, overwrites the existing entry and saves; answering No saves nothing and
        /// returns false.
        /// </summary>
        bool AliasNameIsValid(DatabaseAliasInstance instance)
        {
            if (!ShowAliasName)
            {
                return true;
            }

            bool copyInstance = true;
            DatabaseAliasList list = new DatabaseAliasList();

            list.FillAliasList();

            string aliasNameToCheck = instance.AliasName;

            // When editing an existing alias, check against its original name
            if (!String.IsNullOrEmpty(originalAliasName))
            {
                aliasNameToCheck = originalAliasName;
            }

            if (list.AliasExistsInList(aliasNameToCheck))
            {
                if (QpMessageBox.AskQuestionYesNo(null, localization.Get<string>("OverwriteExistingAlias", GetType()),
                                                      localization.Get<string>("OverwriteAlias", GetType())) == DialogResult.No)
                {
                    copyInstance = false;
                }
                else
                {
                    // The existing entry takes every value from the instance, including the new
                    // alias name, before the whole list is saved back.
                    DatabaseAliasInstance findInstance = list.GetAliasInstanceFromName(aliasNameToCheck);
                    GuardAgainst.ValueIsNull(findInstance, "findInstance");
                    if (findInstance != null)
                    {
                        findInstance.CopyFrom(instance);
                        list.SaveToConfig();
                    }
                }
            }
            else if (copyInstance)
            {
                // A copy is stored, so later changes to the caller's instance do not alter the
                // saved list.
                list.AddCopy(instance);
                list.SaveToConfig();
            }
            return copyInstance;
        }

        bool CanUseDatabaseConnection(DatabaseServerEnumerationItem item)
        {
            // Any type outside the three handled cases is reported as unusable and is therefore
            // left out of the combo box.
            bool canUse = false;
            switch (item.Value)
            {
                case DatabaseServerEnumeration.SqlServer:
                {
                    canUse = msSqlServerConnectionUserControl.CanUseDatabaseConnection;
                    break;
                }
                case DatabaseServerEnumeration.Asa:
                {
                    canUse = asaConnectionUserControl.CanUseDatabaseConnection;
                    break;
                }
                case DatabaseServerEnumeration.SQLite:
                {
                    canUse = sqLiteConnectionUserControl.CanUseDatabaseConnection;
                    break;
                }
            }
            return canUse;
        }

        void ChangeDatabaseConnectionUserControl()
        {
            // Skips the switch when the selection is cleared, as happens when SetForAliasInstance
            // sets the index to -1.
            if (databaseTypeComboBox.SelectedItem != null)
            {
                ChangeDatabaseConnectionUserControl(databaseTypeComboBox.SelectedItem as DatabaseServerEnumerationItem);
            }
        }

        void ChangeDatabaseConnectionUserControl(DatabaseServerEnumerationItem databaseServerEnumerationItem)
        {
            if (databaseServerEnumerationItem == null)
            {
                return;
            }
            ChangeDatabaseTab(databaseServerEnumerationItem.Value);
        }

        void ChangeDatabaseTab(DatabaseServerEnumeration databaseServerEnumeration)
        {
            // The layout is batched so hiding every panel and showing one happens in a single
            // relayout; finally guarantees EndUpdate even when an unknown type throws.
            layoutControl.BeginUpdate();
            try
            {
                if (currentConnectionUserControl != null)
                {
                    // Custom rules are removed from the outgoing panel before its validation is
                    // torn down, so a hidden panel stops reporting errors that would block
                    // IsDataValid.
                    ClearConnectionUserControlValidationRules();
                    currentConnectionUserControl.UninitializeValidation();
                }

                foreach (LayoutControlItem layoutItem in connectionLayoutItems.Values)
                {
                    // Every panel is hidden first, and only the one for the chosen type is shown
                    // again below.
                    layoutItem.Visibility = LayoutVisibility.Never;
                }

                switch (databaseServerEnumeration)
                {
                    case DatabaseServerEnumeration.SqlServer:
                    {
                        sqlServerLayoutItem.Visibility = LayoutVisibility.Always;
                        currentConnectionUserControl = msSqlServerConnectionUserControl;
                        break;
                    }
                    case DatabaseServerEnumeration.Asa:
                    {
                        asaLayoutItem.Visibility = LayoutVisibility.Always;
                        currentConnectionUserControl = asaConnectionUserControl;
                        break;
                    }
                    case DatabaseServerEnumeration.SQLite:
                    {
                        SqliteLayoutItem.Visibility = LayoutVisibility.Always;
                        currentConnectionUserControl = sqLiteConnectionUserControl;
                        break;
                    }
                    default:
                    {
                        throw new InvalidOperationException(String.Format("Unhandled DatabaseServerEnumeration '{0}'.", (databaseServerEnumeration).ToString()));
                    }
                }
                if (currentConnectionUserControl != null)
                {

                    // Rules are reapplied before the panel's validation is set up, so
                    // InitializeValidation sees the custom rules.
                    SetConnectionUserControlValidationRules();
                    currentConnectionUserControl.InitializeValidation();

                }
            }
            finally
            {
                layoutControl.EndUpdate();
            }
        }

        /// <summary>
        /// Check the UI and ensure valid Instance data, and then write it to the Instance.
        /// </summary>
        bool CheckAndSetInstance(DatabaseAliasInstance instance)
        {
            // The instance is cleared first, so values left from an earlier type do not carry over
            // into the panel's output.
            instance.Clear();

            currentConnectionUserControl.CheckAndSetInstance(instance);

            bool copyInstance = true;
            // We must have an AliasName if this control is showing Alias entry
            if (ShowAliasName)
            {
                // The alias name is copied in before AliasNameIsValid, which uses it for lookup
                // and saving.
                instance.AliasName = aliasNameEdit.Text;
                if (!AliasNameIsValid(instance))
                {
                    copyInstance = false;
                }
            }
            return copyInstance;
        }

        void ClearConnectionUserControlValidationRules()
        {
            foreach (ValidationRuleSection ruleSection in validationRules.Keys)
            {
                // Passing null for each stored section removes that rule from the current panel
                // without discarding it from validationRules.
                SetValidationRule(ruleSection, null);
            }
        }

        private void databaseTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The panel switch must come first so UpdateControls runs against the newly selected
            // panel.
            ChangeDatabaseConnectionUserControl();
            UpdateControls();
        }

        LayoutControlItem GetLayoutItem(DatabaseServerEnumeration databaseServerEnumeration)
        {
            switch (databaseServerEnumeration)
            {
                case DatabaseServerEnumeration.SqlServer:
                    return sqlServerLayoutItem;

                case DatabaseServerEnumeration.Asa:
                    return asaLayoutItem;

                case DatabaseServerEnumeration.SQLite:
                    return SqliteLayoutItem;

                default:
                    throw new InvalidOperationException(String.Format("Unhandled DatabaseServerEnumeration '{0}'.", (databaseServerEnumeration).ToString()));
            }
        }

        void InitializeDatabaseConnections(params DatabaseServerEnumeration[] databases)
        {
            // Rebuilt on each call, so a repeated Initialize does not hit duplicate-key errors
            // from Add.
            connectionLayoutItems = new Dictionary<DatabaseServerEnumeration, LayoutControlItem>();
            foreach (DatabaseServerEnumeration database in allDatabaseServers)
            {
                connectionLayoutItems.Add(database, GetLayoutItem(database));
            }

            // Filter the available options
            SetAllowedDatabases(databases);
        }

        /// <summary>
        /// Set the list of databases this datbase connection control handles
        /// </summary>
        public void SetAllowedDatabases(DatabaseServerEnumeration[] databases)
        {
            // Two filters apply in turn: PopulateList keeps only the requested types, then each
            // panel can still refuse its type.
            List<DatabaseServerEnumerationItem> items = new List<DatabaseServerEnumerationItem>();

            // Populate a list of just the allowed items
            DatabaseServerEnumerationHelper.PopulateList(items, databases);

            // Clearing the items drops the selection, so the later SelectedIndex = 0 raises a
            // change and selects a panel.
            databaseTypeComboBox.Properties.Items.Clear();
            foreach (DatabaseServerEnumerationItem item in items)
            {
                // Ensure that the control can support using this connection
                if (!CanUseDatabaseConnection(item))
                {
                    continue;
                }
                int index = databaseTypeComboBox.Properties.Items.Add(item);
            }
            // With no usable types, nothing is selected and no panel becomes current.
            if (databaseTypeComboBox.Properties.Items.Count > 0)
            {
                databaseTypeComboBox.SelectedIndex = 0;
            }

            // Have the combo box enabled only if more than 1 database to show.
            databaseTypeComboBox.Enabled = databaseTypeComboBox.Properties.Items.Count > 1;
        }

        void InitializeMarqeeBar()
        {
            // The bar is created once, during Initialize; changing ShowMarqueeBar afterwards only
            // affects ShowWait.
            if (!ShowMarqueeBar)
            {
                return;
            }

            marqueeBar = new SparkleMarqueeBar();
            // Created disabled; ShowWait turns the animation on and off.
            marqueeBar.Enabled = false;
            marqueeBar.Margin = new System.Windows.Forms.Padding(0);
            // Height is capped at 6 pixels while width may grow, and the layout item copies this
            // cap through its custom size constraints.
            marqueeBar.MaximumSize = new Size(Int32.MaxValue, 6);
            marqueeBar.Name = "sparkleMarqueeBar1";
            marqueeBar.Size = new Size(150, 6);
            marqueeBar.Text = "sparkleMarqueeBar1";

            LayoutControlItem marqueeLayoutControlItem = new LayoutControlItem();
            marqueeLayoutControlItem.TextVisible = false;
            marqueeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            marqueeLayoutControlItem.ControlMaxSize = marqueeBar.MaximumSize;
            marqueeLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;

            marqueeLayoutControlItem.Control = marqueeBar;
            layoutControl.Root.Add(marqueeLayoutControlItem);
            // Moved above the alias-name item so the bar sits at the top of the layout.
            marqueeLayoutControlItem.Move(aliasNameLayoutControlItem, InsertType.Top);

        }

        /// <summary>
        /// Sends every stored rule to the current panel; used both when a rule is added and after a
        /// panel switch.
        /// </summary>
        void SetConnectionUserControlValidationRules()
        {
            // Copy all of the custom validation rules to the current CUC.
            foreach (ValidationRuleSection ruleSection in validationRules.Keys)
            {
                SetValidationRule(ruleSection, validationRules[ruleSection]);
            }
        }

        void SetValidationRule(ValidationRuleSection ruleSection, BaseStandardValidationRule validationRule)
        {
            // The single point where rules reach a panel; it assumes a current panel exists.
            currentConnectionUserControl.SetValidationRule(ruleSection, validationRule);
        }

        void UpdateControls()
        {
            // Refreshes only the current panel; callers rely on a panel having been selected
            // beforehand.
            currentConnectionUserControl.UpdateControls();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container that owns the validation provider, then lets the
            // base class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.sqLiteConnectionUserControl = new DorsaVo.Common.Ux.DatabaseConnection.SQLiteConnectionUserControl();
            this.asaConnectionUserControl = new DorsaVo.Common.Ux.AsaConnectionUserControl();
            this.msSqlServerConnectionUserControl = new DorsaVo.Common.Ux.MsSqlServerConnectionUserControl();
            this.aliasNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.databaseTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.databaseTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.aliasNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.sqlServerLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.asaLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SqliteLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aliasNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTypeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliasNameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.asaLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SqliteLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl.Controls.Add(this.sqLiteConnectionUserControl);
            this.layoutControl.Controls.Add(this.asaConnectionUserControl);
            this.layoutControl.Controls.Add(this.msSqlServerConnectionUserControl);
            this.layoutControl.Controls.Add(this.aliasNameEdit);
            this.layoutControl.Controls.Add(this.databaseTypeComboBox);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(341, 654);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // sqLiteConnectionUserControl
            // 
            this.sqLiteConnectionUserControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sqLiteConnectionUserControl.Appearance.Options.UseBackColor = true;
            this.sqLiteConnectionUserControl.HideRememberPassword = false;
            this.sqLiteConnectionUserControl.Location = new System.Drawing.Point(6, 551);
            this.sqLiteConnectionUserControl.Name = "sqLiteConnectionUserControl";
            this.sqLiteConnectionUserControl.Size = new System.Drawing.Size(330, 98);
            this.sqLiteConnectionUserControl.TabIndex = 16;
            // 
            // asaConnectionUserControl
            // 
            this.asaConnectionUserControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.asaConnectionUserControl.Appearance.Options.UseBackColor = true;
            this.asaConnectionUserControl.HideRememberPassword = false;
            this.asaConnectionUserControl.Location = new System.Drawing.Point(6, 282);
            this.asaConnectionUserControl.Name = "asaConnectionUserControl";
            this.asaConnectionUserControl.Size = new System.Drawing.Size(330, 154);
            this.asaConnectionUserControl.TabIndex = 14;
            // 
            // msSqlServerConnectionUserControl
            // 
            this.msSqlServerConnectionUserControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.msSqlServerConnectionUserControl.Appearance.Options.UseBackColor = true;
            this.msSqlServerConnectionUserControl.HideRememberPassword = false;
            this.msSqlServerConnectionUserControl.Location = new System.Drawing.Point(6, 60);
            this.msSqlServerConnectionUserControl.Name = "msSqlServerConnectionUserControl";
            this.msSqlServerConnectionUserControl.Size = new System.Drawing.Size(330, 211);
            this.msSqlServerConnectionUserControl.TabIndex = 13;
            // 
            // aliasNameEdit
            // 
            this.aliasNameEdit.Location = new System.Drawing.Point(82, 4);
            this.aliasNameEdit.Name = "aliasNameEdit";
            this.aliasNameEdit.Size = new System.Drawing.Size(256, 20);
            this.aliasNameEdit.StyleController = this.layoutControl;
            this.aliasNameEdit.TabIndex = 12;
            // 
            // databaseTypeComboBox
            // 
            this.databaseTypeComboBox.Location = new System.Drawing.Point(82, 31);
            this.databaseTypeComboBox.Name = "databaseTypeComboBox";
            this.databaseTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.databaseTypeComboBox.Properties.DropDownRows = 9;
            this.databaseTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.databaseTypeComboBox.Size = new System.Drawing.Size(256, 20);
            this.databaseTypeComboBox.StyleController = this.layoutControl;
            this.databaseTypeComboBox.TabIndex = 11;
            this.databaseTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.databaseTypeComboBox_SelectedIndexChanged);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.rootLayoutGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.databaseTypeLayoutControlItem,
            this.aliasNameLayoutControlItem,
            this.sqlServerLayoutItem,
            this.asaLayoutItem,
            this.SqliteLayoutItem});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.rootLayoutGroup.Size = new System.Drawing.Size(341, 654);
            this.rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            this.rootLayoutGroup.Text = "rootLayoutGroup";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // databaseTypeLayoutControlItem
            // 
            this.databaseTypeLayoutControlItem.Control = this.databaseTypeComboBox;
            this.databaseTypeLayoutControlItem.CustomizationFormText = "Database Type";
            this.databaseTypeLayoutControlItem.Location = new System.Drawing.Point(0, 27);
            this.databaseTypeLayoutControlItem.Name = "databaseTypeLayoutControlItem";
            this.databaseTypeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3);
            this.databaseTypeLayoutControlItem.Size = new System.Drawing.Size(341, 27);
            this.databaseTypeLayoutControlItem.Text = "Database Type";
            this.databaseTypeLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.databaseTypeLayoutControlItem.TextSize = new System.Drawing.Size(73, 13);
            // 
            // aliasNameLayoutControlItem
            // 
            this.aliasNameLayoutControlItem.Control = this.aliasNameEdit;
            this.aliasNameLayoutControlItem.CustomizationFormText = "Alias Name";
            this.aliasNameLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.aliasNameLayoutControlItem.Name = "aliasNameLayoutControlItem";
            this.aliasNameLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3);
            this.aliasNameLayoutControlItem.Size = new System.Drawing.Size(341, 27);
            this.aliasNameLayoutControlItem.Text = "Alias Name";
            this.aliasNameLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.aliasNameLayoutControlItem.TextSize = new System.Drawing.Size(73, 13);
            // 
            // sqlServerLayoutItem
            // 
            this.sqlServerLayoutItem.Control = this.msSqlServerConnectionUserControl;
            this.sqlServerLayoutItem.CustomizationFormText = "sqlServerLayoutItem";
            this.sqlServerLayoutItem.Location = new System.Drawing.Point(0, 54);
            this.sqlServerLayoutItem.Name = "sqlServerLayoutItem";
            this.sqlServerLayoutItem.Size = new System.Drawing.Size(341, 222);
            this.sqlServerLayoutItem.Text = "sqlServerLayoutItem";
            this.sqlServerLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.sqlServerLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.sqlServerLayoutItem.TextToControlDistance = 0;
            this.sqlServerLayoutItem.TextVisible = false;
            // 
            // asaLayoutItem
            // 
            this.asaLayoutItem.Control = this.asaConnectionUserControl;
            this.asaLayoutItem.CustomizationFormText = "asaLayoutItem";
            this.asaLayoutItem.Location = new System.Drawing.Point(0, 276);
            this.asaLayoutItem.Name = "asaLayoutItem";
            this.asaLayoutItem.Size = new System.Drawing.Size(341, 165);
            this.asaLayoutItem.Text = "asaLayoutItem";
            this.asaLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.asaLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.asaLayoutItem.TextToControlDistance = 0;
            this.asaLayoutItem.TextVisible = false;
            // 
            // SqliteLayoutItem
            // 
            this.SqliteLayoutItem.Control = this.sqLiteConnectionUserControl;
            this.SqliteLayoutItem.CustomizationFormText = "SQLite Layout";
            this.SqliteLayoutItem.Location = new System.Drawing.Point(0, 545);
            this.SqliteLayoutItem.Name = "SqliteLayoutItem";
            this.SqliteLayoutItem.Size = new System.Drawing.Size(341, 109);
            this.SqliteLayoutItem.Text = "SqliteLayoutItem";
            this.SqliteLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.SqliteLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.SqliteLayoutItem.TextToControlDistance = 0;
            this.SqliteLayoutItem.TextVisible = false;
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // DatabaseConnectionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "DatabaseConnectionUserControl";
            this.Size = new System.Drawing.Size(341, 654);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aliasNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTypeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliasNameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.asaLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SqliteLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
