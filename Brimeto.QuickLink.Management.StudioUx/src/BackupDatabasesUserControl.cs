/*
 * Shows one backup item's settings and hands them back to callers through the IBackupReadOnly
 * properties. InitializeBackupItem fills the labels and editors from a BackupItem. Most getters
 * then read those controls, so typed values such as ID, backup type and product are parsed back
 * from label text. Whether the current user is an administrator is read once in the constructor;
 * it decides whether the encrypt checkbox can be edited and whether the item's own encrypt flag is
 * shown.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Management;
using Brimeto.QuickLink.Core.Ux;
using System.Net;
using System.Security.Principal;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class BackupDatabasesUserControl: DevExpress.XtraEditors.XtraUserControl, IBackupReadOnly
    {
        /// <summary>
        /// Set once in the constructor and read by InitializeBackupItem, so a role change after the
        /// control is built is not picked up.
        /// </summary>
        private bool userIsAdmin;

        public BackupDatabasesUserControl()
        {
            // Must come first, because the next lines use encryptBackupCheckEdit, which exists
            // only after the designer code has run.
            InitializeComponent();

            // will need this for default checking later
            ICurrentUser user = CreationFactory.Factory.Get <ICurrentUser>( );
            userIsAdmin = user.IsInRole(BrimetoRoles.Administrator);
            // The designer leaves this checkbox disabled, so only administrators can ever change
            // it.
            encryptBackupCheckEdit.Enabled = userIsAdmin;
        }

        #region IBackup Implementation
        public bool AllUsersOutForBackup
        {
            get
            {
                return this.requiresNoUsersLoggedInCheckEdit.Checked;
            }
        }

        public string BackupName
        {
            get
            {
                return this.backupNameLabel.Text;
            }
        }
        public bool BackupToDefault
        {
            get
            {
                return this.backupToDefaultCheckEdit.Checked;
            }
        }

        public BackupTypes BackupType
        {
            get
            {
                // Reverses InitializeBackupItem, which writes BackupType.ToString() into this
                // label, so the text has to stay a parseable enum name.
                return this.backupTypeLabel.Text.ParseBackupType();
            }
        }

        public string ComputerName
        {
            get { return EnvironmentHelper.MachineName; }
        }

        /// <summary>
        /// Not tied to any control; nothing in this class assigns it.
        /// </summary>
        public string DestinationFileName { get; set; }
        /// <summary>
        /// Returns the editor text even while backupToDefaultCheckEdit has disabled the editor.
        /// </summary>
        public string DestinationPath
        {
            get
            {
                return this.destinationButtonEdit.Text;
            }
        }

        public string DomainName
        {
            get { return EnvironmentHelper.UserDomainName; }
        }

        public string EmailBackupInfo
        {
            get
            {
                return this.emailBackupStatusToLabel.Text;
            }
        }

        public bool Encrypt
        {
            get
            {
                return this.encryptBackupCheckEdit.Checked;
            }
        }

        public string ErrorMessage
        {
            get;
            private set;
        }

        public int ID
        {
            get {
                // Blank or whitespace text gives 0; otherwise the text must be numeric, for
                // example "42" gives 42. InitializeBackupItem always writes an integer here.
                if( !String.IsNullOrWhiteSpace( this.idLabel.Text ) )
                {
                    return Convert.ToInt32( this.idLabel.Text );
                }
                return 0;
            }
        }

        public IPAddress IPAddress
        {
            get { return null; }
        }
        public bool Overwrite
        {
            get
            {
                return this.overwriteExistingBackupCheckEdit.Checked;
            }
        }

        public Product Product
        {
            get
            {
                // Parsed back from the Product.ToString() text written by InitializeBackupItem.
                return this.productLabel.Text.GetProductFromString( );
            }
        }

        public string GetBackupFileName()
        {
            // Passes a null time, which the helper receives in place of a specific DateTime.
            return BackupInformationHelper.GetBackupFileName( this, null );
        }

        public string GetBackupFileName( DateTime time )
        {
            return BackupInformationHelper.GetBackupFileName( this, time );
        }

        public string Source
        {
            get
            {
                return this.sourceLabel.Text;
            }
        }

        public DateTime Time
        {
            get
            {
                return this.runEveryDayAtTimeEdit.Time;
            }
        }

        public string UniqueBackupId
        {
            get;
            private set;
        }
        #endregion

        #region Helper Functions and Events
        /// <summary>
        /// The item being passed in can be null. If the item is null, the backup isn't scheduled.
        /// </summary>
        /// <param name="backupItem">Which can be null, in which case the backup item isn't viewable and the idLabel is "0"</param>
        internal void InitializeBackupItem( BackupItem backupItem )
        {
            // A null item disables the whole control, and BackupItem.Empty still fills every field
            // so stale values from an earlier item are cleared.
            if( backupItem == null )
            {
                // if the backupItem is null, the this control is disabled.
                this.Enabled = false;
                backupItem = BackupItem.Empty;
            }
            else
            {
                this.Enabled = true;
            }
            // This shouldn't happen if the form is isued correctly and the BackupItem is null. The user should create a new Backup Database.
            this.idLabel.Text = backupItem.ID.ToString( );

            this.productLabel.Text = backupItem.Product.ToString( );
            this.backupTypeLabel.Text = backupItem.BackupType.ToString( );
            this.backupNameLabel.Text = backupItem.BackupName;

            this.sourceLabel.Text = backupItem.Source;
            this.backupToDefaultCheckEdit.Checked = backupItem.BackupToDefault;
            this.destinationButtonEdit.Text = backupItem.DestinationPath;
            this.requiresNoUsersLoggedInCheckEdit.Checked = backupItem.AllUsersOutForBackup;
            this.overwriteExistingBackupCheckEdit.Checked = backupItem.Overwrite;

            // Non-administrators always see encryption checked, whatever the item says, so the
            // Encrypt getter returns true for them.
            if( userIsAdmin )
            {
                this.encryptBackupCheckEdit.Checked = backupItem.Encrypt;
            }
            else
            {
                // If they are not an administrator, set the encryptbackup to true.
                this.encryptBackupCheckEdit.Checked = true;
            }

            this.emailBackupStatusToLabel.Text = backupItem.EmailBackupInfo;
            this.runEveryDayAtTimeEdit.Time = backupItem.Time;
        }

        private void backupToDefaultCheckEdit_CheckedChanged( object sender, EventArgs e )
        {
            // Runs when the checkbox value changes, including when InitializeBackupItem sets it,
            // so the destination can only be edited when the default location is off.
            this.destinationButtonEdit.Enabled = !this.backupToDefaultCheckEdit.Checked;
        }

        private void sourceLabel_DoubleClick( object sender, EventArgs e )
        {
            // Wired to the source label's double-click in the designer, so sender is that label.
            XtraEditorsHelper.CopyTextToClipboard( sender );
        }
        #endregion
    }
}
