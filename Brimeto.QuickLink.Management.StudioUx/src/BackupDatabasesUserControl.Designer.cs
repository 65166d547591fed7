namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class BackupDatabasesUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem destinationLayoutControl;
        private DevExpress.XtraEditors.CheckEdit encryptBackupCheckEdit;
        private DevExpress.XtraEditors.CheckEdit requiresNoUsersLoggedInCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem requiresNoUsersLoggedInLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem encryptBackupLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem productLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem backupTypeLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem uniqueIdentifier;
        private DevExpress.XtraLayout.LayoutControlItem sourceLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.LabelControl productLabel;
        private DevExpress.XtraLayout.LayoutControlItem productBackupPageLayoutControl;
        private DevExpress.XtraEditors.LabelControl backupNameLabel;
        private DevExpress.XtraEditors.LabelControl backupTypeLabel;
        private DevExpress.XtraLayout.LayoutControlItem backupTypeBackupPageLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem backupNameLayoutControl;
        private DevExpress.XtraEditors.LabelControl uniqueIdentifierLabel;
        private DevExpress.XtraLayout.LayoutControlItem uniqueIdentifierLayoutControl;
        private DevExpress.XtraEditors.LabelControl sourceLabel;
        private DevExpress.XtraLayout.LayoutControlItem sourceLayoutControlBackupDatabasePage;
        private DevExpress.XtraEditors.LabelControl emailBackupStatusToLabel;
        private DevExpress.XtraLayout.LayoutControlItem emailBackupStatusToLayoutControl;
        private DevExpress.XtraEditors.CheckEdit overwriteExistingBackupCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem overwriteExistingBackupLayoutControl;
        private DevExpress.XtraEditors.ButtonEdit destinationButtonEdit;
        private DevExpress.XtraEditors.TimeEdit runEveryDayAtTimeEdit;
        private DevExpress.XtraLayout.LayoutControlItem runEveryDayAtLayoutControl;
        private DevExpress.XtraEditors.LabelControl idLabel;
        private DevExpress.XtraLayout.LayoutControlItem idLabelLayoutItem;
        private DevExpress.XtraEditors.CheckEdit backupToDefaultCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem backupToDefaultLayoutItem;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent( )
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.backupToDefaultCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.idLabel = new DevExpress.XtraEditors.LabelControl();
            this.runEveryDayAtTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.emailBackupStatusToLabel = new DevExpress.XtraEditors.LabelControl();
            this.overwriteExistingBackupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sourceLabel = new DevExpress.XtraEditors.LabelControl();
            this.uniqueIdentifierLabel = new DevExpress.XtraEditors.LabelControl();
            this.backupNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.backupTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.productLabel = new DevExpress.XtraEditors.LabelControl();
            this.encryptBackupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requiresNoUsersLoggedInCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.destinationButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.destinationLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.requiresNoUsersLoggedInLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.encryptBackupLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.productBackupPageLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.backupTypeBackupPageLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.backupNameLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.uniqueIdentifierLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.sourceLayoutControlBackupDatabasePage = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailBackupStatusToLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.overwriteExistingBackupLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.runEveryDayAtLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.idLabelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.backupToDefaultLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.productLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.backupTypeLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.uniqueIdentifier = new DevExpress.XtraLayout.LayoutControlItem();
            this.sourceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControl1 ) ).BeginInit();
            this.layoutControl1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.backupToDefaultCheckEdit.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.runEveryDayAtTimeEdit.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.overwriteExistingBackupCheckEdit.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.encryptBackupCheckEdit.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.requiresNoUsersLoggedInCheckEdit.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.destinationButtonEdit.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroup1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.destinationLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.requiresNoUsersLoggedInLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.encryptBackupLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.productBackupPageLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupTypeBackupPageLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupNameLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.uniqueIdentifierLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sourceLayoutControlBackupDatabasePage ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.emailBackupStatusToLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.overwriteExistingBackupLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.runEveryDayAtLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.idLabelLayoutItem ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupToDefaultLayoutItem ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.productLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupTypeLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.uniqueIdentifier ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sourceLayoutControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem7 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem8 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem9 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem10 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem11 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem12 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem13 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem14 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add( this.backupToDefaultCheckEdit );
            this.layoutControl1.Controls.Add( this.idLabel );
            this.layoutControl1.Controls.Add( this.runEveryDayAtTimeEdit );
            this.layoutControl1.Controls.Add( this.emailBackupStatusToLabel );
            this.layoutControl1.Controls.Add( this.overwriteExistingBackupCheckEdit );
            this.layoutControl1.Controls.Add( this.sourceLabel );
            this.layoutControl1.Controls.Add( this.uniqueIdentifierLabel );
            this.layoutControl1.Controls.Add( this.backupNameLabel );
            this.layoutControl1.Controls.Add( this.backupTypeLabel );
            this.layoutControl1.Controls.Add( this.productLabel );
            this.layoutControl1.Controls.Add( this.encryptBackupCheckEdit );
            this.layoutControl1.Controls.Add( this.requiresNoUsersLoggedInCheckEdit );
            this.layoutControl1.Controls.Add( this.destinationButtonEdit );
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point( 0, 0 );
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle( 725, 0, 250, 350 );
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size( 832, 641 );
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // backupToDefaultCheckEdit
            // 
            this.backupToDefaultCheckEdit.Location = new System.Drawing.Point( 147, 114 );
            this.backupToDefaultCheckEdit.Name = "backupToDefaultCheckEdit";
            this.backupToDefaultCheckEdit.Properties.Caption = "";
            this.backupToDefaultCheckEdit.Size = new System.Drawing.Size( 673, 19 );
            this.backupToDefaultCheckEdit.StyleController = this.layoutControl1;
            this.backupToDefaultCheckEdit.TabIndex = 26;
            this.backupToDefaultCheckEdit.CheckedChanged += new System.EventHandler( this.backupToDefaultCheckEdit_CheckedChanged );
            // 
            // idLabel
            // 
            this.idLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.idLabel.Location = new System.Drawing.Point( 147, 12 );
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size( 673, 13 );
            this.idLabel.StyleController = this.layoutControl1;
            this.idLabel.TabIndex = 25;
            this.idLabel.Text = "12345";
            // 
            // runEveryDayAtTimeEdit
            // 
            this.runEveryDayAtTimeEdit.EditValue = new System.DateTime( 2013, 7, 25, 1, 0, 0, 0 );
            this.runEveryDayAtTimeEdit.Enabled = false;
            this.runEveryDayAtTimeEdit.Location = new System.Drawing.Point( 147, 247 );
            this.runEveryDayAtTimeEdit.Name = "runEveryDayAtTimeEdit";
            this.runEveryDayAtTimeEdit.Properties.Appearance.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.runEveryDayAtTimeEdit.Properties.Appearance.Options.UseForeColor = true;
            this.runEveryDayAtTimeEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.runEveryDayAtTimeEdit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut( System.Windows.Forms.Keys.F4 );
            this.runEveryDayAtTimeEdit.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            this.runEveryDayAtTimeEdit.Size = new System.Drawing.Size( 673, 20 );
            this.runEveryDayAtTimeEdit.StyleController = this.layoutControl1;
            this.runEveryDayAtTimeEdit.TabIndex = 24;
            // 
            // emailBackupStatusToLabel
            // 
            this.emailBackupStatusToLabel.Location = new System.Drawing.Point( 147, 230 );
            this.emailBackupStatusToLabel.Name = "emailBackupStatusToLabel";
            this.emailBackupStatusToLabel.Size = new System.Drawing.Size( 107, 13 );
            this.emailBackupStatusToLabel.StyleController = this.layoutControl1;
            this.emailBackupStatusToLabel.TabIndex = 21;
            this.emailBackupStatusToLabel.Text = "jane.doe@mail.example";
            // 
            // overwriteExistingBackupCheckEdit
            // 
            this.overwriteExistingBackupCheckEdit.Location = new System.Drawing.Point( 147, 184 );
            this.overwriteExistingBackupCheckEdit.Name = "overwriteExistingBackupCheckEdit";
            this.overwriteExistingBackupCheckEdit.Properties.Caption = "";
            this.overwriteExistingBackupCheckEdit.Properties.FullFocusRect = true;
            this.overwriteExistingBackupCheckEdit.Size = new System.Drawing.Size( 673, 19 );
            this.overwriteExistingBackupCheckEdit.StyleController = this.layoutControl1;
            this.overwriteExistingBackupCheckEdit.TabIndex = 23;
            // 
            // sourceLabel
            // 
            this.sourceLabel.Location = new System.Drawing.Point( 147, 97 );
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.Size = new System.Drawing.Size( 32, 13 );
            this.sourceLabel.StyleController = this.layoutControl1;
            this.sourceLabel.TabIndex = 20;
            this.sourceLabel.Text = "Source";
            this.sourceLabel.DoubleClick += new System.EventHandler( this.sourceLabel_DoubleClick );
            // 
            // uniqueIdentifierLabel
            // 
            this.uniqueIdentifierLabel.Location = new System.Drawing.Point( 147, 80 );
            this.uniqueIdentifierLabel.Name = "uniqueIdentifierLabel";
            this.uniqueIdentifierLabel.Size = new System.Drawing.Size( 77, 13 );
            this.uniqueIdentifierLabel.StyleController = this.layoutControl1;
            this.uniqueIdentifierLabel.TabIndex = 19;
            this.uniqueIdentifierLabel.Text = "dbserver.example";
            // 
            // backupNameLabel
            // 
            this.backupNameLabel.Location = new System.Drawing.Point( 147, 63 );
            this.backupNameLabel.Name = "backupNameLabel";
            this.backupNameLabel.Size = new System.Drawing.Size( 63, 13 );
            this.backupNameLabel.StyleController = this.layoutControl1;
            this.backupNameLabel.TabIndex = 18;
            this.backupNameLabel.Text = "Default Name";
            // 
            // backupTypeLabel
            // 
            this.backupTypeLabel.Location = new System.Drawing.Point( 147, 46 );
            this.backupTypeLabel.Name = "backupTypeLabel";
            this.backupTypeLabel.Size = new System.Drawing.Size( 59, 13 );
            this.backupTypeLabel.StyleController = this.layoutControl1;
            this.backupTypeLabel.TabIndex = 17;
            this.backupTypeLabel.Text = "FullBackup";
            // 
            // productLabel
            // 
            this.productLabel.Location = new System.Drawing.Point( 147, 29 );
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size( 37, 13 );
            this.productLabel.StyleController = this.layoutControl1;
            this.productLabel.TabIndex = 16;
            this.productLabel.Text = "District";
            // 
            // encryptBackupCheckEdit
            // 
            this.encryptBackupCheckEdit.Enabled = false;
            this.encryptBackupCheckEdit.Location = new System.Drawing.Point( 147, 207 );
            this.encryptBackupCheckEdit.Name = "checkEdit1";
            this.encryptBackupCheckEdit.Properties.Appearance.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.encryptBackupCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.encryptBackupCheckEdit.Properties.Caption = "";
            this.encryptBackupCheckEdit.Properties.FullFocusRect = true;
            this.encryptBackupCheckEdit.Size = new System.Drawing.Size( 673, 19 );
            this.encryptBackupCheckEdit.StyleController = this.layoutControl1;
            this.encryptBackupCheckEdit.TabIndex = 11;
            // 
            // requiresNoUsersLoggedInCheckEdit
            // 
            this.requiresNoUsersLoggedInCheckEdit.Enabled = false;
            this.requiresNoUsersLoggedInCheckEdit.Location = new System.Drawing.Point( 147, 161 );
            this.requiresNoUsersLoggedInCheckEdit.Name = "checkEdit2";
            this.requiresNoUsersLoggedInCheckEdit.Properties.Appearance.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.requiresNoUsersLoggedInCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.requiresNoUsersLoggedInCheckEdit.Properties.Caption = "";
            this.requiresNoUsersLoggedInCheckEdit.Properties.FullFocusRect = true;
            this.requiresNoUsersLoggedInCheckEdit.Size = new System.Drawing.Size( 673, 19 );
            this.requiresNoUsersLoggedInCheckEdit.StyleController = this.layoutControl1;
            this.requiresNoUsersLoggedInCheckEdit.TabIndex = 9;
            // 
            // destinationButtonEdit
            // 
            this.destinationButtonEdit.Location = new System.Drawing.Point( 147, 137 );
            this.destinationButtonEdit.Name = "buttonEdit1";
            this.destinationButtonEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.destinationButtonEdit.Size = new System.Drawing.Size( 673, 20 );
            this.destinationButtonEdit.StyleController = this.layoutControl1;
            this.destinationButtonEdit.TabIndex = 8;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2,
            this.destinationLayoutControl,
            this.requiresNoUsersLoggedInLayoutControl,
            this.encryptBackupLayoutControl,
            this.productBackupPageLayoutControl,
            this.backupTypeBackupPageLayoutControl,
            this.backupNameLayoutControl,
            this.uniqueIdentifierLayoutControl,
            this.sourceLayoutControlBackupDatabasePage,
            this.emailBackupStatusToLayoutControl,
            this.overwriteExistingBackupLayoutControl,
            this.runEveryDayAtLayoutControl,
            this.idLabelLayoutItem,
            this.backupToDefaultLayoutItem} );
            this.layoutControlGroup1.Location = new System.Drawing.Point( 0, 0 );
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size( 832, 641 );
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point( 0, 259 );
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size( 490, 0 );
            this.emptySpaceItem2.MinSize = new System.Drawing.Size( 490, 10 );
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size( 812, 362 );
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size( 0, 0 );
            // 
            // destinationLayoutControl
            // 
            this.destinationLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.destinationLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.destinationLayoutControl.Control = this.destinationButtonEdit;
            this.destinationLayoutControl.CustomizationFormText = "Destination:";
            this.destinationLayoutControl.Location = new System.Drawing.Point( 0, 125 );
            this.destinationLayoutControl.Name = "destinationlayoutControlItem";
            this.destinationLayoutControl.Size = new System.Drawing.Size( 812, 24 );
            this.destinationLayoutControl.Text = "Destination:";
            this.destinationLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // requiresNoUsersLoggedInLayoutControl
            // 
            this.requiresNoUsersLoggedInLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.requiresNoUsersLoggedInLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.requiresNoUsersLoggedInLayoutControl.Control = this.requiresNoUsersLoggedInCheckEdit;
            this.requiresNoUsersLoggedInLayoutControl.CustomizationFormText = "layoutControlItem3";
            this.requiresNoUsersLoggedInLayoutControl.Location = new System.Drawing.Point( 0, 149 );
            this.requiresNoUsersLoggedInLayoutControl.Name = "layoutControlItem3";
            this.requiresNoUsersLoggedInLayoutControl.Size = new System.Drawing.Size( 812, 23 );
            this.requiresNoUsersLoggedInLayoutControl.Text = "Backup Requires No Users:";
            this.requiresNoUsersLoggedInLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // encryptBackupLayoutControl
            // 
            this.encryptBackupLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.encryptBackupLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.encryptBackupLayoutControl.Control = this.encryptBackupCheckEdit;
            this.encryptBackupLayoutControl.CustomizationFormText = "Backup Database Encrypted:";
            this.encryptBackupLayoutControl.Location = new System.Drawing.Point( 0, 195 );
            this.encryptBackupLayoutControl.Name = "layoutControlItem2";
            this.encryptBackupLayoutControl.Size = new System.Drawing.Size( 812, 23 );
            this.encryptBackupLayoutControl.Text = "Encrypt Database:";
            this.encryptBackupLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // productBackupPageLayoutControl
            // 
            this.productBackupPageLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.productBackupPageLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.productBackupPageLayoutControl.Control = this.productLabel;
            this.productBackupPageLayoutControl.CustomizationFormText = "Product Backup Page:";
            this.productBackupPageLayoutControl.Location = new System.Drawing.Point( 0, 17 );
            this.productBackupPageLayoutControl.Name = "productLayoutControlItem4";
            this.productBackupPageLayoutControl.Size = new System.Drawing.Size( 812, 17 );
            this.productBackupPageLayoutControl.Text = "Product Backup Page:";
            this.productBackupPageLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // backupTypeBackupPageLayoutControl
            // 
            this.backupTypeBackupPageLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.backupTypeBackupPageLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.backupTypeBackupPageLayoutControl.Control = this.backupTypeLabel;
            this.backupTypeBackupPageLayoutControl.CustomizationFormText = "Backup Type:";
            this.backupTypeBackupPageLayoutControl.Location = new System.Drawing.Point( 0, 34 );
            this.backupTypeBackupPageLayoutControl.Name = "layoutControlItem5";
            this.backupTypeBackupPageLayoutControl.Size = new System.Drawing.Size( 812, 17 );
            this.backupTypeBackupPageLayoutControl.Text = "Backup Type:";
            this.backupTypeBackupPageLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // backupNameLayoutControl
            // 
            this.backupNameLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.backupNameLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.backupNameLayoutControl.Control = this.backupNameLabel;
            this.backupNameLayoutControl.CustomizationFormText = "Backup Name:";
            this.backupNameLayoutControl.Location = new System.Drawing.Point( 0, 51 );
            this.backupNameLayoutControl.Name = "backupNameLayoutControl";
            this.backupNameLayoutControl.Size = new System.Drawing.Size( 812, 17 );
            this.backupNameLayoutControl.Text = "Backup Name:";
            this.backupNameLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // uniqueIdentifierLayoutControl
            // 
            this.uniqueIdentifierLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.uniqueIdentifierLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.uniqueIdentifierLayoutControl.Control = this.uniqueIdentifierLabel;
            this.uniqueIdentifierLayoutControl.CustomizationFormText = "Unique Identifier:";
            this.uniqueIdentifierLayoutControl.Location = new System.Drawing.Point( 0, 68 );
            this.uniqueIdentifierLayoutControl.Name = "uniqueIdentifierLayoutControl";
            this.uniqueIdentifierLayoutControl.Size = new System.Drawing.Size( 812, 17 );
            this.uniqueIdentifierLayoutControl.Text = "Unique Identifier:";
            this.uniqueIdentifierLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // sourceLayoutControlBackupDatabasePage
            // 
            this.sourceLayoutControlBackupDatabasePage.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sourceLayoutControlBackupDatabasePage.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sourceLayoutControlBackupDatabasePage.Control = this.sourceLabel;
            this.sourceLayoutControlBackupDatabasePage.CustomizationFormText = "Source:";
            this.sourceLayoutControlBackupDatabasePage.Location = new System.Drawing.Point( 0, 85 );
            this.sourceLayoutControlBackupDatabasePage.Name = "sourceLayoutControlBackupDatabasePage";
            this.sourceLayoutControlBackupDatabasePage.Size = new System.Drawing.Size( 812, 17 );
            this.sourceLayoutControlBackupDatabasePage.Text = "Source:";
            this.sourceLayoutControlBackupDatabasePage.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // emailBackupStatusToLayoutControl
            // 
            this.emailBackupStatusToLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emailBackupStatusToLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.emailBackupStatusToLayoutControl.Control = this.emailBackupStatusToLabel;
            this.emailBackupStatusToLayoutControl.CustomizationFormText = "Email Backup Status To:";
            this.emailBackupStatusToLayoutControl.Location = new System.Drawing.Point( 0, 218 );
            this.emailBackupStatusToLayoutControl.Name = "emailBackupStatusToLayoutControl";
            this.emailBackupStatusToLayoutControl.Size = new System.Drawing.Size( 812, 17 );
            this.emailBackupStatusToLayoutControl.Text = "Email Backup Status To:";
            this.emailBackupStatusToLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // overwriteExistingBackupLayoutControl
            // 
            this.overwriteExistingBackupLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.overwriteExistingBackupLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.overwriteExistingBackupLayoutControl.Control = this.overwriteExistingBackupCheckEdit;
            this.overwriteExistingBackupLayoutControl.CustomizationFormText = "Overwrite Existing Backup:";
            this.overwriteExistingBackupLayoutControl.Location = new System.Drawing.Point( 0, 172 );
            this.overwriteExistingBackupLayoutControl.Name = "overwriteExistingBackupLayoutControl";
            this.overwriteExistingBackupLayoutControl.Size = new System.Drawing.Size( 812, 23 );
            this.overwriteExistingBackupLayoutControl.Text = "Overwrite Existing:";
            this.overwriteExistingBackupLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // runEveryDayAtLayoutControl
            // 
            this.runEveryDayAtLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.runEveryDayAtLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.runEveryDayAtLayoutControl.Control = this.runEveryDayAtTimeEdit;
            this.runEveryDayAtLayoutControl.CustomizationFormText = "Run Backup Daily At:";
            this.runEveryDayAtLayoutControl.Location = new System.Drawing.Point( 0, 235 );
            this.runEveryDayAtLayoutControl.Name = "layoutControlItem6";
            this.runEveryDayAtLayoutControl.Size = new System.Drawing.Size( 812, 24 );
            this.runEveryDayAtLayoutControl.Text = "Run Backup Daily At:";
            this.runEveryDayAtLayoutControl.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // idLabelLayoutItem
            // 
            this.idLabelLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.idLabelLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.idLabelLayoutItem.Control = this.idLabel;
            this.idLabelLayoutItem.CustomizationFormText = "ID:";
            this.idLabelLayoutItem.Location = new System.Drawing.Point( 0, 0 );
            this.idLabelLayoutItem.Name = "layoutControlItem1";
            this.idLabelLayoutItem.Size = new System.Drawing.Size( 812, 17 );
            this.idLabelLayoutItem.Text = "ID:";
            this.idLabelLayoutItem.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // backupToDefaultLayoutItem
            // 
            this.backupToDefaultLayoutItem.Control = this.backupToDefaultCheckEdit;
            this.backupToDefaultLayoutItem.CustomizationFormText = "Backup To Default:";
            this.backupToDefaultLayoutItem.Location = new System.Drawing.Point( 0, 102 );
            this.backupToDefaultLayoutItem.Name = "backupToDefaultLayoutItem";
            this.backupToDefaultLayoutItem.Size = new System.Drawing.Size( 812, 23 );
            this.backupToDefaultLayoutItem.Text = "Backup To Default:";
            this.backupToDefaultLayoutItem.TextSize = new System.Drawing.Size( 132, 13 );
            // 
            // productLayoutControl
            // 
            this.productLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.productLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.productLayoutControl.CustomizationFormText = "Product Backup Page:";
            this.productLayoutControl.Location = new System.Drawing.Point( 150, 27 );
            this.productLayoutControl.Name = "productLayoutControlItem10";
            this.productLayoutControl.Size = new System.Drawing.Size( 545, 17 );
            this.productLayoutControl.Text = "Product Backup Page:";
            this.productLayoutControl.TextSize = new System.Drawing.Size( 107, 13 );
            this.productLayoutControl.TextToControlDistance = 5;
            // 
            // backupTypeLayoutControl
            // 
            this.backupTypeLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.backupTypeLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.backupTypeLayoutControl.CustomizationFormText = "Backup Type:";
            this.backupTypeLayoutControl.Location = new System.Drawing.Point( 150, 44 );
            this.backupTypeLayoutControl.Name = "layoutControlItem11";
            this.backupTypeLayoutControl.Size = new System.Drawing.Size( 545, 17 );
            this.backupTypeLayoutControl.Text = "Backup Type:";
            this.backupTypeLayoutControl.TextSize = new System.Drawing.Size( 107, 13 );
            this.backupTypeLayoutControl.TextToControlDistance = 5;
            // 
            // uniqueIdentifier
            // 
            this.uniqueIdentifier.AppearanceItemCaption.Options.UseTextOptions = true;
            this.uniqueIdentifier.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.uniqueIdentifier.CustomizationFormText = "Unique Identifier:";
            this.uniqueIdentifier.Location = new System.Drawing.Point( 150, 85 );
            this.uniqueIdentifier.Name = "uniqueIdentifier";
            this.uniqueIdentifier.Size = new System.Drawing.Size( 545, 17 );
            this.uniqueIdentifier.Text = "Unique Identifier:";
            this.uniqueIdentifier.TextSize = new System.Drawing.Size( 107, 13 );
            this.uniqueIdentifier.TextToControlDistance = 5;
            // 
            // sourceLayoutControl
            // 
            this.sourceLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sourceLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sourceLayoutControl.CustomizationFormText = "Source:";
            this.sourceLayoutControl.Location = new System.Drawing.Point( 150, 102 );
            this.sourceLayoutControl.Name = "source";
            this.sourceLayoutControl.Size = new System.Drawing.Size( 545, 17 );
            this.sourceLayoutControl.Text = "Source:";
            this.sourceLayoutControl.TextSize = new System.Drawing.Size( 107, 13 );
            this.sourceLayoutControl.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem7.CustomizationFormText = "Unique Identifier:";
            this.layoutControlItem7.Location = new System.Drawing.Point( 150, 85 );
            this.layoutControlItem7.Name = "uniqueIdentifier";
            this.layoutControlItem7.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem7.Text = "Unique Identifier:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem8.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem8.CustomizationFormText = "Source:";
            this.layoutControlItem8.Location = new System.Drawing.Point( 150, 102 );
            this.layoutControlItem8.Name = "source";
            this.layoutControlItem8.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem8.Text = "Source:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem9.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem9.CustomizationFormText = "Backup Type:";
            this.layoutControlItem9.Location = new System.Drawing.Point( 150, 44 );
            this.layoutControlItem9.Name = "layoutControlItem11";
            this.layoutControlItem9.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem9.Text = "Backup Type:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem10.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem10.CustomizationFormText = "Product Backup Page:";
            this.layoutControlItem10.Location = new System.Drawing.Point( 150, 27 );
            this.layoutControlItem10.Name = "productLayoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem10.Text = "Product Backup Page:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem11.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem11.CustomizationFormText = "Unique Identifier:";
            this.layoutControlItem11.Location = new System.Drawing.Point( 150, 85 );
            this.layoutControlItem11.Name = "uniqueIdentifier";
            this.layoutControlItem11.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem11.Text = "Unique Identifier:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem12.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem12.CustomizationFormText = "Source:";
            this.layoutControlItem12.Location = new System.Drawing.Point( 150, 102 );
            this.layoutControlItem12.Name = "source";
            this.layoutControlItem12.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem12.Text = "Source:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem13.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem13.CustomizationFormText = "Backup Type:";
            this.layoutControlItem13.Location = new System.Drawing.Point( 150, 44 );
            this.layoutControlItem13.Name = "layoutControlItem11";
            this.layoutControlItem13.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem13.Text = "Backup Type:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem14.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem14.CustomizationFormText = "Product Backup Page:";
            this.layoutControlItem14.Location = new System.Drawing.Point( 150, 27 );
            this.layoutControlItem14.Name = "productLayoutControlItem10";
            this.layoutControlItem14.Size = new System.Drawing.Size( 545, 17 );
            this.layoutControlItem14.Text = "Product Backup Page:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size( 107, 13 );
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // BackupDatabasesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.layoutControl1 );
            this.Name = "BackupDatabasesUserControl";
            this.Size = new System.Drawing.Size( 832, 641 );
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControl1 ) ).EndInit();
            this.layoutControl1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.backupToDefaultCheckEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.runEveryDayAtTimeEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.overwriteExistingBackupCheckEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.encryptBackupCheckEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.requiresNoUsersLoggedInCheckEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.destinationButtonEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroup1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.destinationLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.requiresNoUsersLoggedInLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.encryptBackupLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.productBackupPageLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupTypeBackupPageLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupNameLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.uniqueIdentifierLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sourceLayoutControlBackupDatabasePage ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.emailBackupStatusToLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.overwriteExistingBackupLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.runEveryDayAtLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.idLabelLayoutItem ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupToDefaultLayoutItem ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.productLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.backupTypeLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.uniqueIdentifier ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sourceLayoutControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem7 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem8 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem9 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem10 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem11 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem12 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem13 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlItem14 ) ).EndInit();
            this.ResumeLayout( false );

        }
    }
}
