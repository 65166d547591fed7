namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class AddBackup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.backupDatabaseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.useDefaultBackupLocationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okbutton = new DevExpress.XtraEditors.SimpleButton();
            this.sourceButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.backupTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.selectProductComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.encryptBackupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.overwriteExistingBackupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requiresNoUsersLoggedInCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.emailBackupStatusTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.backupNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.destinationtextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.runEveryDayAtTextEdit = new DevExpress.XtraEditors.TimeEdit();
            this.rootLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.backupNameLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.uniqueIdentifierItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.destinationLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.runEveryDayAtLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailBackupStatusLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.requiresNoUsersLoggedInLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.overwriteExistingBackupLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.encryptBackupLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlProduct = new DevExpress.XtraLayout.LayoutControlItem();
            this.baclupTypeLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.sourceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.useDefaultBackupLocationLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.backupDatabaseLayoutControl)).BeginInit();
            this.backupDatabaseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultBackupLocationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectProductComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationtextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uniqueIdentifierItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baclupTypeLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultBackupLocationLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // backupDatabaseLayoutControl
            // 
            this.backupDatabaseLayoutControl.AllowCustomizationMenu = false;
            this.backupDatabaseLayoutControl.Controls.Add(this.useDefaultBackupLocationCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.cancelButton);
            this.backupDatabaseLayoutControl.Controls.Add(this.okbutton);
            this.backupDatabaseLayoutControl.Controls.Add(this.sourceButtonEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.backupTypeComboBox);
            this.backupDatabaseLayoutControl.Controls.Add(this.selectProductComboBox);
            this.backupDatabaseLayoutControl.Controls.Add(this.encryptBackupCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.overwriteExistingBackupCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.requiresNoUsersLoggedInCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.emailBackupStatusTextEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.backupNameTextEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.destinationtextEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.runEveryDayAtTextEdit);
            this.backupDatabaseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backupDatabaseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.backupDatabaseLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(725, 221, 367, 551);
            this.backupDatabaseLayoutControl.Root = this.rootLayoutControlGroup;
            this.backupDatabaseLayoutControl.Size = new System.Drawing.Size(585, 346);
            this.backupDatabaseLayoutControl.TabIndex = 1;
            // 
            // useDefaultBackupLocationCheckEdit
            // 
            this.useDefaultBackupLocationCheckEdit.Location = new System.Drawing.Point(122, 125);
            this.useDefaultBackupLocationCheckEdit.Size = new System.Drawing.Size(451, 19);
            this.useDefaultBackupLocationCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.useDefaultBackupLocationCheckEdit.TabIndex = 19;
            this.useDefaultBackupLocationCheckEdit.CheckedChanged += new System.EventHandler(this.usedefaultBackupLocationCheckEdit_CheckedChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(484, 307);
            this.cancelButton.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.cancelButton.Size = new System.Drawing.Size(89, 22);
            this.cancelButton.StyleController = this.backupDatabaseLayoutControl;
            this.cancelButton.TabIndex = 18;
            // 
            // okbutton
            // 
            this.okbutton.Location = new System.Drawing.Point(391, 307);
            this.okbutton.Size = new System.Drawing.Size(86, 22);
            this.okbutton.StyleController = this.backupDatabaseLayoutControl;
            this.okbutton.TabIndex = 17;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // sourceButtonEdit
            // 
            this.sourceButtonEdit.Location = new System.Drawing.Point(122, 101);
            this.sourceButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sourceButtonEdit.Size = new System.Drawing.Size(451, 20);
            this.sourceButtonEdit.StyleController = this.backupDatabaseLayoutControl;
            this.sourceButtonEdit.TabIndex = 16;
            this.sourceButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.sourceButtonEdit_ButtonPressed);
            // 
            // backupTypeComboBox
            // 
            this.backupTypeComboBox.Location = new System.Drawing.Point(122, 36);
            this.backupTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.backupTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.backupTypeComboBox.Size = new System.Drawing.Size(451, 20);
            this.backupTypeComboBox.StyleController = this.backupDatabaseLayoutControl;
            this.backupTypeComboBox.TabIndex = 15;
            // 
            // selectProductComboBox
            // 
            this.selectProductComboBox.Location = new System.Drawing.Point(122, 12);
            this.selectProductComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.selectProductComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.selectProductComboBox.Size = new System.Drawing.Size(451, 20);
            this.selectProductComboBox.StyleController = this.backupDatabaseLayoutControl;
            this.selectProductComboBox.TabIndex = 14;
            // 
            // encryptBackupCheckEdit
            // 
            this.encryptBackupCheckEdit.Location = new System.Drawing.Point(122, 218);
            this.encryptBackupCheckEdit.Size = new System.Drawing.Size(451, 19);
            this.encryptBackupCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.encryptBackupCheckEdit.TabIndex = 13;
            // 
            // overwriteExistingBackupCheckEdit
            // 
            this.overwriteExistingBackupCheckEdit.Location = new System.Drawing.Point(122, 195);
            this.overwriteExistingBackupCheckEdit.Size = new System.Drawing.Size(451, 19);
            this.overwriteExistingBackupCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.overwriteExistingBackupCheckEdit.TabIndex = 12;
            // 
            // requiresNoUsersLoggedInCheckEdit
            // 
            this.requiresNoUsersLoggedInCheckEdit.Location = new System.Drawing.Point(122, 172);
            this.requiresNoUsersLoggedInCheckEdit.Size = new System.Drawing.Size(451, 19);
            this.requiresNoUsersLoggedInCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.requiresNoUsersLoggedInCheckEdit.TabIndex = 11;
            // 
            // emailBackupStatusTextEdit
            // 
            this.emailBackupStatusTextEdit.Location = new System.Drawing.Point(122, 241);
            this.emailBackupStatusTextEdit.Size = new System.Drawing.Size(451, 20);
            this.emailBackupStatusTextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.emailBackupStatusTextEdit.TabIndex = 10;
            // 
            // backupNameTextEdit
            // 
            this.backupNameTextEdit.Location = new System.Drawing.Point(122, 60);
            this.backupNameTextEdit.Size = new System.Drawing.Size(451, 20);
            this.backupNameTextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.backupNameTextEdit.TabIndex = 5;
            // 
            // destinationtextEdit
            // 
            this.destinationtextEdit.Location = new System.Drawing.Point(122, 148);
            this.destinationtextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.destinationtextEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.destinationtextEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.destinationtextEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.destinationtextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.destinationtextEdit.Size = new System.Drawing.Size(451, 20);
            this.destinationtextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.destinationtextEdit.TabIndex = 8;
            this.destinationtextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.destinationtextEdit_ButtonClick);
            // 
            // runEveryDayAtTextEdit
            // 
            this.runEveryDayAtTextEdit.EditValue = new System.DateTime(2013, 7, 17, 1, 0, 0, 0);
            this.runEveryDayAtTextEdit.Location = new System.Drawing.Point(122, 265);
            this.runEveryDayAtTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.runEveryDayAtTextEdit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.runEveryDayAtTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.runEveryDayAtTextEdit.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            this.runEveryDayAtTextEdit.Size = new System.Drawing.Size(451, 20);
            this.runEveryDayAtTextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.runEveryDayAtTextEdit.TabIndex = 9;
            // 
            // rootLayoutControlGroup
            // 
            this.rootLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutControlGroup.GroupBordersVisible = false;
            this.rootLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.backupNameLayoutControl,
            this.uniqueIdentifierItem,
            this.destinationLayoutControl,
            this.runEveryDayAtLayoutControl,
            this.emailBackupStatusLayoutControl,
            this.requiresNoUsersLoggedInLayoutControl,
            this.overwriteExistingBackupLayoutControl,
            this.encryptBackupLayoutControl,
            this.layoutControlProduct,
            this.baclupTypeLayoutControl,
            this.sourceLayoutControl,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.useDefaultBackupLocationLayoutItem});
            this.rootLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutControlGroup.Size = new System.Drawing.Size(585, 346);
            this.rootLayoutControlGroup.TextVisible = false;
            // 
            // backupNameLayoutControl
            // 
            this.backupNameLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.backupNameLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.backupNameLayoutControl.Control = this.backupNameTextEdit;
            this.backupNameLayoutControl.Location = new System.Drawing.Point(0, 48);
            this.backupNameLayoutControl.Size = new System.Drawing.Size(565, 24);
            this.backupNameLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // uniqueIdentifierItem
            // 
            this.uniqueIdentifierItem.AllowHotTrack = false;
            this.uniqueIdentifierItem.Location = new System.Drawing.Point(0, 72);
            this.uniqueIdentifierItem.Size = new System.Drawing.Size(565, 17);
            this.uniqueIdentifierItem.TextSize = new System.Drawing.Size(107, 13);
            // 
            // destinationLayoutControl
            // 
            this.destinationLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.destinationLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.destinationLayoutControl.Control = this.destinationtextEdit;
            this.destinationLayoutControl.Location = new System.Drawing.Point(0, 136);
            this.destinationLayoutControl.Size = new System.Drawing.Size(565, 24);
            this.destinationLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // runEveryDayAtLayoutControl
            // 
            this.runEveryDayAtLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.runEveryDayAtLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.runEveryDayAtLayoutControl.Control = this.runEveryDayAtTextEdit;
            this.runEveryDayAtLayoutControl.Location = new System.Drawing.Point(0, 253);
            this.runEveryDayAtLayoutControl.Size = new System.Drawing.Size(565, 24);
            this.runEveryDayAtLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // emailBackupStatusLayoutControl
            // 
            this.emailBackupStatusLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emailBackupStatusLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.emailBackupStatusLayoutControl.Control = this.emailBackupStatusTextEdit;
            this.emailBackupStatusLayoutControl.Location = new System.Drawing.Point(0, 229);
            this.emailBackupStatusLayoutControl.Size = new System.Drawing.Size(565, 24);
            this.emailBackupStatusLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // requiresNoUsersLoggedInLayoutControl
            // 
            this.requiresNoUsersLoggedInLayoutControl.Control = this.requiresNoUsersLoggedInCheckEdit;
            this.requiresNoUsersLoggedInLayoutControl.Location = new System.Drawing.Point(0, 160);
            this.requiresNoUsersLoggedInLayoutControl.Size = new System.Drawing.Size(565, 23);
            this.requiresNoUsersLoggedInLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // overwriteExistingBackupLayoutControl
            // 
            this.overwriteExistingBackupLayoutControl.Control = this.overwriteExistingBackupCheckEdit;
            this.overwriteExistingBackupLayoutControl.Location = new System.Drawing.Point(0, 183);
            this.overwriteExistingBackupLayoutControl.Size = new System.Drawing.Size(565, 23);
            this.overwriteExistingBackupLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // encryptBackupLayoutControl
            // 
            this.encryptBackupLayoutControl.Control = this.encryptBackupCheckEdit;
            this.encryptBackupLayoutControl.Location = new System.Drawing.Point(0, 206);
            this.encryptBackupLayoutControl.Size = new System.Drawing.Size(565, 23);
            this.encryptBackupLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // layoutControlProduct
            // 
            this.layoutControlProduct.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlProduct.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlProduct.Control = this.selectProductComboBox;
            this.layoutControlProduct.Location = new System.Drawing.Point(0, 0);
            this.layoutControlProduct.Size = new System.Drawing.Size(565, 24);
            this.layoutControlProduct.TextSize = new System.Drawing.Size(107, 13);
            // 
            // baclupTypeLayoutControl
            // 
            this.baclupTypeLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.baclupTypeLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.baclupTypeLayoutControl.Control = this.backupTypeComboBox;
            this.baclupTypeLayoutControl.Location = new System.Drawing.Point(0, 24);
            this.baclupTypeLayoutControl.Size = new System.Drawing.Size(565, 24);
            this.baclupTypeLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // sourceLayoutControl
            // 
            this.sourceLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sourceLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sourceLayoutControl.Control = this.sourceButtonEdit;
            this.sourceLayoutControl.Location = new System.Drawing.Point(0, 89);
            this.sourceLayoutControl.Size = new System.Drawing.Size(565, 24);
            this.sourceLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.okbutton;
            this.layoutControlItem1.Location = new System.Drawing.Point(379, 277);
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(90, 49);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cancelButton;
            this.layoutControlItem2.Location = new System.Drawing.Point(469, 277);
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 20, 2);
            this.layoutControlItem2.Size = new System.Drawing.Size(96, 49);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 277);
            this.emptySpaceItem1.Size = new System.Drawing.Size(379, 49);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // useDefaultBackupLocationLayoutItem
            // 
            this.useDefaultBackupLocationLayoutItem.Control = this.useDefaultBackupLocationCheckEdit;
            this.useDefaultBackupLocationLayoutItem.Location = new System.Drawing.Point(0, 113);
            this.useDefaultBackupLocationLayoutItem.Size = new System.Drawing.Size(565, 23);
            this.useDefaultBackupLocationLayoutItem.TextSize = new System.Drawing.Size(107, 13);
            // 
            // AddBackup
            // 
            this.AcceptButton = this.okbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(585, 346);
            this.Controls.Add(this.backupDatabaseLayoutControl);
            ((System.ComponentModel.ISupportInitialize)(this.backupDatabaseLayoutControl)).EndInit();
            this.backupDatabaseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultBackupLocationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectProductComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationtextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uniqueIdentifierItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baclupTypeLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultBackupLocationLayoutItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl backupDatabaseLayoutControl;
        private DevExpress.XtraEditors.ButtonEdit sourceButtonEdit;
        private DevExpress.XtraEditors.ComboBoxEdit backupTypeComboBox;
        private DevExpress.XtraEditors.ComboBoxEdit selectProductComboBox;
        private DevExpress.XtraEditors.CheckEdit encryptBackupCheckEdit;
        private DevExpress.XtraEditors.CheckEdit overwriteExistingBackupCheckEdit;
        private DevExpress.XtraEditors.CheckEdit requiresNoUsersLoggedInCheckEdit;
        private DevExpress.XtraEditors.TextEdit emailBackupStatusTextEdit;
        private DevExpress.XtraEditors.TextEdit backupNameTextEdit;
        private DevExpress.XtraEditors.ButtonEdit destinationtextEdit;
        private DevExpress.XtraEditors.TimeEdit runEveryDayAtTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem backupNameLayoutControl;
        private DevExpress.XtraLayout.SimpleLabelItem uniqueIdentifierItem;
        private DevExpress.XtraLayout.LayoutControlItem destinationLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem runEveryDayAtLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem emailBackupStatusLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem requiresNoUsersLoggedInLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem overwriteExistingBackupLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem encryptBackupLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlProduct;
        private DevExpress.XtraLayout.LayoutControlItem baclupTypeLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem sourceLayoutControl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okbutton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.CheckEdit useDefaultBackupLocationCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem useDefaultBackupLocationLayoutItem;
    }
}
