/*
 * Provides a settings panel that is itself an IEmailNotificationSettings: each property reads or
 * writes one DevExpress editor directly, so the editors are the panel's only state. A host loads a
 * settings object with FillUxFromEmailInformation and saves edits back with
 * FillEmailInformationFromUx. The Outlook or SMTP radio choice drives UpdateControls, which locks
 * or unlocks the SMTP group, both from the radio handler and after a load. TestEmailNotification
 * asks for a recipient, passes it to NotificationHelper and reports the outcome in a QpMessageBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DorsaVo.Common.Notification;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Panel that copies email notification settings to and from IEmailNotificationSettings and
    /// runs a test send.
    /// </summary>
    public class EmailSetupUserControl : UserControl, IEmailNotificationSettings
    {
        private IContainer components;
        private LayoutControl emailNotificationSettingsLayoutControl;
        private LayoutControlGroup rootLayoutGroup;
        private TextEdit emailUserNameTextEdit;
        private TextEdit smtpHostTextEdit;
        private LayoutControlItem emailUserNameLayoutItem;
        private LayoutControlItem smtpHostLayoutItem;
        private TextEdit emailPasswordTextEdit;
        private CheckEdit requireLoginAuthorizationCheckEdit;
        private CheckEdit useSslCheckEdit;
        private LayoutControlItem smtpPortLayoutItem;
        private LayoutControlItem useSslLayoutItem;
        private LayoutControlItem useLoginInformationLayoutItem;
        private LayoutControlItem emailPasswordLayoutItem;
        /// <summary>
        /// Holds the port as a decimal, and SmtpPort converts it to and from int.
        /// </summary>
        private SpinEdit smtpPortSpinEdit;
        /// <summary>
        /// Its SelectedIndex is the only place the Outlook or SMTP choice is kept, because both
        /// items carry empty values and the code never reads EditValue.
        /// </summary>
        private RadioGroup sendEmailViaRadioGroup;
        private LayoutControlItem sendEmailViaLayoutItem;
        /// <summary>
        /// Holds all six SMTP editors, and UpdateControls toggles its Enabled flag.
        /// </summary>
        private LayoutControlGroup smtpSettingsLayoutGroup;

        public EmailSetupUserControl()
        {
            InitializeComponent();
        }
        public string SmtpHost
        {
            get { return smtpHostTextEdit.Text; }
            set { smtpHostTextEdit.Text = value; }
        }
        public int SmtpPort
        {
            // Convert.ToInt32 rounds a decimal to the nearest even integer, so 24.5 gives 24 and
            // 25.5 gives 26. A value outside the Int32 range throws OverflowException.
            get { return Convert.ToInt32(smtpPortSpinEdit.Value); }
            // The int widens to decimal without loss, so 587 is stored as 587m.
            set { smtpPortSpinEdit.Value = value; }
        }
        public bool UseSSL
        {
            get { return useSslCheckEdit.Checked; }
            set { useSslCheckEdit.Checked = value; }
        }
        public bool LoginAuthorizationRequired
        {
            get { return requireLoginAuthorizationCheckEdit.Checked; }
            set { requireLoginAuthorizationCheckEdit.Checked = value; }
        }
        public string EmailPassword
        {
            get { return emailPasswordTextEdit.Text; }
            set { emailPasswordTextEdit.Text = value; }
        }
        public string EmailUserAddress
        {
            get { return emailUserNameTextEdit.Text; }
            set { emailUserNameTextEdit.Text = value; }
        }
        public bool UseOutlook
        {
            // Index 0 means Outlook and index 1 means SMTP. Any other index, including -1 when
            // nothing is selected, reads as SMTP.
            get { return sendEmailViaRadioGroup.SelectedIndex == 0; }
            // Setting a different index raises SelectedIndexChanged, whose handler calls
            // UpdateControls. Setting the index it already has raises nothing.
            set
            {
                if (value)
                {
                    sendEmailViaRadioGroup.SelectedIndex = 0;
                }
                else
                {
                    sendEmailViaRadioGroup.SelectedIndex = 1;
                }
            }
        }
        /// <param name="emailNotificationSettings"></param>
        public void FillEmailInformationFromUx(IEmailNotificationSettings emailNotificationSettings)
        {
            // Every field is copied, whichever sending method is chosen, so SMTP values are kept
            // while Outlook is selected.
            emailNotificationSettings.SmtpHost = SmtpHost;
            emailNotificationSettings.SmtpPort = SmtpPort;
            emailNotificationSettings.UseSSL = UseSSL;
            emailNotificationSettings.LoginAuthorizationRequired = LoginAuthorizationRequired;
            emailNotificationSettings.EmailPassword = EmailPassword;
            emailNotificationSettings.EmailUserAddress = EmailUserAddress;
            // This is true only when index 0 is selected, so an empty selection is saved as SMTP.
            emailNotificationSettings.UseOutlook = UseOutlook;
        }
        /// <param name="emailNotificationSettings"></param>
        public void FillUxFromEmailInformation(IEmailNotificationSettings emailNotificationSettings)
        {
            // The choice is written with the same mapping as the UseOutlook setter. For example, a
            // stored false selects index 1, and the UpdateControls call below then enables the
            // SMTP group.
            if (emailNotificationSettings.UseOutlook)
            {
                sendEmailViaRadioGroup.SelectedIndex = 0;
            }
            else
            {
                sendEmailViaRadioGroup.SelectedIndex = 1;
            }
            SmtpHost = emailNotificationSettings.SmtpHost;
            // A stored port of 0 matches the spin editor's initial value.
            SmtpPort = emailNotificationSettings.SmtpPort;
            UseSSL = emailNotificationSettings.UseSSL;
            LoginAuthorizationRequired = emailNotificationSettings.LoginAuthorizationRequired;
            EmailPassword = emailNotificationSettings.EmailPassword;
            EmailUserAddress = emailNotificationSettings.EmailUserAddress;
            // Called here as well as from the radio handler, because SelectedIndexChanged does not
            // fire when the stored choice already matches the current selection, and the SMTP
            // group would keep its old enabled state.
            UpdateControls();
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sendEmailViaRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
        /// <summary>
        /// This is public so a host that changes UseOutlook or the radio index in code can bring
        /// the group's enabled state back in line.
        /// </summary>
        public void UpdateControls()
        {
            // Disabling the group only locks the SMTP editors. Their values stay in place and are
            // still copied out by FillEmailInformationFromUx.
            smtpSettingsLayoutGroup.Enabled = !UseOutlook;
        }
        /// <param name="emailNotificationSettings"></param>
        public void TestEmailNotification(IEmailNotificationSettings emailNotificationSettings)
        {
            // Starts empty, and InputBox.ShowDialog writes the typed text back through the ref
            // argument.
            string address = string.Empty;
            // FindForm supplies the owning form for the dialog. It returns null when the panel is
            // not yet placed on a form.
            InputBoxArgs args = new InputBoxArgs(FindForm(), "Enter email address to send the test to.");
            args.FormCaption = "Email Notification Test";
            // Cancelling the input box sends nothing and shows no message.
            if (InputBox.ShowDialog(args, InputBoxStringType.Normal, ref address) == DialogResult.OK)
            {
                string message = string.Empty;
                // Both branches below overwrite this value before it is read.
                bool result = true;
                if (UseOutlook)
                {
                    result = NotificationHelper.TestOutlookEmail(address, out message);
                }
                else
                {
                    // The SMTP test uses the settings object passed in, not the values in the
                    // editors. Call FillEmailInformationFromUx first if unsaved edits should be
                    // tested. The Outlook or SMTP choice is still read from the panel.
                    result = NotificationHelper.TestSmtpEmail(emailNotificationSettings, address, out message);
                }
                if (result)
                {
                    QpMessageBox.ShowInformation(this, "Email successfully sent.");
                }
                else
                {
                    // Success and failure both go through ShowInformation. On failure, the
                    // helper's out message is quoted inside the text.
                    QpMessageBox.ShowInformation(this, string.Format("SMTP email error: '{0}'", message));
                }
            }
        }
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout call is paired with an EndInit or ResumeLayout at the
        /// end, so the layout is computed once after every item is configured. Until an index is
        /// chosen, the radio group's SelectedIndex is -1, which UseOutlook reads as SMTP, and
        /// nothing here disables the SMTP group.
        /// </summary>
        private void InitializeComponent()
        {
            this.emailNotificationSettingsLayoutControl = new LayoutControl();
            this.sendEmailViaRadioGroup = new RadioGroup();
            this.emailPasswordTextEdit = new TextEdit();
            this.requireLoginAuthorizationCheckEdit = new CheckEdit();
            this.useSslCheckEdit = new CheckEdit();
            this.emailUserNameTextEdit = new TextEdit();
            this.smtpHostTextEdit = new TextEdit();
            this.smtpPortSpinEdit = new SpinEdit();
            this.rootLayoutGroup = new LayoutControlGroup();
            this.sendEmailViaLayoutItem = new LayoutControlItem();
            this.smtpSettingsLayoutGroup = new LayoutControlGroup();
            this.smtpHostLayoutItem = new LayoutControlItem();
            this.smtpPortLayoutItem = new LayoutControlItem();
            this.useSslLayoutItem = new LayoutControlItem();
            this.useLoginInformationLayoutItem = new LayoutControlItem();
            this.emailUserNameLayoutItem = new LayoutControlItem();
            this.emailPasswordLayoutItem = new LayoutControlItem();
            ((ISupportInitialize)(this.emailNotificationSettingsLayoutControl)).BeginInit();
            this.emailNotificationSettingsLayoutControl.SuspendLayout();
            ((ISupportInitialize)(this.sendEmailViaRadioGroup.Properties)).BeginInit();
            ((ISupportInitialize)(this.emailPasswordTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.requireLoginAuthorizationCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.useSslCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.emailUserNameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.smtpHostTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.smtpPortSpinEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.sendEmailViaLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.smtpSettingsLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.smtpHostLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.smtpPortLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.useSslLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.useLoginInformationLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.emailUserNameLayoutItem)).BeginInit();
            ((ISupportInitialize)(this.emailPasswordLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // emailNotificationSettingsLayoutControl
            // 
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.sendEmailViaRadioGroup);
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.emailPasswordTextEdit);
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.requireLoginAuthorizationCheckEdit);
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.useSslCheckEdit);
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.emailUserNameTextEdit);
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.smtpHostTextEdit);
            this.emailNotificationSettingsLayoutControl.Controls.Add(this.smtpPortSpinEdit);
            this.emailNotificationSettingsLayoutControl.Dock = DockStyle.Fill;
            this.emailNotificationSettingsLayoutControl.Location = new Point(0, 0);
            this.emailNotificationSettingsLayoutControl.Name = "";
            this.emailNotificationSettingsLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(671, 513, 250, 350);
            this.emailNotificationSettingsLayoutControl.Root = this.rootLayoutGroup;
            this.emailNotificationSettingsLayoutControl.Size = new Size(510, 266);
            this.emailNotificationSettingsLayoutControl.TabIndex = 0;
            this.emailNotificationSettingsLayoutControl.Text = "";
            // 
            // sendEmailViaRadioGroup
            // 
            this.sendEmailViaRadioGroup.EditValue = "";
            this.sendEmailViaRadioGroup.Location = new Point(85, 12);
            this.sendEmailViaRadioGroup.MaximumSize = new Size(0, 75);
            this.sendEmailViaRadioGroup.MinimumSize = new Size(0, 55);
            this.sendEmailViaRadioGroup.Name = "";
            this.sendEmailViaRadioGroup.Properties.Columns = 1;
            this.sendEmailViaRadioGroup.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem("", ""),
            new RadioGroupItem("", "")});
            this.sendEmailViaRadioGroup.Size = new Size(413, 57);
            this.sendEmailViaRadioGroup.StyleController = this.emailNotificationSettingsLayoutControl;
            this.sendEmailViaRadioGroup.TabIndex = 12;
            this.sendEmailViaRadioGroup.SelectedIndexChanged += new EventHandler(this.sendEmailViaRadioGroup_SelectedIndexChanged);
            // 
            // emailPasswordTextEdit
            // 
            this.emailPasswordTextEdit.Location = new Point(132, 222);
            this.emailPasswordTextEdit.Name = "";
            this.emailPasswordTextEdit.Properties.PasswordChar = '●';
            this.emailPasswordTextEdit.Size = new Size(354, 20);
            this.emailPasswordTextEdit.StyleController = this.emailNotificationSettingsLayoutControl;
            this.emailPasswordTextEdit.TabIndex = 9;
            // 
            // requireLoginAuthorizationCheckEdit
            // 
            this.requireLoginAuthorizationCheckEdit.Location = new Point(132, 175);
            this.requireLoginAuthorizationCheckEdit.Name = "";
            this.requireLoginAuthorizationCheckEdit.Properties.Caption = "";
            this.requireLoginAuthorizationCheckEdit.Size = new Size(354, 19);
            this.requireLoginAuthorizationCheckEdit.StyleController = this.emailNotificationSettingsLayoutControl;
            this.requireLoginAuthorizationCheckEdit.TabIndex = 8;
            // 
            // useSslCheckEdit
            // 
            this.useSslCheckEdit.Location = new Point(132, 152);
            this.useSslCheckEdit.Name = "";
            this.useSslCheckEdit.Properties.Caption = "";
            this.useSslCheckEdit.Size = new Size(354, 19);
            this.useSslCheckEdit.StyleController = this.emailNotificationSettingsLayoutControl;
            this.useSslCheckEdit.TabIndex = 7;
            // 
            // emailUserNameTextEdit
            // 
            this.emailUserNameTextEdit.Location = new Point(132, 198);
            this.emailUserNameTextEdit.Name = "";
            this.emailUserNameTextEdit.Size = new Size(354, 20);
            this.emailUserNameTextEdit.StyleController = this.emailNotificationSettingsLayoutControl;
            this.emailUserNameTextEdit.TabIndex = 5;
            // 
            // smtpHostTextEdit
            // 
            this.smtpHostTextEdit.Location = new Point(132, 104);
            this.smtpHostTextEdit.Name = "";
            this.smtpHostTextEdit.Size = new Size(354, 20);
            this.smtpHostTextEdit.StyleController = this.emailNotificationSettingsLayoutControl;
            this.smtpHostTextEdit.TabIndex = 4;
            // 
            // smtpPortSpinEdit
            // 
            this.smtpPortSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.smtpPortSpinEdit.Location = new Point(132, 128);
            this.smtpPortSpinEdit.Name = "";
            this.smtpPortSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.smtpPortSpinEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.smtpPortSpinEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.smtpPortSpinEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            this.smtpPortSpinEdit.Size = new Size(354, 20);
            this.smtpPortSpinEdit.StyleController = this.emailNotificationSettingsLayoutControl;
            this.smtpPortSpinEdit.TabIndex = 6;
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            this.sendEmailViaLayoutItem,
            this.smtpSettingsLayoutGroup});
            this.rootLayoutGroup.Location = new Point(0, 0);
            this.rootLayoutGroup.Name = "";
            this.rootLayoutGroup.Size = new Size(510, 266);
            this.rootLayoutGroup.Text = "";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // sendEmailViaLayoutItem
            // 
            this.sendEmailViaLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sendEmailViaLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.sendEmailViaLayoutItem.Control = this.sendEmailViaRadioGroup;
            this.sendEmailViaLayoutItem.CustomizationFormText = "";
            this.sendEmailViaLayoutItem.Location = new Point(0, 0);
            this.sendEmailViaLayoutItem.Name = "";
            this.sendEmailViaLayoutItem.Size = new Size(490, 61);
            this.sendEmailViaLayoutItem.Text = "";
            this.sendEmailViaLayoutItem.TextAlignMode = TextAlignModeItem.CustomSize;
            this.sendEmailViaLayoutItem.TextSize = new Size(68, 13);
            this.sendEmailViaLayoutItem.TextToControlDistance = 5;
            // 
            // smtpSettingsLayoutGroup
            // 
            this.smtpSettingsLayoutGroup.CustomizationFormText = "";
            this.smtpSettingsLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            this.smtpHostLayoutItem,
            this.smtpPortLayoutItem,
            this.useSslLayoutItem,
            this.useLoginInformationLayoutItem,
            this.emailUserNameLayoutItem,
            this.emailPasswordLayoutItem});
            this.smtpSettingsLayoutGroup.Location = new Point(0, 61);
            this.smtpSettingsLayoutGroup.Name = "";
            this.smtpSettingsLayoutGroup.Size = new Size(490, 185);
            this.smtpSettingsLayoutGroup.Text = "";
            // 
            // smtpHostLayoutItem
            // 
            this.smtpHostLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.smtpHostLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.smtpHostLayoutItem.Control = this.smtpHostTextEdit;
            this.smtpHostLayoutItem.CustomizationFormText = "";
            this.smtpHostLayoutItem.Location = new Point(0, 0);
            this.smtpHostLayoutItem.Name = "";
            this.smtpHostLayoutItem.Size = new Size(466, 24);
            this.smtpHostLayoutItem.Text = "";
            this.smtpHostLayoutItem.TextSize = new Size(105, 13);
            // 
            // smtpPortLayoutItem
            // 
            this.smtpPortLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.smtpPortLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.smtpPortLayoutItem.Control = this.smtpPortSpinEdit;
            this.smtpPortLayoutItem.CustomizationFormText = "";
            this.smtpPortLayoutItem.Location = new Point(0, 24);
            this.smtpPortLayoutItem.Name = "";
            this.smtpPortLayoutItem.Size = new Size(466, 24);
            this.smtpPortLayoutItem.Text = "";
            this.smtpPortLayoutItem.TextSize = new Size(105, 13);
            // 
            // useSslLayoutItem
            // 
            this.useSslLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.useSslLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.useSslLayoutItem.Control = this.useSslCheckEdit;
            this.useSslLayoutItem.CustomizationFormText = "";
            this.useSslLayoutItem.Location = new Point(0, 48);
            this.useSslLayoutItem.Name = "";
            this.useSslLayoutItem.Size = new Size(466, 23);
            this.useSslLayoutItem.Text = "";
            this.useSslLayoutItem.TextSize = new Size(105, 13);
            // 
            // useLoginInformationLayoutItem
            // 
            this.useLoginInformationLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.useLoginInformationLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.useLoginInformationLayoutItem.Control = this.requireLoginAuthorizationCheckEdit;
            this.useLoginInformationLayoutItem.CustomizationFormText = "";
            this.useLoginInformationLayoutItem.Location = new Point(0, 71);
            this.useLoginInformationLayoutItem.Name = "";
            this.useLoginInformationLayoutItem.Size = new Size(466, 23);
            this.useLoginInformationLayoutItem.Text = "";
            this.useLoginInformationLayoutItem.TextSize = new Size(105, 13);
            // 
            // emailUserNameLayoutItem
            // 
            this.emailUserNameLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emailUserNameLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.emailUserNameLayoutItem.Control = this.emailUserNameTextEdit;
            this.emailUserNameLayoutItem.CustomizationFormText = "";
            this.emailUserNameLayoutItem.Location = new Point(0, 94);
            this.emailUserNameLayoutItem.Name = "";
            this.emailUserNameLayoutItem.Size = new Size(466, 24);
            this.emailUserNameLayoutItem.Text = "";
            this.emailUserNameLayoutItem.TextSize = new Size(105, 13);
            // 
            // emailPasswordLayoutItem
            // 
            this.emailPasswordLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emailPasswordLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.emailPasswordLayoutItem.Control = this.emailPasswordTextEdit;
            this.emailPasswordLayoutItem.CustomizationFormText = "";
            this.emailPasswordLayoutItem.Location = new Point(0, 118);
            this.emailPasswordLayoutItem.Name = "";
            this.emailPasswordLayoutItem.Size = new Size(466, 24);
            this.emailPasswordLayoutItem.Text = "";
            this.emailPasswordLayoutItem.TextSize = new Size(105, 13);
            // 
            // EmailSetupUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.emailNotificationSettingsLayoutControl);
            this.Name = "";
            this.Size = new Size(510, 266);
            ((ISupportInitialize)(this.emailNotificationSettingsLayoutControl)).EndInit();
            this.emailNotificationSettingsLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.sendEmailViaRadioGroup.Properties)).EndInit();
            ((ISupportInitialize)(this.emailPasswordTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.requireLoginAuthorizationCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.useSslCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.emailUserNameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.smtpHostTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.smtpPortSpinEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.sendEmailViaLayoutItem)).EndInit();
            ((ISupportInitialize)(this.smtpSettingsLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.smtpHostLayoutItem)).EndInit();
            ((ISupportInitialize)(this.smtpPortLayoutItem)).EndInit();
            ((ISupportInitialize)(this.useSslLayoutItem)).EndInit();
            ((ISupportInitialize)(this.useLoginInformationLayoutItem)).EndInit();
            ((ISupportInitialize)(this.emailUserNameLayoutItem)).EndInit();
            ((ISupportInitialize)(this.emailPasswordLayoutItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
