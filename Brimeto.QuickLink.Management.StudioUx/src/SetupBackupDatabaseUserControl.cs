/*
 * Shows one backup definition in a DevExpress layout and returns its values through the
 * IBackupReadOnly members. InitializeBackupItem copies an IBackup into labels, check boxes, text
 * editors and a time editor. The read-only properties then read those controls back, parsing ID,
 * product and backup type from label text and converting the scheduled time with DateTimeHelper.
 * Edits to the name, destination, email, time and the overwrite and default-location boxes call
 * SetModifiedFlag, which forwards to the ModifiedChanged callback. Loading an item ends by
 * resetting that flag to false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;

using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public class SetupBackupDatabaseUserControl : XtraUserControl, IBackupReadOnly
    {
        /// <summary>
        /// Built in the constructor after InitializeComponent, so it always exists by the time
        /// Initialize pushes and pops the wait cursor.
        /// </summary>
        private readonly CursorStack cursorStack;

        #region Constructors

        public SetupBackupDatabaseUserControl()
        {
            InitializeComponent();

            cursorStack = new CursorStack(this);
        }

        #endregion

        #region Implementation of IBackupReadOnly

        public bool AllUsersOutForBackup
        {
            get { return requiresNoUsersLoggedInCheckEdit.Checked; }
        }

        public string BackupName
        {
            get { return backupNameTextEdit.Text; }
        }

        public bool BackupToDefault
        {
            get { return backupToDefaultCheckEdit.Checked; }
        }

        public BackupTypes BackupType
        {
            // Round-trips through label text: InitializeBackupItem writes BackupType.ToString()
            // and this parses it back; before any load the label holds the designer text "None".
            get { return BackupTypesHelper.ParseBackupType(backupTypeLabelControl.Text); }
        }

        public string ComputerName
        {
            get { return EnvironmentHelper.MachineName; }
        }

        /// <summary>
        /// Not backed by any control; it keeps only what callers assign.
        /// </summary>
        public string DestinationFileName { get; set; }

        public string DestinationPath
        {
            get { return destinationtextEdit.Text; }
        }

        public string DomainName
        {
            get { return EnvironmentHelper.UserDomainName; }
        }

        public string EmailBackupInfo
        {
            get { return emailBackupStatusTextEdit.Text; }
        }

        public bool Encrypt
        {
            get { return encryptBackupCheckEdit.Checked; }
        }

        public string ErrorMessage { get; private set; }

        public IStudioUxFeature Feature { get; set; }

        public int ID
        {
            // Reads the label that InitializeBackupItem fills with ID.ToString(); Convert.ToInt32
            // throws FormatException if the label ever holds non-numeric text.
            get { return Convert.ToInt32(idLabel.Text); }
        }

        public IPAddress IPAddress
        {
            get { return null; }
        }
        public bool Overwrite
        {
            get { return overwriteExistingBackupCheckEdit.Checked; }
        }

        public Product Product
        {
            get
            {
                // Like BackupType, this depends on productLabel holding the text written from
                // Product.ToString().
                return DorsaVoProductHelper.GetProductFromString(productLabel.Text);
            }
        }

        public string Source
        {
            get { return sourceLabel.Text; }
        }

        public DateTime Time
        {
            // The editor shows the time converted by GetLocalTimeNowFromUtcTime at load; this
            // getter passes it through the UTC counterpart before returning it.
            get { return DateTimeHelper.GetUtcTimeNowFromLocalTime(runEveryDayAtTextEdit.Time); }
        }

        public string UniqueBackupId
        {
            get { return uniqueIdentifierLabel.Text; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// May stay null; SetModifiedFlag checks for that before invoking.
        /// </summary>
        internal BackupItemModifiedChange ModifiedChanged { get; set; }

        #endregion

        #region Implementation of IStudioUxFeature

        public virtual bool CanClose()
        {
            return true;
        }

        public virtual void Finalization()
        {
        }

        public string GetBackupFileName()
        {
            // Passes this control as the backup description with no time; the overload below
            // supplies a time instead.
            return BackupInformationHelper.GetBackupFileName(this, null);
        }

        public string GetBackupFileName(DateTime time)
        {
            return BackupInformationHelper.GetBackupFileName(this, time);
        }

        /// <summary>
        /// Returns default(T) when Feature or its Data is null. The type match is exact, so Data
        /// whose type derives from T still throws InvalidOperationException even though the cast
        /// would work.
        /// </summary>
        public T GetData<T>()
        {
            if (Feature == null || Feature.Data == null)
            {
                return default(T);
            }

            if (Feature.Data.GetType() != typeof (T))
            {
                throw new InvalidOperationException(string.Format("Data type expected {0} is not the type received {1}",
                                                                  typeof (T),
                                                                  Feature.Data.GetType()));
            }

            return (T)Feature.Data;
        }

        public Image GetImage(ButtonImageSize size)
        {
            // Calls Feature directly, so Feature must be assigned before this is used.
            return Feature.GetImage(size);
        }

        public virtual void Initialize()
        {
            // The finally block pops the wait cursor even if ForceSkinReset throws, keeping pushes
            // and pops paired.
            cursorStack.PushWait();

            try
            {
                Dock = DockStyle.Fill;

                FormSkinningTools.ForceSkinReset();
            }
            finally
            {
                cursorStack.Pop();
            }
        }

        #endregion
        
        #region Methods

        internal void InitializeBackupItem(IBackup backupItem)
        {
            // With no item the control is disabled and shows BackupItem.Empty's values, so the
            // assignments below never dereference null.
            if (backupItem == null)
            {
                Enabled = false;

                backupItem = BackupItem.Empty;
            }
            else
            {
                Enabled = true;
            }

            // Each assignment can fire the TextChanged or CheckedChanged handlers, which report
            // the item as modified. Setting backupToDefaultCheckEdit also enables or disables the
            // destination editor.
            uniqueIdentifierLabel.Text = backupItem.UniqueBackupId;
            idLabel.Text = backupItem.ID.ToString();
            productLabel.Text = backupItem.Product.ToString();
            backupToDefaultCheckEdit.Checked = backupItem.BackupToDefault;
            backupTypeLabelControl.Text = backupItem.BackupType.ToString();
            backupNameTextEdit.Text = backupItem.BackupName;
            sourceLabel.Text = backupItem.Source;
            destinationtextEdit.Text = backupItem.DestinationPath;
            requiresNoUsersLoggedInCheckEdit.Checked = backupItem.AllUsersOutForBackup;
            overwriteExistingBackupCheckEdit.Checked = backupItem.Overwrite;
            encryptBackupCheckEdit.Checked = backupItem.Encrypt;
            emailBackupStatusTextEdit.Text = backupItem.EmailBackupInfo;
            runEveryDayAtTextEdit.Time = DateTimeHelper.GetLocalTimeNowFromUtcTime(backupItem.Time);

            // Must come after every assignment: the handlers fired during loading reported true,
            // and this final call marks the freshly loaded item as unmodified.
            SetModifiedFlag(false);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Choosing the default location only disables the destination editor. Its text is kept and
        /// still returned by DestinationPath.
        /// </summary>
        private void backupToDefaultCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            SetModifiedFlag(true);

            destinationtextEdit.Enabled = !backupToDefaultCheckEdit.Checked;
        }


        /// <summary>
        /// Shared by the name, destination, email and time editors and by the overwrite check box.
        /// </summary>
        private void editControl_HasBeenModified(object sender, System.EventArgs e)
        {
            SetModifiedFlag(true);
        }

        private void SetModifiedFlag(bool isModified)
        {
            // Does nothing when no callback is attached.
            if (ModifiedChanged != null)
            {
                ModifiedChanged(isModified);
            }
        }

        private void sourceLabel_DoubleClick(object sender, EventArgs e)
        {
            // Hands the clicked label to XtraEditorsHelper.CopyTextToClipboard.
            XtraEditorsHelper.CopyTextToClipboard(sender);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Receives true after a user edit and false after InitializeBackupItem finishes loading.
        /// </summary>
        public delegate void BackupItemModifiedChange(bool isModified);

        #endregion

        #region Dispose Handling

        /// <summary>
        /// Disposes the designer container, then lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the layout and wires the change handlers. The encrypt and no-users-logged-in
        /// check boxes start disabled and have no handler, so they only display loaded values.
        /// </summary>
        private void InitializeComponent()
        {
            this.backupDatabaseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.backupToDefaultCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.idLabel = new DevExpress.XtraEditors.LabelControl();
            this.sourceLabel = new DevExpress.XtraEditors.LabelControl();
            this.uniqueIdentifierLabel = new DevExpress.XtraEditors.LabelControl();
            this.productLabel = new DevExpress.XtraEditors.LabelControl();
            this.encryptBackupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.overwriteExistingBackupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.requiresNoUsersLoggedInCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.emailBackupStatusTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.backupTypeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.backupNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.destinationtextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.runEveryDayAtTextEdit = new DevExpress.XtraEditors.TimeEdit();
            this.rootLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.backupNameLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.backupTypeLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.destinationLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.runEveryDayAtLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailBackupStatusLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.requiresNoUsersLoggedInLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.overwriteExistingBackupLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.encryptBackupLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.productLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.uniqueIdentifierLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.sourceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.idLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.backupToDefaultLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.backupDatabaseLayoutControl)).BeginInit();
            this.backupDatabaseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backupToDefaultCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationtextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupTypeLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uniqueIdentifierLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupToDefaultLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // backupDatabaseLayoutControl
            // 
            this.backupDatabaseLayoutControl.AllowCustomizationMenu = false;
            this.backupDatabaseLayoutControl.Controls.Add(this.backupToDefaultCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.idLabel);
            this.backupDatabaseLayoutControl.Controls.Add(this.sourceLabel);
            this.backupDatabaseLayoutControl.Controls.Add(this.uniqueIdentifierLabel);
            this.backupDatabaseLayoutControl.Controls.Add(this.productLabel);
            this.backupDatabaseLayoutControl.Controls.Add(this.encryptBackupCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.overwriteExistingBackupCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.requiresNoUsersLoggedInCheckEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.emailBackupStatusTextEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.backupTypeLabelControl);
            this.backupDatabaseLayoutControl.Controls.Add(this.backupNameTextEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.destinationtextEdit);
            this.backupDatabaseLayoutControl.Controls.Add(this.runEveryDayAtTextEdit);
            this.backupDatabaseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backupDatabaseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.backupDatabaseLayoutControl.Name = "backupDatabaseLayoutControl";
            this.backupDatabaseLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(725, 221, 367, 551);
            this.backupDatabaseLayoutControl.Root = this.rootLayoutControlGroup;
            this.backupDatabaseLayoutControl.Size = new System.Drawing.Size(715, 489);
            this.backupDatabaseLayoutControl.TabIndex = 0;
            this.backupDatabaseLayoutControl.Text = "layoutControl1";
            // 
            // backupToDefaultCheckEdit
            // 
            this.backupToDefaultCheckEdit.Location = new System.Drawing.Point(122, 121);
            this.backupToDefaultCheckEdit.Name = "backupToDefaultCheckEdit";
            this.backupToDefaultCheckEdit.Properties.Caption = "Backup to the configured default location";
            this.backupToDefaultCheckEdit.Size = new System.Drawing.Size(581, 19);
            this.backupToDefaultCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.backupToDefaultCheckEdit.TabIndex = 21;
            this.backupToDefaultCheckEdit.CheckedChanged += new System.EventHandler(this.backupToDefaultCheckEdit_CheckedChanged);
            // 
            // idLabel
            // 
            this.idLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.idLabel.Location = new System.Drawing.Point(122, 12);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(581, 13);
            this.idLabel.StyleController = this.backupDatabaseLayoutControl;
            this.idLabel.TabIndex = 20;
            this.idLabel.Text = "1";
            // 
            // sourceLabel
            // 
            this.sourceLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.sourceLabel.Location = new System.Drawing.Point(122, 104);
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.Size = new System.Drawing.Size(581, 13);
            this.sourceLabel.StyleController = this.backupDatabaseLayoutControl;
            this.sourceLabel.TabIndex = 19;
            this.sourceLabel.Text = "source";
            this.sourceLabel.DoubleClick += new System.EventHandler(this.sourceLabel_DoubleClick);
            // 
            // uniqueIdentifierLabel
            // 
            this.uniqueIdentifierLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.uniqueIdentifierLabel.Location = new System.Drawing.Point(122, 87);
            this.uniqueIdentifierLabel.Name = "uniqueIdentifierLabel";
            this.uniqueIdentifierLabel.Size = new System.Drawing.Size(581, 13);
            this.uniqueIdentifierLabel.StyleController = this.backupDatabaseLayoutControl;
            this.uniqueIdentifierLabel.TabIndex = 18;
            this.uniqueIdentifierLabel.Text = "uniqueIdentifierLabel";
            // 
            // productLabel
            // 
            this.productLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.productLabel.Location = new System.Drawing.Point(122, 29);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(581, 13);
            this.productLabel.StyleController = this.backupDatabaseLayoutControl;
            this.productLabel.TabIndex = 17;
            this.productLabel.Text = "ePlan Professional";
            // 
            // encryptBackupCheckEdit
            // 
            this.encryptBackupCheckEdit.Enabled = false;
            this.encryptBackupCheckEdit.Location = new System.Drawing.Point(122, 214);
            this.encryptBackupCheckEdit.Name = "encryptBackupCheckEdit";
            this.encryptBackupCheckEdit.Properties.Caption = "Encrypt backup using Certificate Encryption";
            this.encryptBackupCheckEdit.Size = new System.Drawing.Size(581, 19);
            this.encryptBackupCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.encryptBackupCheckEdit.TabIndex = 13;
            // 
            // overwriteExistingBackupCheckEdit
            // 
            this.overwriteExistingBackupCheckEdit.Location = new System.Drawing.Point(122, 191);
            this.overwriteExistingBackupCheckEdit.Name = "overwriteExistingBackupCheckEdit";
            this.overwriteExistingBackupCheckEdit.Properties.Caption = "Overwrite existing backup";
            this.overwriteExistingBackupCheckEdit.Properties.CheckedChanged += new System.EventHandler(this.editControl_HasBeenModified);
            this.overwriteExistingBackupCheckEdit.Size = new System.Drawing.Size(581, 19);
            this.overwriteExistingBackupCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.overwriteExistingBackupCheckEdit.TabIndex = 12;
            // 
            // requiresNoUsersLoggedInCheckEdit
            // 
            this.requiresNoUsersLoggedInCheckEdit.Enabled = false;
            this.requiresNoUsersLoggedInCheckEdit.Location = new System.Drawing.Point(122, 168);
            this.requiresNoUsersLoggedInCheckEdit.Name = "requiresNoUsersLoggedInCheckEdit";
            this.requiresNoUsersLoggedInCheckEdit.Properties.Caption = "Requires No Users Logged In";
            this.requiresNoUsersLoggedInCheckEdit.Size = new System.Drawing.Size(581, 19);
            this.requiresNoUsersLoggedInCheckEdit.StyleController = this.backupDatabaseLayoutControl;
            this.requiresNoUsersLoggedInCheckEdit.TabIndex = 11;
            // 
            // emailBackupStatusTextEdit
            // 
            this.emailBackupStatusTextEdit.Location = new System.Drawing.Point(122, 237);
            this.emailBackupStatusTextEdit.Name = "emailBackupStatusTextEdit";
            this.emailBackupStatusTextEdit.Size = new System.Drawing.Size(581, 20);
            this.emailBackupStatusTextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.emailBackupStatusTextEdit.TabIndex = 10;
            this.emailBackupStatusTextEdit.TextChanged += new System.EventHandler(this.editControl_HasBeenModified);
            // 
            // backupTypeLabelControl
            // 
            this.backupTypeLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.backupTypeLabelControl.Location = new System.Drawing.Point(122, 46);
            this.backupTypeLabelControl.Name = "backupTypeLabelControl";
            this.backupTypeLabelControl.Size = new System.Drawing.Size(581, 13);
            this.backupTypeLabelControl.StyleController = this.backupDatabaseLayoutControl;
            this.backupTypeLabelControl.TabIndex = 7;
            this.backupTypeLabelControl.Text = "None";
            // 
            // backupNameTextEdit
            // 
            this.backupNameTextEdit.Location = new System.Drawing.Point(122, 63);
            this.backupNameTextEdit.Name = "backupNameTextEdit";
            this.backupNameTextEdit.Size = new System.Drawing.Size(581, 20);
            this.backupNameTextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.backupNameTextEdit.TabIndex = 5;
            this.backupNameTextEdit.TextChanged += new System.EventHandler(this.editControl_HasBeenModified);
            // 
            // destinationtextEdit
            // 
            this.destinationtextEdit.Location = new System.Drawing.Point(122, 144);
            this.destinationtextEdit.Name = "destinationtextEdit";
            this.destinationtextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.destinationtextEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.destinationtextEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.destinationtextEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.destinationtextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.destinationtextEdit.Size = new System.Drawing.Size(581, 20);
            this.destinationtextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.destinationtextEdit.TabIndex = 8;
            this.destinationtextEdit.TextChanged += new System.EventHandler(this.editControl_HasBeenModified);
            // 
            // runEveryDayAtTextEdit
            // 
            this.runEveryDayAtTextEdit.EditValue = new System.DateTime(2013, 7, 18, 1, 0, 0, 0);
            this.runEveryDayAtTextEdit.Location = new System.Drawing.Point(122, 261);
            this.runEveryDayAtTextEdit.Name = "runEveryDayAtTextEdit";
            this.runEveryDayAtTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.runEveryDayAtTextEdit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.runEveryDayAtTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.runEveryDayAtTextEdit.Properties.Mask.EditMask = "t";
            this.runEveryDayAtTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.runEveryDayAtTextEdit.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            this.runEveryDayAtTextEdit.Size = new System.Drawing.Size(581, 20);
            this.runEveryDayAtTextEdit.StyleController = this.backupDatabaseLayoutControl;
            this.runEveryDayAtTextEdit.TabIndex = 9;
            this.runEveryDayAtTextEdit.TextChanged += new System.EventHandler(this.editControl_HasBeenModified);
            // 
            // rootLayoutControlGroup
            // 
            this.rootLayoutControlGroup.CustomizationFormText = "backupDatabaseItem";
            this.rootLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutControlGroup.GroupBordersVisible = false;
            this.rootLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.backupNameLayoutControl,
            this.backupTypeLayoutControl,
            this.destinationLayoutControl,
            this.runEveryDayAtLayoutControl,
            this.emailBackupStatusLayoutControl,
            this.requiresNoUsersLoggedInLayoutControl,
            this.overwriteExistingBackupLayoutControl,
            this.encryptBackupLayoutControl,
            this.productLayoutControl,
            this.uniqueIdentifierLayoutItem,
            this.sourceLayoutControl,
            this.idLayoutItem,
            this.backupToDefaultLayoutItem});
            this.rootLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutControlGroup.Name = "backupDatabaseItem";
            this.rootLayoutControlGroup.Size = new System.Drawing.Size(715, 489);
            this.rootLayoutControlGroup.Text = "backupDatabaseItem";
            this.rootLayoutControlGroup.TextVisible = false;
            // 
            // backupNameLayoutControl
            // 
            this.backupNameLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.backupNameLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.backupNameLayoutControl.Control = this.backupNameTextEdit;
            this.backupNameLayoutControl.CustomizationFormText = "Backup Name:";
            this.backupNameLayoutControl.Location = new System.Drawing.Point(0, 51);
            this.backupNameLayoutControl.Name = "backupNameLayoutControl";
            this.backupNameLayoutControl.Size = new System.Drawing.Size(695, 24);
            this.backupNameLayoutControl.Text = "Backup Name:";
            this.backupNameLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // backupTypeLayoutControl
            // 
            this.backupTypeLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.backupTypeLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.backupTypeLayoutControl.Control = this.backupTypeLabelControl;
            this.backupTypeLayoutControl.CustomizationFormText = "Backup Type:";
            this.backupTypeLayoutControl.Location = new System.Drawing.Point(0, 34);
            this.backupTypeLayoutControl.Name = "backupTypeLayoutControl";
            this.backupTypeLayoutControl.Size = new System.Drawing.Size(695, 17);
            this.backupTypeLayoutControl.Text = "Backup Type:";
            this.backupTypeLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // destinationLayoutControl
            // 
            this.destinationLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.destinationLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.destinationLayoutControl.Control = this.destinationtextEdit;
            this.destinationLayoutControl.CustomizationFormText = "Destination:";
            this.destinationLayoutControl.Location = new System.Drawing.Point(0, 132);
            this.destinationLayoutControl.Name = "destinationLayoutControl";
            this.destinationLayoutControl.Size = new System.Drawing.Size(695, 24);
            this.destinationLayoutControl.Text = "Destination:";
            this.destinationLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // runEveryDayAtLayoutControl
            // 
            this.runEveryDayAtLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.runEveryDayAtLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.runEveryDayAtLayoutControl.Control = this.runEveryDayAtTextEdit;
            this.runEveryDayAtLayoutControl.CustomizationFormText = "Run Every Day At:";
            this.runEveryDayAtLayoutControl.Location = new System.Drawing.Point(0, 249);
            this.runEveryDayAtLayoutControl.Name = "runEveryDayAtLayoutControl";
            this.runEveryDayAtLayoutControl.Size = new System.Drawing.Size(695, 220);
            this.runEveryDayAtLayoutControl.Text = "Run Every Day At:";
            this.runEveryDayAtLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // emailBackupStatusLayoutControl
            // 
            this.emailBackupStatusLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emailBackupStatusLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.emailBackupStatusLayoutControl.Control = this.emailBackupStatusTextEdit;
            this.emailBackupStatusLayoutControl.CustomizationFormText = "Email Backup Status:";
            this.emailBackupStatusLayoutControl.Location = new System.Drawing.Point(0, 225);
            this.emailBackupStatusLayoutControl.Name = "emailBackupStatusLayoutControl";
            this.emailBackupStatusLayoutControl.Size = new System.Drawing.Size(695, 24);
            this.emailBackupStatusLayoutControl.Text = "Email Backup Status:";
            this.emailBackupStatusLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // requiresNoUsersLoggedInLayoutControl
            // 
            this.requiresNoUsersLoggedInLayoutControl.Control = this.requiresNoUsersLoggedInCheckEdit;
            this.requiresNoUsersLoggedInLayoutControl.CustomizationFormText = "Requires No Users Logged In:";
            this.requiresNoUsersLoggedInLayoutControl.Location = new System.Drawing.Point(0, 156);
            this.requiresNoUsersLoggedInLayoutControl.Name = "requiresNoUsersLoggedInLayoutControl";
            this.requiresNoUsersLoggedInLayoutControl.Size = new System.Drawing.Size(695, 23);
            this.requiresNoUsersLoggedInLayoutControl.Text = "Overwrite Existing Backup:";
            this.requiresNoUsersLoggedInLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // overwriteExistingBackupLayoutControl
            // 
            this.overwriteExistingBackupLayoutControl.Control = this.overwriteExistingBackupCheckEdit;
            this.overwriteExistingBackupLayoutControl.CustomizationFormText = "Overwrite Existing Backup:";
            this.overwriteExistingBackupLayoutControl.Location = new System.Drawing.Point(0, 179);
            this.overwriteExistingBackupLayoutControl.Name = "overwriteExistingBackupLayoutControl";
            this.overwriteExistingBackupLayoutControl.Size = new System.Drawing.Size(695, 23);
            this.overwriteExistingBackupLayoutControl.Text = "Overwrite Existing Backup:";
            this.overwriteExistingBackupLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // encryptBackupLayoutControl
            // 
            this.encryptBackupLayoutControl.Control = this.encryptBackupCheckEdit;
            this.encryptBackupLayoutControl.CustomizationFormText = "encryptBackupLayoutControlItem";
            this.encryptBackupLayoutControl.Location = new System.Drawing.Point(0, 202);
            this.encryptBackupLayoutControl.Name = "encryptBackupLayoutControl";
            this.encryptBackupLayoutControl.Size = new System.Drawing.Size(695, 23);
            this.encryptBackupLayoutControl.Text = "Overwrite Existing Backup:";
            this.encryptBackupLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // productLayoutControl
            // 
            this.productLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.productLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.productLayoutControl.Control = this.productLabel;
            this.productLayoutControl.CustomizationFormText = "Product:";
            this.productLayoutControl.Location = new System.Drawing.Point(0, 17);
            this.productLayoutControl.Name = "productLayoutControl";
            this.productLayoutControl.Size = new System.Drawing.Size(695, 17);
            this.productLayoutControl.Text = "Product:";
            this.productLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // uniqueIdentifierLayoutItem
            // 
            this.uniqueIdentifierLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.uniqueIdentifierLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.uniqueIdentifierLayoutItem.Control = this.uniqueIdentifierLabel;
            this.uniqueIdentifierLayoutItem.CustomizationFormText = "uniqueIdentifierLayoutItem";
            this.uniqueIdentifierLayoutItem.Location = new System.Drawing.Point(0, 75);
            this.uniqueIdentifierLayoutItem.Name = "uniqueIdentifierLayoutItem";
            this.uniqueIdentifierLayoutItem.Size = new System.Drawing.Size(695, 17);
            this.uniqueIdentifierLayoutItem.Text = "uniqueIdentifierLayoutItem";
            this.uniqueIdentifierLayoutItem.TextSize = new System.Drawing.Size(107, 13);
            // 
            // sourceLayoutControl
            // 
            this.sourceLayoutControl.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sourceLayoutControl.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sourceLayoutControl.Control = this.sourceLabel;
            this.sourceLayoutControl.CustomizationFormText = "sourceLayoutControl";
            this.sourceLayoutControl.Location = new System.Drawing.Point(0, 92);
            this.sourceLayoutControl.Name = "sourceLayoutControl";
            this.sourceLayoutControl.Size = new System.Drawing.Size(695, 17);
            this.sourceLayoutControl.Text = "sourceLayoutControl";
            this.sourceLayoutControl.TextSize = new System.Drawing.Size(107, 13);
            // 
            // idLayoutItem
            // 
            this.idLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.idLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.idLayoutItem.Control = this.idLabel;
            this.idLayoutItem.CustomizationFormText = "idLayoutItem";
            this.idLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.idLayoutItem.Name = "idLayoutItem";
            this.idLayoutItem.Size = new System.Drawing.Size(695, 17);
            this.idLayoutItem.Text = "idLayoutItem";
            this.idLayoutItem.TextSize = new System.Drawing.Size(107, 13);
            // 
            // backupToDefaultLayoutItem
            // 
            this.backupToDefaultLayoutItem.Control = this.backupToDefaultCheckEdit;
            this.backupToDefaultLayoutItem.CustomizationFormText = "Overwrite Existing Backup:";
            this.backupToDefaultLayoutItem.Location = new System.Drawing.Point(0, 109);
            this.backupToDefaultLayoutItem.Name = "backupToDefaultLayoutItem";
            this.backupToDefaultLayoutItem.Size = new System.Drawing.Size(695, 23);
            this.backupToDefaultLayoutItem.Text = "Overwrite Existing Backup:";
            this.backupToDefaultLayoutItem.TextSize = new System.Drawing.Size(107, 13);
            // 
            // SetupBackupDatabaseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backupDatabaseLayoutControl);
            this.Name = "SetupBackupDatabaseUserControl";
            this.Size = new System.Drawing.Size(715, 489);
            ((System.ComponentModel.ISupportInitialize)(this.backupDatabaseLayoutControl)).EndInit();
            this.backupDatabaseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.backupToDefaultCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationtextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupNameLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupTypeLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runEveryDayAtLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailBackupStatusLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiresNoUsersLoggedInLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteExistingBackupLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptBackupLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uniqueIdentifierLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backupToDefaultLayoutItem)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls. The labels carry ID, product, type, unique id and source as
        /// text that the properties above parse or return unchanged.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControl backupDatabaseLayoutControl;
        private DevExpress.XtraEditors.LabelControl backupTypeLabelControl;
        private DevExpress.XtraEditors.TextEdit backupNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem backupNameLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem backupTypeLayoutControl;
        private DevExpress.XtraEditors.TextEdit emailBackupStatusTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem destinationLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem runEveryDayAtLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem emailBackupStatusLayoutControl;
        private DevExpress.XtraEditors.CheckEdit encryptBackupCheckEdit;
        private DevExpress.XtraEditors.CheckEdit overwriteExistingBackupCheckEdit;
        private DevExpress.XtraEditors.CheckEdit requiresNoUsersLoggedInCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem requiresNoUsersLoggedInLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem overwriteExistingBackupLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem encryptBackupLayoutControl;
        private DevExpress.XtraEditors.ButtonEdit destinationtextEdit;
        private DevExpress.XtraEditors.TimeEdit runEveryDayAtTextEdit;
        private LabelControl sourceLabel;
        private LabelControl uniqueIdentifierLabel;
        private LabelControl productLabel;
        private LayoutControlItem productLayoutControl;
        private LayoutControlItem uniqueIdentifierLayoutItem;
        private LayoutControlItem sourceLayoutControl;
        private LabelControl idLabel;
        private LayoutControlItem idLayoutItem;
        private CheckEdit backupToDefaultCheckEdit;
        private LayoutControlItem backupToDefaultLayoutItem;
        #endregion

    }
}
