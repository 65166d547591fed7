/*
 * Shows an error dialog that hosts a DxThreadExceptionUserControl inside a DevExpress layout and
 * passes most of its own properties straight through to that control. The designer code builds the
 * Continue and Close buttons and an empty layout group. The constructor then creates the user
 * control and places it in that group. Continue closes with DialogResult.OK and Close closes with
 * Abort, while IsFatal hides Continue through its layout visibility. On closing, the dialog
 * cancels the close while the user control reports errors; otherwise it calls the user-defined
 * hook and detaches the control.
 */
#region Using Directives

using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface.Ux;

#endregion

namespace DorsaVo.Common.Ux
{
    public class DxThreadExceptionDialog : QpXtraForm
    {

        #region Private Fields

        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so it is not listed in
        /// the designer's control setup.
        /// </summary>
        private DxThreadExceptionUserControl dxThreadExceptionUserControl;
        private DevExpress.XtraLayout.LayoutControlItem dxThreadExceptionUserControlLayoutItem;
        private DevExpress.XtraEditors.SimpleButton abortButton;
        private DevExpress.XtraLayout.LayoutControlItem abortLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem buttonEmptySpace;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton continueButton;
        private DevExpress.XtraLayout.LayoutControlItem continueLayoutItem;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup userControlLayoutGroup;

        #endregion

        /// <summary>
        /// The order matters: InitializeComponent must run first because it creates
        /// userControlLayoutGroup, and the Add call below would throw a NullReferenceException on a
        /// null group.
        /// </summary>
        public DxThreadExceptionDialog()
        {
            InitializeComponent();
            this.dxThreadExceptionUserControl = new DxThreadExceptionUserControl();
            this.dxThreadExceptionUserControlLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            // Hiding the item text keeps the layout from reserving a caption label beside the
            // hosted control.
            this.dxThreadExceptionUserControlLayoutItem.TextVisible = false;
            this.dxThreadExceptionUserControlLayoutItem.Control = dxThreadExceptionUserControl;
            userControlLayoutGroup.Add(this.dxThreadExceptionUserControlLayoutItem);
        }

        #region Properties

        /// <summary>
        /// May be null; the closing handler calls FinalizeUI and detaches the control only when a
        /// value is set here.
        /// </summary>
        public IExceptionHandlerUserDefined UserDefined
        {
            get { return dxThreadExceptionUserControl.UserDefined ; }
            set { dxThreadExceptionUserControl.UserDefined = value; }
        }

        public string DetailText
        {
            get { return dxThreadExceptionUserControl.DetailText; }
            set { dxThreadExceptionUserControl.DetailText = value; }
        }

        public string EmailInformationCaption
        {
            get { return dxThreadExceptionUserControl.EmailInformationCaption; }
            set { dxThreadExceptionUserControl.EmailInformationCaption = value; }
        }

        public string EmailInformationText
        {
            get { return dxThreadExceptionUserControl.EmailInformationText; }
            set { dxThreadExceptionUserControl.EmailInformationText = value; }
        }

        public string FromEmail
        {
            get { return dxThreadExceptionUserControl.FromEmail; }
            set { dxThreadExceptionUserControl.FromEmail = value; }
        }

        public string HowAffectedCaption
        {
            get { return dxThreadExceptionUserControl.HowAffectedCaption; }
            set { dxThreadExceptionUserControl.HowAffectedCaption = value; }
        }

        public string HowAffectedText
        {
            get { return dxThreadExceptionUserControl.HowAffectedText; }
            set { dxThreadExceptionUserControl.HowAffectedText = value; }
        }

        public bool IncludeScreenshotInEmail
        {
            get { return dxThreadExceptionUserControl.IncludeScreenshotInEmail; }
            set { dxThreadExceptionUserControl.IncludeScreenshotInEmail = value; }
        }

