/*
 * A fixed-size panel for lending a license seat: the user enters a user name, picks an access type
 * and an expiration date, then presses the action button. The constructor builds the controls and
 * leaves them editable. Initialize must then be called with a licensing manager; it fills the
 * access-type list and caps the expiration date. Product should be set before Initialize, because
 * the list filter reads it. A click passes the lent track ID, user name, access type and date to
 * the ActionButtonClick handler, but only when a handler is attached and validation passes. It
 * then removes the "Lend Seat" state.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Interface.Security;
    using DorsaVo.Common.Tools;
    using Brimeto.QuickLink.ManagementStudio.Core;

    /// <summary>
    /// Lend Seat view control.
    /// </summary>
    public class LendSeatUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Supplied by the constructor; used only after a successful action click, to remove the
        /// "Lend Seat" state.
        /// </summary>
        private readonly IState state;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl baseLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup baseLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit UsernameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem userNameLayoutControlItem;
        private DevExpress.XtraEditors.ComboBoxEdit AccessTypeComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem AccessTypeLayoutControlItem;
        private DevExpress.XtraEditors.DateEdit ExpirationDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem ExpirationDateLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can reach the button
        /// directly.
        /// </summary>
        internal DevExpress.XtraEditors.SimpleButton ActionButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="LendSeatUserControl"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public LendSeatUserControl(IState state)
        {
            this.InitializeComponent();

            this.state = state;

            // Editors start editable until Initialize supplies the real flag.
            this.ReadOnly = false;

            this.SetReadOnlyControls();
        }

        /// <summary>
        /// Handler invoked when the action button is clicked and the input is valid.
        /// </summary>
        public delegate void ActionButtonClickEvent(int lentTrackID, string userName, AccessType accessType, DateTime expirationDate);

        /// <summary>
        /// Gets or sets the action button caption.
        /// </summary>
        /// <value>
        /// The action button caption.
        /// </value>
        public string ActionButtonCaption
        {
            get { return this.ActionButton.Text; }
            set { this.ActionButton.Text = value; }
        }

        /// <summary>
        /// Gets or sets the action button click.
        /// </summary>
        /// <value>
        /// The action button click.
        /// </value>
        public ActionButtonClickEvent ActionButtonClick { get; set; }

        /// <summary>
        /// Gets or sets the client licensing manager.
        /// </summary>
        /// <value>
        /// The client licensing manager.
        /// </value>
        public ClientLicensingManager ClientLicensingManager { get; set; }

        /// <summary>
        /// Gets or sets the expiration date.
        /// </summary>
        /// <value>
        /// The expiration date.
        /// </value>
        public DateTime ExpirationDate
        {
            get { return this.ExpirationDateEdit.DateTime; }
            set { this.ExpirationDateEdit.DateTime = value; }
        }

        /// <summary>
        /// Gets or sets the lent track identifier.
        /// </summary>
        /// <value>
        /// The lent track identifier.
        /// </value>
        public int LentTrackID { get; set; }

        /// <summary>
        /// Gets or sets the license access type.
        /// </summary>
        /// <value>
        /// The license type.
        /// </value>
        public AccessType LicenseAccessType
        {
            // The getter parses the combo's displayed text back into an AccessType; the setter
            // writes the XmlName form of the value.
            get { return AccessTypeHelper.ConvertToAccessTypeFromString(this.AccessTypeComboBoxEdit.Text); }
            set { this.AccessTypeComboBoxEdit.EditValue = AccessTypeHelper.XmlName(value); }
        }

        public Product Product { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether the view is read only.
        /// </summary>
        /// <value><c>true</c> if read only; otherwise, <c>false</c>.</value>
        public bool ReadOnly { get; private set; }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>
        /// The user name.
        /// </value>
        public string UserName
        {
            get { return this.UsernameTextEdit.Text; }
            set { this.UsernameTextEdit.Text = value; }
        }

        public void Initialize(bool readOnly, ClientLicensingManager clientLicensingManager)
        {
            // The guard runs before ReadOnly or the manager are stored, so a rejected call leaves
            // the control's state unchanged.
            GuardAgainst.ArgumentIsNull(clientLicensingManager, "ClientLicensingManager");

            this.ReadOnly = readOnly;
            this.ClientLicensingManager = clientLicensingManager;

            // Must follow the assignment above, because the seat check inside the fill calls
            // ClientLicensingManager for each candidate type.
            this.FillAccessTypeComboBox();

            // set to a maximum expire date of today + 90 days
            this.ExpirationDateEdit.Properties.MaxValue = DateTime.Today.AddDays(90);
            // The editor starts at its own maximum, so the default is the longest allowed loan: if
            // today is day 0, the default and the cap are both day 90.
            this.ExpirationDateEdit.EditValue = this.ExpirationDateEdit.Properties.MaxValue;

            // Runs again because ReadOnly may have changed from the constructor's false.
            this.SetReadOnlyControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Validates the client lend event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ActionButton_Click(object sender, EventArgs e)
        {
            // With no handler attached, a click does nothing, not even validation.
            if (this.ActionButtonClick != null)
            {
                // The provider checks the rule set in InitializeComponent: the user name must not
                // be blank. A blank name stops the handler and leaves the state in place.
                if (this.dxValidationProvider.Validate())
                {
                    this.ActionButtonClick(this.LentTrackID, this.UserName, this.LicenseAccessType, this.ExpirationDate);
                    // Runs only after the handler returns, so an exception from the handler leaves
                    // the "Lend Seat" state in place.
                    this.state.RemoveState("Lend Seat");
                }
            }
        }

        private void FillAccessTypeComboBox()
        {
            // Each enum value passes four filters in turn: licensing type, product validity,
            // duplicate display name, then seat availability. The seat check goes last, because it
            // is the one that calls the licensing manager.
            foreach (AccessType accessType in Enum.GetValues(typeof(AccessType)))
            {
                if (!AccessTypeHelper.IsAccessTypeForLicensing(accessType))
                {
                    continue;
                }

                if (!DorsaVoProductHelper.LicensingAccessTypeValidFor(this.Product, accessType))
                {
                    continue;
                }

                // Items are only ever added, never cleared. A second Initialize call therefore
                // skips names already listed.
                if (this.AccessTypeComboBoxEdit.Properties.Items.Contains(AccessTypeHelper.DisplayName(accessType)))
                {
                    continue;
                }

                if (!this.ThereIsASeatAvailableToLend(this.Product, accessType))
                {
                    continue;
                }

                this.AccessTypeComboBoxEdit.Properties.Items.Add(AccessTypeHelper.DisplayName(accessType));
            }

            // If no type passed the filters, nothing is selected, and LicenseAccessType then
            // converts the empty combo text.
            if (this.AccessTypeComboBoxEdit.Properties.Items.Count > 0)
            {
                // Preselects the first surviving type in enum order.
                this.AccessTypeComboBoxEdit.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the read only state of the controls based on the read only flag.
        /// </summary>
        private void SetReadOnlyControls()
        {
            // Each editor gets both ReadOnly and Enabled, so in read-only mode it is also greyed
            // out and skipped by focus.
            this.UsernameTextEdit.Properties.ReadOnly = this.ReadOnly;
            this.UsernameTextEdit.Enabled = !this.ReadOnly;

            this.AccessTypeComboBoxEdit.Properties.ReadOnly = this.ReadOnly;
            this.AccessTypeComboBoxEdit.Enabled = !this.ReadOnly;

            this.ExpirationDateEdit.Properties.ReadOnly = this.ReadOnly;
            this.ExpirationDateEdit.Enabled = !this.ReadOnly;
        }

        private bool ThereIsASeatAvailableToLend(Product product, AccessType accessType)
        {
            // Asks the manager whether the product's license still has seats to loan for this
            // access type.
            return this.ClientLicensingManager.LicenseHasAvailableSeatsToLoan(product, accessType);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule userNameValidationRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.baseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.ExpirationDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.AccessTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.UsernameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ActionButton = new DevExpress.XtraEditors.SimpleButton();
            this.baseLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.userNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.AccessTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ExpirationDateLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)this.baseLayoutControl).BeginInit();
            this.baseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ExpirationDateEdit.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ExpirationDateEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.AccessTypeComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.UsernameTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.baseLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.userNameLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.AccessTypeLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ExpirationDateLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dxValidationProvider).BeginInit();
            this.SuspendLayout();

            // baseLayoutControl
            this.baseLayoutControl.AllowCustomizationMenu = false;
            this.baseLayoutControl.Controls.Add(this.ExpirationDateEdit);
            this.baseLayoutControl.Controls.Add(this.AccessTypeComboBoxEdit);
            this.baseLayoutControl.Controls.Add(this.UsernameTextEdit);
            this.baseLayoutControl.Controls.Add(this.ActionButton);
            this.baseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.baseLayoutControl.Name = "baseLayoutControl";
            this.baseLayoutControl.Root = this.baseLayoutControlGroup;
            this.baseLayoutControl.Size = new System.Drawing.Size(530, 100);
            this.baseLayoutControl.TabIndex = 0;
            this.baseLayoutControl.Text = "layoutControl1";

            // ExpirationDateEdit
            this.ExpirationDateEdit.EditValue = null;
            this.ExpirationDateEdit.Location = new System.Drawing.Point(312, 30);
            this.ExpirationDateEdit.Name = "ExpirationDateEdit";
            this.ExpirationDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.ExpirationDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.ExpirationDateEdit.Properties.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.ExpirationDateEdit.Properties.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            this.ExpirationDateEdit.Size = new System.Drawing.Size(206, 20);
            this.ExpirationDateEdit.StyleController = this.baseLayoutControl;
            this.ExpirationDateEdit.TabIndex = 7;

            // AccessTypeComboBoxEdit
            this.AccessTypeComboBoxEdit.Location = new System.Drawing.Point(170, 30);
            this.AccessTypeComboBoxEdit.Name = "AccessTypeComboBoxEdit";
            this.AccessTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.AccessTypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.AccessTypeComboBoxEdit.Size = new System.Drawing.Size(138, 20);
            this.AccessTypeComboBoxEdit.StyleController = this.baseLayoutControl;
            this.AccessTypeComboBoxEdit.TabIndex = 6;

            // UsernameTextEdit
            this.UsernameTextEdit.Location = new System.Drawing.Point(12, 30);
            this.UsernameTextEdit.Name = "UsernameTextEdit";
            this.UsernameTextEdit.Size = new System.Drawing.Size(154, 20);
            this.UsernameTextEdit.StyleController = this.baseLayoutControl;
            this.UsernameTextEdit.TabIndex = 4;
            userNameValidationRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            userNameValidationRule.ErrorText = "A user name is required.";
            userNameValidationRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProvider.SetValidationRule(this.UsernameTextEdit, userNameValidationRule);

            // ActionButton
            this.ActionButton.Location = new System.Drawing.Point(369, 54);
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.Size = new System.Drawing.Size(149, 22);
            this.ActionButton.StyleController = this.baseLayoutControl;
            this.ActionButton.TabIndex = 8;
            this.ActionButton.Text = "Lend Seat";
            this.ActionButton.Click += new System.EventHandler(this.ActionButton_Click);

            // baseLayoutControlGroup
            this.baseLayoutControlGroup.CustomizationFormText = "Root";
            this.baseLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.baseLayoutControlGroup.GroupBordersVisible = false;
            this.baseLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.userNameLayoutControlItem, this.AccessTypeLayoutControlItem, this.ExpirationDateLayoutControlItem, this.layoutControlItem1, this.emptySpaceItem1 });
            this.baseLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.baseLayoutControlGroup.Name = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.baseLayoutControlGroup.Size = new System.Drawing.Size(530, 100);
            this.baseLayoutControlGroup.Text = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.TextVisible = false;

            // userNameLayoutControlItem
            this.userNameLayoutControlItem.Control = this.UsernameTextEdit;
            this.userNameLayoutControlItem.CustomizationFormText = "User Name";
            this.userNameLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.userNameLayoutControlItem.Name = "userNameLayoutControlItem";
            this.userNameLayoutControlItem.Size = new System.Drawing.Size(158, 42);
            this.userNameLayoutControlItem.Text = "User Name";
            this.userNameLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.userNameLayoutControlItem.TextSize = new System.Drawing.Size(74, 13);
            this.userNameLayoutControlItem.TextToControlDistance = 5;

            // AccessTypeLayoutControlItem
            this.AccessTypeLayoutControlItem.Control = this.AccessTypeComboBoxEdit;
            this.AccessTypeLayoutControlItem.CustomizationFormText = "Access Type";
            this.AccessTypeLayoutControlItem.Location = new System.Drawing.Point(158, 0);
            this.AccessTypeLayoutControlItem.Name = "AccessTypeLayoutControlItem";
            this.AccessTypeLayoutControlItem.Size = new System.Drawing.Size(142, 42);
            this.AccessTypeLayoutControlItem.Text = "Access Type";
            this.AccessTypeLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.AccessTypeLayoutControlItem.TextSize = new System.Drawing.Size(74, 13);
            this.AccessTypeLayoutControlItem.TextToControlDistance = 5;

            // ExpirationDateLayoutControlItem
            this.ExpirationDateLayoutControlItem.Control = this.ExpirationDateEdit;
            this.ExpirationDateLayoutControlItem.CustomizationFormText = "Expiration Date";
            this.ExpirationDateLayoutControlItem.Location = new System.Drawing.Point(300, 0);
            this.ExpirationDateLayoutControlItem.Name = "ExpirationDateLayoutControlItem";
            this.ExpirationDateLayoutControlItem.Size = new System.Drawing.Size(210, 42);
            this.ExpirationDateLayoutControlItem.Text = "Expiration Date";
            this.ExpirationDateLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.ExpirationDateLayoutControlItem.TextSize = new System.Drawing.Size(74, 13);
            this.ExpirationDateLayoutControlItem.TextToControlDistance = 5;

            // layoutControlItem1
            this.layoutControlItem1.Control = this.ActionButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(357, 42);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(153, 38);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;

            // emptySpaceItem1
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 42);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(357, 38);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);

            // dxValidationProvider
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;

            // LendSeatUserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.baseLayoutControl);
            this.MaximumSize = new System.Drawing.Size(530, 100);
            this.MinimumSize = new System.Drawing.Size(530, 100);
            this.Name = "LendSeatUserControl";
            this.Size = new System.Drawing.Size(530, 100);
            ((System.ComponentModel.ISupportInitialize)this.baseLayoutControl).EndInit();
            this.baseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ExpirationDateEdit.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ExpirationDateEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.AccessTypeComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.UsernameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.baseLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.userNameLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.AccessTypeLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ExpirationDateLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dxValidationProvider).EndInit();
            this.ResumeLayout(false);
        }
    }
}
