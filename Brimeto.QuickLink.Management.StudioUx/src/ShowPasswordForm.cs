// Stands in for the missing dialog that shows the password of a lent seat to the user.
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DorsaVo.Common.Ux;

    /// <summary>
    /// Shows the user name and the password of a lent seat read-only, so they can be copied.
    /// </summary>
    public class ShowPasswordForm : QpXtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl userNameLabel;
        private TextEdit userNameTextEdit;
        private LabelControl passwordLabel;
        private TextEdit passwordTextEdit;
        /// <summary>
        /// This is the only button. InitializeComponent makes it both AcceptButton and
        /// CancelButton, so Enter and Escape both close the dialog with OK.
        /// </summary>
        private SimpleButton okButton;

        public ShowPasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter writes into an editor set ReadOnly. That stops the user from editing the
        /// text, not code, and the text can still be selected.
        /// </summary>
        public string UserName
        {
            get { return userNameTextEdit.Text; }
            set { userNameTextEdit.Text = value; }
        }

        /// <summary>
        /// No password character is set on this editor, so the value shows as given and can be
        /// copied.
        /// </summary>
        public string Password
        {
            get { return passwordTextEdit.Text; }
            set { passwordTextEdit.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.userNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordLabel = new DevExpress.XtraEditors.LabelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // userNameLabel
            // 
            this.userNameLabel.Location = new System.Drawing.Point(12, 15);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(80, 13);
            this.userNameLabel.TabIndex = 0;
            this.userNameLabel.Text = "User name:";
            // 
            // userNameTextEdit
            // 
            this.userNameTextEdit.Location = new System.Drawing.Point(98, 12);
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Properties.ReadOnly = true;
            this.userNameTextEdit.Size = new System.Drawing.Size(210, 20);
            this.userNameTextEdit.TabIndex = 1;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(12, 41);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(80, 13);
            this.passwordLabel.TabIndex = 2;
            this.passwordLabel.Text = "Password:";
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Location = new System.Drawing.Point(98, 38);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.ReadOnly = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(210, 20);
            this.passwordTextEdit.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(233, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            // 
            // ShowPasswordForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(320, 107);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.passwordTextEdit);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameTextEdit);
            this.Controls.Add(this.userNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowPasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lent seat password";
            this.ResumeLayout(false);
        }
    }
}