        /// <summary>
        /// Holds no backing field; the value is read back from the Continue item's visibility.
        /// Setting true makes it Never, so the getter returns true; setting false makes it Always,
        /// so the getter returns false.
        /// </summary>
        public bool IsFatal
        {
            get 
            {
                return continueLayoutItem.Visibility == LayoutVisibility.Never;
            }
            set 
            {
                if (value)
                    this.continueLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                else
                    this.continueLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        public Image Screenshot
        {
            get { return dxThreadExceptionUserControl.Screenshot; }
            set { dxThreadExceptionUserControl.Screenshot = value; }
        }

        public bool SendEmail
        {
            get { return dxThreadExceptionUserControl.SendEmail; }
            set { dxThreadExceptionUserControl.SendEmail = value; }
        }

        public bool ShowEmailControls
        {
            get { return dxThreadExceptionUserControl.ShowEmailControls; }
            set { dxThreadExceptionUserControl.ShowEmailControls = value; }
        }

        public string WhatHappenedCaption
        {
            get { return dxThreadExceptionUserControl.WhatHappenedCaption; }
            set { dxThreadExceptionUserControl.WhatHappenedCaption = value; }
        }

        public string WhatHappenedText
        {
            get { return dxThreadExceptionUserControl.WhatHappenedText; }
            set { dxThreadExceptionUserControl.WhatHappenedText = value; }
        }

        public string WhatToDoCaption
        {
            get { return dxThreadExceptionUserControl.WhatToDoCaption; }
            set { dxThreadExceptionUserControl.WhatToDoCaption = value; }
        }

        public string WhatToDoText
        {
            get { return dxThreadExceptionUserControl.WhatToDoText; }
            set { dxThreadExceptionUserControl.WhatToDoText = value; }
        }

        /// <summary>
        /// Disposes the current screenshot image before base.Dispose(), which in turn reaches
        /// Dispose(bool). Because this method hides the inherited one instead of overriding it, it
        /// runs only when called through a DxThreadExceptionDialog-typed reference.
        /// </summary>
        public void Dispose()
        {
            if (Screenshot != null)
                Screenshot.Dispose();
            base.Dispose();
        }

        #endregion

        #region Private Event Methods

        /// <summary>
        /// The error check runs before any finalization, so the user-defined hook only finalizes on
        /// a close that actually goes ahead.
        /// </summary>
        private void DxThreadExceptionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Check for errors
            if (dxThreadExceptionUserControl.HasUxErrors)
            {
                // The sound gives feedback because setting Cancel keeps the dialog open with no
                // other visible change, letting the user correct the flagged input.
                SystemSounds.Exclamation.Play();
                e.Cancel = true;
                return;
            }
            // User defined.
            if (this.UserDefined != null)
            {
                // Update.
                UserDefined.FinalizeUI();
                // IMPORTANT: We are removing our dxThreadExceptionUserControl from the View.  We
                // do this in case the consumer decides to keep this dialog open and re-use it.
                dxThreadExceptionUserControl.Parent = null;
                // Clearing Parent removes the control from the WinForms control tree, and removing
                // the layout item also drops it from the DevExpress layout, so it belongs to
                // neither afterward.
                userControlLayoutGroup.Remove(this.dxThreadExceptionUserControlLayoutItem);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer, because managed components must not be touched during finalization.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.continueButton = new DevExpress.XtraEditors.SimpleButton();
            this.abortButton = new DevExpress.XtraEditors.SimpleButton();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.abortLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.continueLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.userControlLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abortLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.continueLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userControlLayoutGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.continueButton);
            this.layoutControl.Controls.Add(this.abortButton);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(618, 584);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // continueButton
            // 
            this.continueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.continueButton.Location = new System.Drawing.Point(390, 560);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(111, 22);
            this.continueButton.StyleController = this.layoutControl;
            this.continueButton.TabIndex = 6;
            this.continueButton.Text = "&Continue";
            // 
            // abortButton
            // 
            this.abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.abortButton.Location = new System.Drawing.Point(505, 560);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(111, 22);
            this.abortButton.StyleController = this.layoutControl;
            this.abortButton.TabIndex = 5;
            this.abortButton.Text = "&Close";
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.abortLayoutItem,
            this.continueLayoutItem,
            this.buttonEmptySpace,
            this.userControlLayoutGroup});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.rootLayoutGroup.Size = new System.Drawing.Size(618, 584);
            this.rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Text = "rootLayoutGroup";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // abortLayoutItem
            // 
            this.abortLayoutItem.Control = this.abortButton;
            this.abortLayoutItem.CustomizationFormText = "abortLayoutItem";
            this.abortLayoutItem.Location = new System.Drawing.Point(503, 558);
            this.abortLayoutItem.Name = "abortLayoutItem";
            this.abortLayoutItem.Size = new System.Drawing.Size(115, 26);
            this.abortLayoutItem.Text = "abortLayoutItem";
            this.abortLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.abortLayoutItem.TextToControlDistance = 0;
            this.abortLayoutItem.TextVisible = false;
            // 
            // continueLayoutItem
            // 
            this.continueLayoutItem.Control = this.continueButton;
            this.continueLayoutItem.CustomizationFormText = "continueLayoutItem";
            this.continueLayoutItem.Location = new System.Drawing.Point(388, 558);
            this.continueLayoutItem.Name = "continueLayoutItem";
            this.continueLayoutItem.Size = new System.Drawing.Size(115, 26);
            this.continueLayoutItem.Text = "continueLayoutItem";
            this.continueLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.continueLayoutItem.TextToControlDistance = 0;
            this.continueLayoutItem.TextVisible = false;
            // 
            // buttonEmptySpace
            // 
            this.buttonEmptySpace.CustomizationFormText = "buttonEmptySpace";
            this.buttonEmptySpace.Location = new System.Drawing.Point(0, 498);
            this.buttonEmptySpace.Name = "buttonEmptySpace";
            this.buttonEmptySpace.Size = new System.Drawing.Size(367, 26);
            this.buttonEmptySpace.Text = "buttonEmptySpace";
            this.buttonEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // userControlLayoutGroup
            // 
            this.userControlLayoutGroup.CustomizationFormText = "appErrorUserControlLayoutGroup";
            this.userControlLayoutGroup.GroupBordersVisible = false;
            this.userControlLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.userControlLayoutGroup.Name = "userControlLayoutGroup";
            this.userControlLayoutGroup.Size = new System.Drawing.Size(584, 498);
            this.userControlLayoutGroup.Text = "userControlLayoutGroup";
            this.userControlLayoutGroup.TextVisible = false;
            // 
            // DxThreadExceptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(618, 584);
            this.Controls.Add(this.layoutControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 560);
            this.Name = "DxThreadExceptionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DxThreadExceptionDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abortLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.continueLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userControlLayoutGroup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
