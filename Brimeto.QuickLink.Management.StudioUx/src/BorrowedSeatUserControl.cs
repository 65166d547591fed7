/*
 * Shows one borrowed seat as a fixed-size row holding a localized text label and a single action
 * button. After construction, the caller must call Initialize with a seat, which sets the label
 * text and whether the button is enabled. A button click passes the seat's lent track ID and the
 * current label text to the ActionButtonClick delegate, and then removes the cancelled flag from
 * the shared state object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Interface.Security;
using DevExpress.Utils;

namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// This usercontrol displays borrowed seat information and allows the user to interact with those borrowed seats ("action button" to either return or finish a "use").
    /// </summary>
    public class BorrowedSeatUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Data members

        /// <summary>
        /// Shared state object; a completed click removes Common.StateCancelled from it.
        /// </summary>
        private IState state;
        private ILocalization localization;
        /// <summary>
        /// Assigned only by Initialize; the click handler reads LentTrackID from it, so Initialize
        /// must run before any click can reach that handler.
        /// </summary>
        private SeatInformation seatInformation;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl baseLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup baseLayoutControlGroup;
        private DevExpress.XtraEditors.SimpleButton actionButton;
        private DevExpress.XtraLayout.LayoutControlItem actionButtonLayoutItem;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.LabelControl availableSeatToReturnInformationLabel;
        private DevExpress.XtraLayout.LayoutControlItem availableSeatToReturnInformationLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Constructor and destructor

        public BorrowedSeatUserControl(IState state, ILocalization localization)
        {
            // required by the designer
            this.InitializeComponent();
            this.localization = localization;
            this.state = state;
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

        #endregion

        #region Delegates and events

        /// <summary>
        /// The second argument is the label text exactly as displayed when the button is clicked,
        /// not a value rebuilt from the seat.
        /// </summary>
        public delegate void ActionButtonClickEvent(int lentTrackID, string borrowedSeatInformation);
        /// <summary>
        /// A plain delegate property rather than an event, so assigning a value replaces any
        /// earlier handler; leaving it null makes clicks do nothing.
        /// </summary>
        public ActionButtonClickEvent ActionButtonClick { get; set; }

        #endregion

        #region Properties

        public string ActionButtonCaption
        {
            set
            {
                this.actionButton.Text = value;
            }

            get
            {
                return this.actionButton.Text;
            }
        }

        #endregion

        #region Event handlers

        private void ActionButton_Click(object sender, EventArgs e)
        {
            // The handler returns silently, leaving the state untouched, when no handler is
            // assigned or the validation provider rejects the control's input.
            if (this.ActionButtonClick == null ||
                this.dxValidationProvider.Validate() == false)
            {
                return;
            }

            this.ActionButtonClick.Invoke(this.seatInformation.LentTrackID, this.availableSeatToReturnInformationLabel.Text);
            // Runs only after the delegate returns, so the handler still sees
            // Common.StateCancelled if it was set.
            this.state.RemoveState(Common.StateCancelled);
        }    

        #endregion

        #region Public methods

        /// <summary>
        /// Initialize the user control. 
        /// When enabled is set to true, availableSeatToReturnInformationLabel will be updated with appropriate seat information details such as seat type and expiration date time.
        /// when enabled is set to false, availableSeatToReturnInformationLabel will be updated with messages to display that the user control can't be used.
        /// </summary>
        /// <param name="seat">The SeatInformation object that contain specific seat attributes</param>
        /// <param name="enabled">To decide the availability of seat(s) (true/false) </param>
        internal void Initialize(SeatInformation seat, bool enabled)
        {
            this.seatInformation = seat;
            // The enabled flag is stored on the button itself, and the branch below reads it back
            // from the button.
            this.actionButton.Enabled = enabled;

            if (this.actionButton.Enabled)
            {
                // Placeholder {0} gets the access type's display name and {1} the expiry converted
                // to local time as a short date; ExpiresOnDateUtc must have a value whenever
                // enabled is true, or reading Value throws.
                this.availableSeatToReturnInformationLabel.Text = String.Format(
                    localization.Get<string>(Common.SeatToBorrowAvailableFormat, this.GetType()),
                    AccessTypeHelper.DisplayName(this.seatInformation.AccessType),
                    this.seatInformation.ExpiresOnDateUtc.Value.ToLocalTime().ToString("d"));
            }
            else
            {
                // With the button disabled, the label shows only the localized unavailable message
                // and no seat details.
                this.availableSeatToReturnInformationLabel.Text = localization.Get<string>(Common.SeatUnavailable, this.GetType());
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.availableSeatToReturnInformationLabel = new DevExpress.XtraEditors.LabelControl();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.baseLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.actionButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.availableSeatToReturnInformationLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).BeginInit();
            this.baseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionButtonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableSeatToReturnInformationLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // baseLayoutControl
            // 
            this.baseLayoutControl.AllowCustomizationMenu = false;
            this.baseLayoutControl.Controls.Add(this.availableSeatToReturnInformationLabel);
            this.baseLayoutControl.Controls.Add(this.actionButton);
            this.baseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.baseLayoutControl.Name = "baseLayoutControl";
            this.baseLayoutControl.Root = this.baseLayoutControlGroup;
            this.baseLayoutControl.Size = new System.Drawing.Size(530, 60);
            this.baseLayoutControl.TabIndex = 0;
            this.baseLayoutControl.Text = "baseLayoutControl";
            // 
            // availableSeatToReturnInformationLabel
            // 
            this.availableSeatToReturnInformationLabel.AllowHtmlString = true;
            this.availableSeatToReturnInformationLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.availableSeatToReturnInformationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.availableSeatToReturnInformationLabel.Location = new System.Drawing.Point(12, 12);
            this.availableSeatToReturnInformationLabel.Name = "availableSeatToReturnInformationLabel";
            this.availableSeatToReturnInformationLabel.Size = new System.Drawing.Size(357, 22);
            this.availableSeatToReturnInformationLabel.StyleController = this.baseLayoutControl;
            this.availableSeatToReturnInformationLabel.TabIndex = 9;
            this.availableSeatToReturnInformationLabel.Text = "availableSeatToReturnInformationLabel";
            // 
            // actionButton
            // 
            this.actionButton.Location = new System.Drawing.Point(373, 12);
            this.actionButton.MaximumSize = new System.Drawing.Size(200, 0);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(145, 22);
            this.actionButton.StyleController = this.baseLayoutControl;
            this.actionButton.TabIndex = 8;
            this.actionButton.Text = "actionButton";
            this.actionButton.Click += new System.EventHandler(this.ActionButton_Click);
            // 
            // baseLayoutControlGroup
            // 
            this.baseLayoutControlGroup.CustomizationFormText = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.baseLayoutControlGroup.GroupBordersVisible = false;
            this.baseLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.actionButtonLayoutItem,
            this.availableSeatToReturnInformationLayoutItem,
            this.emptySpaceItem1});
            this.baseLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.baseLayoutControlGroup.Name = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.baseLayoutControlGroup.Size = new System.Drawing.Size(530, 60);
            this.baseLayoutControlGroup.Text = "baseLayoutControlGroup";
            this.baseLayoutControlGroup.TextVisible = false;
            // 
            // actionButtonLayoutItem
            // 
            this.actionButtonLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.actionButtonLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.actionButtonLayoutItem.Control = this.actionButton;
            this.actionButtonLayoutItem.CustomizationFormText = "actionButtonLayoutItem";
            this.actionButtonLayoutItem.Location = new System.Drawing.Point(361, 0);
            this.actionButtonLayoutItem.Name = "actionButtonLayoutItem";
            this.actionButtonLayoutItem.Size = new System.Drawing.Size(149, 26);
            this.actionButtonLayoutItem.Text = "actionButtonLayoutItem";
            this.actionButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.actionButtonLayoutItem.TextToControlDistance = 0;
            this.actionButtonLayoutItem.TextVisible = false;
            // 
            // availableSeatToReturnInformationLayoutItem
            // 
            this.availableSeatToReturnInformationLayoutItem.Control = this.availableSeatToReturnInformationLabel;
            this.availableSeatToReturnInformationLayoutItem.CustomizationFormText = "availableSeatToReturnInformationLayoutItem";
            this.availableSeatToReturnInformationLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.availableSeatToReturnInformationLayoutItem.MaxSize = new System.Drawing.Size(0, 26);
            this.availableSeatToReturnInformationLayoutItem.MinSize = new System.Drawing.Size(14, 26);
            this.availableSeatToReturnInformationLayoutItem.Name = "availableSeatToReturnInformationLayoutItem";
            this.availableSeatToReturnInformationLayoutItem.Size = new System.Drawing.Size(361, 26);
            this.availableSeatToReturnInformationLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.availableSeatToReturnInformationLayoutItem.Text = "availableSeatToReturnInformationLayoutItem";
            this.availableSeatToReturnInformationLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.availableSeatToReturnInformationLayoutItem.TextToControlDistance = 0;
            this.availableSeatToReturnInformationLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 26);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(510, 14);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // BorrowedSeatUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.baseLayoutControl);
            this.MaximumSize = new System.Drawing.Size(530, 60);
            this.MinimumSize = new System.Drawing.Size(530, 60);
            this.Name = "BorrowedSeatUserControl";
            this.Size = new System.Drawing.Size(530, 60);
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).EndInit();
            this.baseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionButtonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableSeatToReturnInformationLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
