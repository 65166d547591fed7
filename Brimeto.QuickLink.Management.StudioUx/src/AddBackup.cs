/*
 * Collects the settings for a new backup job and exposes them through the read-only backup
 * interface. Most properties read their editor at the moment they are accessed, so a caller sees
 * whatever the dialog shows when it reads them. The constructor fills the product and backup-type
 * combos and limits the name length. The browse buttons fill the source and destination boxes, and
 * the default-location checkbox enables or disables the destination editor. The file name is built
 * by BackupInformationHelper, which is handed this form itself.
 */
#region

using System;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

#endregion

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class AddBackup : QpXtraForm, IBackupReadOnly
    {
        public AddBackup()
        {
            InitializeComponent();

            // DataLink is passed both as the only offered product and as the default.
            XtraEditorsHelper.FillProductComboBox(selectProductComboBox,
                new[] { Product.DataLink }, Product.DataLink);

            XtraEditorsHelper.FillEnumComboBox(backupTypeComboBox, typeof (BackupTypes), new[] {BackupTypes.FullBackup}, true);
            // Limits typed backup names to 20 characters.
            backupNameTextEdit.Properties.MaxLength = 20;
        }

        #region IBackupReadOnly Members

        public bool AllUsersOutForBackup
        {
            get { return requiresNoUsersLoggedInCheckEdit.Checked; }
        }

        public string BackupName { get { return backupNameTextEdit.Text; } }

        public bool BackupToDefault { get { return useDefaultBackupLocationCheckEdit.Checked; } }

        /// <summary>
        /// Parses the combo's display text, so every item text the fill produces must be accepted
        /// by ParseBackupType.
        /// </summary>
        public BackupTypes BackupType { get { return backupTypeComboBox.Text.ParseBackupType(); } }
        public string ComputerName { get { return EnvironmentHelper.MachineName; } }

        /// <summary>
        ///     Gets the destination file name
        /// </summary>
        /// <value>
        ///     The destination file name.
        /// </value>
        public string DestinationFileName
        {
            get
            {
                // When the default location is checked, DestinationPath is empty, so the result is
                // whatever CombinePaths makes of an empty first part joined with the file name.
                string name = PathHelper.CombinePaths(DestinationPath, GetBackupFileName());
                return name;
            }
        }

        public string DestinationPath
        {
            get
            {
                // A checked default location returns an empty string even if the destination box
                // still holds text, because UpdateControls only disables that box and does not
                // clear it.
                if (useDefaultBackupLocationCheckEdit.Checked)
                {
                    return string.Empty;
                }

                return destinationtextEdit.Text;
            }
        }

        public string DomainName { get { return EnvironmentHelper.UserDomainName; } }

        public string EmailBackupInfo { get { return emailBackupStatusTextEdit.Text; } }

        public bool Encrypt { get { return encryptBackupCheckEdit.Checked; } }

        public string ErrorMessage { get; private set; }

        public int ID { get { return 0; } }

        public IPAddress IPAddress { get { return null; } }

        public bool Overwrite { get { return overwriteExistingBackupCheckEdit.Checked; } }

        public Product Product
        {
            get
            {
                // Needs a selected item, since SelectedItem is dereferenced directly before the
                // string is mapped back to a Product.
                return
                 selectProductComboBox.SelectedItem.ToString().GetProductFromString();
            }
        }

        public string Source { get { return sourceButtonEdit.Text; } }

        /// <summary>
        /// The designer seeds this editor at 01:00.
        /// </summary>
        public DateTime Time { get { return runEveryDayAtTextEdit.Time; } }

        /// <summary>
        ///     Gets the unique backup identifier.
        /// </summary>
        /// <value>
        ///     The unique backup identifier.
        /// </value>
        public string UniqueBackupId { get; private set; }
        #endregion

        /// <summary>
        ///     Gets the name of the backup file based on this.
        /// </summary>
        /// <returns>
        ///     The name of the backup file
        /// </returns>
        public string GetBackupFileName()
        {
            // Passes null for the time, while the overload below passes an explicit one.
            return BackupInformationHelper.GetBackupFileName(this, null);
        }

        /// <summary>
        ///     Gets the name of the backup file based on this.
        /// </summary>
        /// <param name="time">The time passed to the backup file.</param>
        /// <returns>
        ///     The name of the backup file
        /// </returns>
        public string GetBackupFileName(DateTime time)
        {
            return Messages.BackupAndRestore.BackupInformationHelper.GetBackupFileName(this, time);
        }

        private void destinationtextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var folderBrowserDlg = new FolderBrowserDialog())
            {
                if (folderBrowserDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result replaces the text, so cancelling keeps the previous path.
                    destinationtextEdit.Text = folderBrowserDlg.SelectedPath;
                }
            }
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            // Closing with OK does no validation; the caller reads the properties afterwards.
            DialogResult = DialogResult.OK;
        }

        private void sourceButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Same browse flow as the destination box; the finally block disposes the dialog just
            // as a using block would.
            var folderBrowserDlg = new FolderBrowserDialog();
            try
            {
                if (folderBrowserDlg.ShowDialog(this) == DialogResult.OK)
                {
                    sourceButtonEdit.Text = folderBrowserDlg.SelectedPath;
                }
            }
            finally
            {
                if (folderBrowserDlg != null)
                {
                    folderBrowserDlg.Dispose();
                }
            }
        }

        private void UpdateControls()
        {
            // The editor is disabled, not cleared, so its old text remains visible but is ignored
            // by DestinationPath.
            destinationtextEdit.Enabled = !useDefaultBackupLocationCheckEdit.Checked;
        }

        private void usedefaultBackupLocationCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
