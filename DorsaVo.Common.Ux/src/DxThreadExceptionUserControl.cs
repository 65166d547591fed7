/*
 * A DevExpress user control that shows an application error to the user in four tabs: explanatory
 * texts, an optional tab supplied by the host, read-only technical details and a screenshot. It
 * also offers choices for emailing the error. Almost every public property reads or writes a
 * designer-created control directly, so a host dialog sets captions and texts before showing the
 * control and reads back the email choices afterwards. The UserDefined setter inserts a
 * host-supplied control into a hidden tab once. HasUxErrors reports whether the email-address rule
 * currently fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using DorsaVo.Common.Interface.Ux;


namespace DorsaVo.Common.Ux
{
	/// <summary>
	/// UI for the DxThreadExceptionDlg.
	/// </summary>
	public class DxThreadExceptionUserControl : XtraUserControl
	{
		#region fields

		/// <summary>
		/// User defined.
		/// </summary>
		private IExceptionHandlerUserDefined userDefined;

		/// <summary>
		/// Having to keep reference to user defined layout control.
		/// </summary>
		private LayoutControlItem userDefinedLayoutItem;

		/// <summary>
		/// Whether the user defined UI is initialized.
		/// </summary>
		private bool userDefinedInitialized;

		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DxThreadExceptionUserControl"/> class.
		/// </summary>
		public DxThreadExceptionUserControl()
		{
			// Must run first, because the two following lines use fields that only exist once the
			// designer code has created them.
			this.InitializeComponent();
			// Index 0 is the General page, the first entry in the tabbedGroup page list, so the
			// control always opens on the explanatory texts.
			this.tabbedGroup.SelectedTabPageIndex = 0;
			// This is the only control given a rule, so the provider's invalid-control list, and
			// with it HasUxErrors, depends solely on this text box.
			this.dxValidationProvider.SetValidationRule(this.fromEmailTextEdit, new EmailValidationRule());
		}

		#endregion

		#region properties

		#region public

		/// <summary>
		/// Exception user defined.
		/// </summary>
		public IExceptionHandlerUserDefined UserDefined
		{
			get { return this.userDefined; }
			set
			{
				// Assigning the instance already held does nothing, so InitializeUI is not called
				// again for it.
				if (this.userDefined != value)
				{
					// Only the first non-null assignment stores the value and builds the tab. A
					// later, different value is not stored, so the call below then runs
					// InitializeUI on the first stored object again.
					if (!this.userDefinedInitialized)
					{
						this.userDefined = value;
						this.InitializeUserDefined();
						this.userDefinedInitialized = true;
					}
					// On the first assignment this runs after the layout item has been added, so
					// the host's control already sits in its tab when it initializes.
					this.UserDefined.InitializeUI();
				}
			}
		}

		/// <summary>
		/// Gets or sets the detail text.
		/// </summary>
		/// <value>The detail text.</value>
		public string DetailText
		{
			// The memo is read-only, without word wrap and with both scroll bars, so long
			// stack-trace lines stay on one row.
			get { return this.detailsMemo.Text; }
			set { this.detailsMemo.Text = value; }
		}

		/// <summary>
		/// Gets or sets the email information caption.
		/// </summary>
		/// <value>The email information caption.</value>
		public string EmailInformationCaption
		{
			get { return this.emailLayoutControlGroup.Text; }
			set { this.emailLayoutControlGroup.Text = value; }
		}

		/// <summary>
		/// Gets or sets the email information text.
		/// </summary>
		/// <value>The email information text.</value>
		public string EmailInformationText
		{
			get { return this.emailInformationLabel.Text; }
			set { this.emailInformationLabel.Text = value; }
		}

		/// <summary>
		/// Gets or sets from email.
		/// </summary>
		/// <value>From email.</value>
		public string FromEmail
		{
			get { return this.fromEmailTextEdit.Text; }
			set { this.fromEmailTextEdit.Text = value; }
		}

		/// <summary>
		/// Gets if the controls have errors.
		/// </summary>
		/// <value><c>true</c> if this instance has UIX errors; otherwise, <c>false</c>.</value>
		public bool HasUxErrors
		{
			// Counts the controls that currently fail their rules, so the result is true only
			// while the from-address text fails its email rule.
			get { return this.dxValidationProvider.GetInvalidControls().Count > 0; }
		}

		/// <summary>
		/// Gets or sets the how affected text.
		/// </summary>
		/// <value>The how affected text.</value>
		public string HowAffectedCaption
		{
			get { return this.howAffectedLayoutControlGroup.Text; }
			set { this.howAffectedLayoutControlGroup.Text = value; }
		}

		/// <summary>
		/// Gets or sets the how affected text.
		/// </summary>
		/// <value>The how affected text.</value>
		public string HowAffectedText
		{
			get { return this.howAffectedLabel.Text; }
			set { this.howAffectedLabel.Text = value; }
		}

		/// <summary>
		/// Gets or sets if should include screenshot in email.
		/// </summary>
		/// <value>if should include screenshot in email</value>
		public bool IncludeScreenshotInEmail
		{
			// The designer checks this box by default, so this reads true until a caller changes
			// it.
			get { return this.includeScreenshotInEmailCheckBox.Checked; }
			set { this.includeScreenshotInEmailCheckBox.Checked = value; }
		}

		/// <summary>
		/// Gets or sets the screenshot.
		/// </summary>
		/// <value>The screenshot.</value>
		public Image Screenshot
		{
			// The picture is squeezed and aligned top-left, so a large screenshot is shrunk to fit
			// the tab.
			get { return this.screenshotPicture.Image; }
			set { this.screenshotPicture.Image = value; }
		}

		/// <summary>
		/// Gets or sets whether to send email.
		/// </summary>
		/// <value>Whether to send email</value>
		public bool SendEmail
		{
			// Also checked by default in the designer.
			get { return this.sendEmailCheckBox.Checked; }
			set { this.sendEmailCheckBox.Checked = value; }
		}

		/// <summary>
		/// Gets if the email controls should be shown/hidden.
		/// </summary>
		/// <value>The show email controls.</value>
		public bool ShowEmailControls
		{
			// The getter reads Visible, while the setter writes the layout Visibility mode.
			get { return this.emailLayoutControlGroup.Visible; }
			set
			{
				if (value)
				{
					// Always and Never add the whole email group to, or remove it from, the What
					// To Do section's layout, including the checkboxes, the address box and the
					// separator.
					this.emailLayoutControlGroup.Visibility = LayoutVisibility.Always;
				}
				else
				{
					this.emailLayoutControlGroup.Visibility = LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Gets or sets the what happened caption.
		/// </summary>
		/// <value>The what happened caption.</value>
		public string WhatHappenedCaption
		{
			get { return this.whatHappenedLayoutControlGroup.Text; }
			set { this.whatHappenedLayoutControlGroup.Text = value; }
		}

		/// <summary>
		/// Gets or sets the what happened text.
		/// </summary>
		/// <value>The what happened text.</value>
		public string WhatHappenedText
		{
			get { return this.whatHappenedLabel.Text; }
			set { this.whatHappenedLabel.Text = value; }
		}

		/// <summary>
		/// Gets or sets the what to do caption.
		/// </summary>
		/// <value>The what to do caption.</value>
		public string WhatToDoCaption
		{
			get { return this.whatToDoLayoutControlGroup.Text; }
			set { this.whatToDoLayoutControlGroup.Text = value; }
		}

		/// <summary>
		/// Gets or sets the what to do text.
		/// </summary>
		/// <value>The what to do text.</value>
		public string WhatToDoText
		{
			get { return this.whatToDoLabel.Text; }
			set { this.whatToDoLabel.Text = value; }
		}

		#endregion

		#endregion

		#region methods

		#region private

		/// <summary>
		/// Initializes the user defined controls.
		/// </summary>
		private void InitializeUserDefined()
		{
			// With no object, the user-defined tab keeps its designer visibility of Never and
			// stays hidden.
			if (this.UserDefined == null)
			{
				return;
			}

			// This group is the second page of tabbedGroup. Switching it from Never to Always
			// makes the tab appear, and its Text becomes the tab caption.
			this.userDefinedLayoutControlGroup.Visibility = LayoutVisibility.Always;
			this.userDefinedLayoutControlGroup.Text = this.UserDefined.TabText;
			this.userDefinedLayoutItem = new LayoutControlItem();
			// Hiding the item text lets the host's control take the whole tab, without a caption
			// beside it.
			this.userDefinedLayoutItem.TextVisible = false;
			this.userDefinedLayoutItem.Control = this.UserDefined.UserInterface;
			// The item is created in code rather than in the designer because the hosted control
			// is only known at run time.
			this.userDefinedLayoutControlGroup.AddItem(this.userDefinedLayoutItem);
		}

		#endregion

		#region protected

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container holds dxValidationProvider, which was created with it, so the
				// provider is released here.
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			// The base call disposes child controls, including layoutControl and the editors it
			// hosts.
			base.Dispose(disposing);
		}

		#endregion

		#region component designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.includeScreenshotInEmailCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.whatHappenedLabel = new DevExpress.XtraEditors.LabelControl();
			this.howAffectedLabel = new DevExpress.XtraEditors.LabelControl();
			this.whatToDoLabel = new DevExpress.XtraEditors.LabelControl();
			this.fromEmailTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.sendEmailCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.screenshotPicture = new DevExpress.XtraEditors.PictureEdit();
			this.detailsMemo = new DevExpress.XtraEditors.MemoEdit();
			this.emailInformationLabel = new DevExpress.XtraEditors.LabelControl();
			this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
			this.generalLayoutTab = new DevExpress.XtraLayout.LayoutControlGroup();
			this.whatToDoLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.whatCanYouDoAboutItLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emailLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.fromEmailLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.sendEmailLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.includeScreenshotInEmailLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emailInformationLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.howAffectedLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.howDoesThisAffectYouLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.whatHappenedLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.whatHappenedLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.userDefinedLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.technicalDetailsLayoutTab = new DevExpress.XtraLayout.LayoutControlGroup();
			this.detailsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.screenshotLayoutTab = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.includeScreenshotInEmailCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromEmailTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sendEmailCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.screenshotPicture.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailsMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.generalLayoutTab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.whatToDoLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.whatCanYouDoAboutItLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromEmailLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sendEmailLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeScreenshotInEmailLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailInformationLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.howAffectedLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.howDoesThisAffectYouLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.whatHappenedLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.whatHappenedLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userDefinedLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.technicalDetailsLayoutTab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.screenshotLayoutTab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.labelControl1);
			this.layoutControl.Controls.Add(this.includeScreenshotInEmailCheckBox);
			this.layoutControl.Controls.Add(this.whatHappenedLabel);
			this.layoutControl.Controls.Add(this.howAffectedLabel);
			this.layoutControl.Controls.Add(this.whatToDoLabel);
			this.layoutControl.Controls.Add(this.fromEmailTextEdit);
			this.layoutControl.Controls.Add(this.sendEmailCheckBox);
			this.layoutControl.Controls.Add(this.screenshotPicture);
			this.layoutControl.Controls.Add(this.detailsMemo);
			this.layoutControl.Controls.Add(this.emailInformationLabel);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.rootLayoutGroup;
			this.layoutControl.Size = new System.Drawing.Size(606, 513);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = "DxThreadExceptionUserControl";
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.LineVisible = true;
			this.labelControl1.Location = new System.Drawing.Point(18, 455);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(570, 13);
			this.labelControl1.StyleController = this.layoutControl;
			this.labelControl1.TabIndex = 15;
			// 
			// includeScreenshotInEmailCheckBox
			// 
			this.includeScreenshotInEmailCheckBox.AutoSizeInLayoutControl = true;
			this.includeScreenshotInEmailCheckBox.EditValue = true;
			this.includeScreenshotInEmailCheckBox.Location = new System.Drawing.Point(100, 473);
			this.includeScreenshotInEmailCheckBox.Name = "includeScreenshotInEmailCheckBox";
			this.includeScreenshotInEmailCheckBox.Properties.Caption = "Include Screenshot";
			this.includeScreenshotInEmailCheckBox.Size = new System.Drawing.Size(150, 18);
			this.includeScreenshotInEmailCheckBox.StyleController = this.layoutControl;
			this.includeScreenshotInEmailCheckBox.TabIndex = 12;
			// 
			// whatHappenedLabel
			// 
			this.whatHappenedLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.whatHappenedLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.whatHappenedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.whatHappenedLabel.Location = new System.Drawing.Point(14, 53);
			this.whatHappenedLabel.MinimumSize = new System.Drawing.Size(0, 50);
			this.whatHappenedLabel.Name = "whatHappenedLabel";
			this.whatHappenedLabel.Size = new System.Drawing.Size(578, 50);
			this.whatHappenedLabel.StyleController = this.layoutControl;
			this.whatHappenedLabel.TabIndex = 11;
			this.whatHappenedLabel.Text = "The software ran into an unexpected problem it needs to close.";
			// 
			// howAffectedLabel
			// 
			this.howAffectedLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.howAffectedLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.howAffectedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.howAffectedLabel.Location = new System.Drawing.Point(14, 140);
			this.howAffectedLabel.MinimumSize = new System.Drawing.Size(0, 70);
			this.howAffectedLabel.Name = "howAffectedLabel";
			this.howAffectedLabel.Size = new System.Drawing.Size(578, 70);
			this.howAffectedLabel.StyleController = this.layoutControl;
			this.howAffectedLabel.TabIndex = 10;
			this.howAffectedLabel.Text = "howAffectedLabel";
			// 
			// whatToDoLabel
			// 
			this.whatToDoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.whatToDoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.whatToDoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.whatToDoLabel.Location = new System.Drawing.Point(14, 247);
			this.whatToDoLabel.MinimumSize = new System.Drawing.Size(0, 70);
			this.whatToDoLabel.Name = "whatToDoLabel";
			this.whatToDoLabel.Size = new System.Drawing.Size(578, 70);
			this.whatToDoLabel.StyleController = this.layoutControl;
			this.whatToDoLabel.TabIndex = 9;
			this.whatToDoLabel.Text = "You can send details of this error to help us make the software more robust. \r\nSen" +
    "d error email";
			// 
			// fromEmailTextEdit
			// 
			this.fromEmailTextEdit.Location = new System.Drawing.Point(316, 473);
			this.fromEmailTextEdit.Name = "fromEmailTextEdit";
			this.fromEmailTextEdit.Size = new System.Drawing.Size(272, 20);
			this.fromEmailTextEdit.StyleController = this.layoutControl;
			this.fromEmailTextEdit.TabIndex = 14;
			// 
			// sendEmailCheckBox
			// 
			this.sendEmailCheckBox.AutoSizeInLayoutControl = true;
			this.sendEmailCheckBox.EditValue = true;
			this.sendEmailCheckBox.Location = new System.Drawing.Point(18, 473);
			this.sendEmailCheckBox.Name = "sendEmailCheckBox";
			this.sendEmailCheckBox.Properties.Caption = "Send Mail";
			this.sendEmailCheckBox.Size = new System.Drawing.Size(72, 18);
			this.sendEmailCheckBox.StyleController = this.layoutControl;
			this.sendEmailCheckBox.TabIndex = 13;
			// 
			// screenshotPicture
			// 
			this.screenshotPicture.Location = new System.Drawing.Point(10, 31);
			this.screenshotPicture.Name = "screenshotPicture";
			this.screenshotPicture.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.screenshotPicture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
			this.screenshotPicture.Size = new System.Drawing.Size(586, 472);
			this.screenshotPicture.StyleController = this.layoutControl;
			this.screenshotPicture.TabIndex = 8;
			// 
			// detailsMemo
			// 
			this.detailsMemo.Location = new System.Drawing.Point(10, 31);
			this.detailsMemo.Name = "detailsMemo";
			this.detailsMemo.Properties.ReadOnly = true;
			this.detailsMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.detailsMemo.Properties.WordWrap = false;
			this.detailsMemo.Size = new System.Drawing.Size(586, 472);
			this.detailsMemo.StyleController = this.layoutControl;
			this.detailsMemo.TabIndex = 7;
			// 
			// emailInformationLabel
			// 
			this.emailInformationLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.emailInformationLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.emailInformationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.emailInformationLabel.Location = new System.Drawing.Point(18, 349);
			this.emailInformationLabel.MinimumSize = new System.Drawing.Size(0, 7);
			this.emailInformationLabel.Name = "emailInformationLabel";
			this.emailInformationLabel.Size = new System.Drawing.Size(570, 13);
			this.emailInformationLabel.StyleController = this.layoutControl;
			this.emailInformationLabel.TabIndex = 10;
			this.emailInformationLabel.Text = "no further action is required.";
			// 
			// rootLayoutGroup
			// 
			this.rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
			this.rootLayoutGroup.GroupBordersVisible = false;
			this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedGroup});
			this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
			this.rootLayoutGroup.Name = "rootLayoutGroup";
			this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
			this.rootLayoutGroup.Size = new System.Drawing.Size(606, 513);
			this.rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.rootLayoutGroup.Text = "rootLayoutGroup";
			this.rootLayoutGroup.TextVisible = false;
			// 
			// tabbedGroup
			// 
			this.tabbedGroup.CustomizationFormText = "tabbedGroup";
			this.tabbedGroup.Location = new System.Drawing.Point(0, 0);
			this.tabbedGroup.Name = "tabbedGroup";
			this.tabbedGroup.SelectedTabPage = this.generalLayoutTab;
			this.tabbedGroup.SelectedTabPageIndex = 0;
			this.tabbedGroup.Size = new System.Drawing.Size(606, 513);
			this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.generalLayoutTab,
            this.userDefinedLayoutControlGroup,
            this.technicalDetailsLayoutTab,
            this.screenshotLayoutTab});
			this.tabbedGroup.Text = "tabbedGroup";
			// 
			// generalLayoutTab
			// 
			this.generalLayoutTab.CustomizationFormText = "General";
			this.generalLayoutTab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.whatToDoLayoutControlGroup,
            this.howAffectedLayoutControlGroup,
            this.whatHappenedLayoutControlGroup});
			this.generalLayoutTab.Location = new System.Drawing.Point(0, 0);
			this.generalLayoutTab.Name = "generalLayoutTab";
			this.generalLayoutTab.OptionsItemText.TextToControlDistance = 5;
			this.generalLayoutTab.Size = new System.Drawing.Size(596, 482);
			this.generalLayoutTab.Text = "General";
			// 
			// whatToDoLayoutControlGroup
			// 
			this.whatToDoLayoutControlGroup.CustomizationFormText = "What To Do";
			this.whatToDoLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.whatCanYouDoAboutItLayoutItem,
            this.emailLayoutControlGroup});
			this.whatToDoLayoutControlGroup.Location = new System.Drawing.Point(0, 194);
			this.whatToDoLayoutControlGroup.Name = "whatToDoLayoutControlGroup";
			this.whatToDoLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
			this.whatToDoLayoutControlGroup.Size = new System.Drawing.Size(596, 288);
			this.whatToDoLayoutControlGroup.Text = "whatToDoLabel";
			// 
			// whatCanYouDoAboutItLayoutItem
			// 
			this.whatCanYouDoAboutItLayoutItem.Control = this.whatToDoLabel;
			this.whatCanYouDoAboutItLayoutItem.CustomizationFormText = "whatCanYouDoAboutItLayoutItem";
			this.whatCanYouDoAboutItLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.whatCanYouDoAboutItLayoutItem.Name = "whatCanYouDoAboutItLayoutItem";
			this.whatCanYouDoAboutItLayoutItem.Size = new System.Drawing.Size(588, 80);
			this.whatCanYouDoAboutItLayoutItem.Text = "whatCanYouDoAboutItLayoutItem";
			this.whatCanYouDoAboutItLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.whatCanYouDoAboutItLayoutItem.TextToControlDistance = 0;
			this.whatCanYouDoAboutItLayoutItem.TextVisible = false;
			// 
			// emailLayoutControlGroup
			// 
			this.emailLayoutControlGroup.CustomizationFormText = "Email";
			this.emailLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.fromEmailLayoutItem,
            this.sendEmailLayoutItem,
            this.includeScreenshotInEmailLayoutItem,
            this.emailInformationLayoutItem,
            this.layoutControlItem2});
			this.emailLayoutControlGroup.Location = new System.Drawing.Point(0, 80);
			this.emailLayoutControlGroup.Name = "emailLayoutControlGroup";
			this.emailLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
			this.emailLayoutControlGroup.Size = new System.Drawing.Size(588, 181);
			this.emailLayoutControlGroup.Text = "Send error email";
			// 
			// fromEmailLayoutItem
			// 
			this.fromEmailLayoutItem.Control = this.fromEmailTextEdit;
			this.fromEmailLayoutItem.CustomizationFormText = "Email address";
			this.fromEmailLayoutItem.Location = new System.Drawing.Point(242, 124);
			this.fromEmailLayoutItem.Name = "fromEmailLayoutItem";
			this.fromEmailLayoutItem.Size = new System.Drawing.Size(338, 30);
			this.fromEmailLayoutItem.Text = "Email address";
			this.fromEmailLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.fromEmailLayoutItem.TextSize = new System.Drawing.Size(51, 13);
			this.fromEmailLayoutItem.TextToControlDistance = 5;
			// 
			// sendEmailLayoutItem
			// 
			this.sendEmailLayoutItem.Control = this.sendEmailCheckBox;
			this.sendEmailLayoutItem.CustomizationFormText = "sendEmailLayoutItem";
			this.sendEmailLayoutItem.Location = new System.Drawing.Point(0, 124);
			this.sendEmailLayoutItem.Name = "sendEmailLayoutItem";
			this.sendEmailLayoutItem.Size = new System.Drawing.Size(82, 30);
			this.sendEmailLayoutItem.Text = "sendEmailLayoutItem";
			this.sendEmailLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.sendEmailLayoutItem.TextToControlDistance = 0;
			this.sendEmailLayoutItem.TextVisible = false;
			// 
			// includeScreenshotInEmailLayoutItem
			// 
			this.includeScreenshotInEmailLayoutItem.Control = this.includeScreenshotInEmailCheckBox;
			this.includeScreenshotInEmailLayoutItem.CustomizationFormText = "includeScreenshotLayoutItem";
			this.includeScreenshotInEmailLayoutItem.Location = new System.Drawing.Point(82, 124);
			this.includeScreenshotInEmailLayoutItem.Name = "includeScreenshotInEmailLayoutItem";
			this.includeScreenshotInEmailLayoutItem.Size = new System.Drawing.Size(160, 30);
			this.includeScreenshotInEmailLayoutItem.Text = "includeScreenshotInEmailLayoutItem";
			this.includeScreenshotInEmailLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.includeScreenshotInEmailLayoutItem.TextToControlDistance = 0;
			this.includeScreenshotInEmailLayoutItem.TextVisible = false;
			// 
			// emailInformationLayoutItem
			// 
			this.emailInformationLayoutItem.Control = this.emailInformationLabel;
			this.emailInformationLayoutItem.CustomizationFormText = "emailInformationLayoutItem";
			this.emailInformationLayoutItem.FillControlToClientArea = false;
			this.emailInformationLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.emailInformationLayoutItem.MinSize = new System.Drawing.Size(31, 40);
			this.emailInformationLayoutItem.Name = "emailInformationLayoutItem";
			this.emailInformationLayoutItem.Size = new System.Drawing.Size(580, 111);
			this.emailInformationLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emailInformationLayoutItem.Text = "emailInformationLayoutItem";
			this.emailInformationLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.emailInformationLayoutItem.TextToControlDistance = 0;
			this.emailInformationLayoutItem.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.labelControl1;
			this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 111);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
			this.layoutControlItem2.Size = new System.Drawing.Size(580, 13);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// howAffectedLayoutControlGroup
			// 
			this.howAffectedLayoutControlGroup.CustomizationFormText = "layoutControlGroup2";
			this.howAffectedLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.howDoesThisAffectYouLayoutItem});
			this.howAffectedLayoutControlGroup.Location = new System.Drawing.Point(0, 87);
			this.howAffectedLayoutControlGroup.Name = "howAffectedLayoutControlGroup";
			this.howAffectedLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
			this.howAffectedLayoutControlGroup.Size = new System.Drawing.Size(596, 107);
			this.howAffectedLayoutControlGroup.Text = "layoutControlGroup2";
			// 
			// howDoesThisAffectYouLayoutItem
			// 
			this.howDoesThisAffectYouLayoutItem.Control = this.howAffectedLabel;
			this.howDoesThisAffectYouLayoutItem.CustomizationFormText = "howDoesThisAffectYouLayoutItem";
			this.howDoesThisAffectYouLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.howDoesThisAffectYouLayoutItem.Name = "howDoesThisAffectYouLayoutItem";
			this.howDoesThisAffectYouLayoutItem.Size = new System.Drawing.Size(588, 80);
			this.howDoesThisAffectYouLayoutItem.Text = "howDoesThisAffectYouLayoutItem";
			this.howDoesThisAffectYouLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.howDoesThisAffectYouLayoutItem.TextToControlDistance = 0;
			this.howDoesThisAffectYouLayoutItem.TextVisible = false;
			// 
			// whatHappenedLayoutControlGroup
			// 
			this.whatHappenedLayoutControlGroup.CustomizationFormText = "layoutControlGroup3";
			this.whatHappenedLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.whatHappenedLayoutItem});
			this.whatHappenedLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.whatHappenedLayoutControlGroup.Name = "whatHappenedLayoutControlGroup";
			this.whatHappenedLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
			this.whatHappenedLayoutControlGroup.Size = new System.Drawing.Size(596, 87);
			this.whatHappenedLayoutControlGroup.Text = "whatHappenedLabel";
			// 
			// whatHappenedLayoutItem
			// 
			this.whatHappenedLayoutItem.Control = this.whatHappenedLabel;
			this.whatHappenedLayoutItem.CustomizationFormText = "whatHappenedLayoutItem";
			this.whatHappenedLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.whatHappenedLayoutItem.Name = "whatHappenedLayoutItem";
			this.whatHappenedLayoutItem.Size = new System.Drawing.Size(588, 60);
			this.whatHappenedLayoutItem.Text = "whatHappenedLayoutItem";
			this.whatHappenedLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.whatHappenedLayoutItem.TextToControlDistance = 0;
			this.whatHappenedLayoutItem.TextVisible = false;
			// 
			// userDefinedLayoutControlGroup
			// 
			this.userDefinedLayoutControlGroup.CustomizationFormText = "userDefinedLayoutControlGroup";
			this.userDefinedLayoutControlGroup.GroupBordersVisible = false;
			this.userDefinedLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.userDefinedLayoutControlGroup.Name = "userDefinedLayoutControlGroup";
			this.userDefinedLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
			this.userDefinedLayoutControlGroup.Size = new System.Drawing.Size(596, 482);
			this.userDefinedLayoutControlGroup.Text = "userDefinedLayoutControlGroup";
			this.userDefinedLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// technicalDetailsLayoutTab
			// 
			this.technicalDetailsLayoutTab.CustomizationFormText = "Technical Details";
			this.technicalDetailsLayoutTab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.detailsLayoutItem});
			this.technicalDetailsLayoutTab.Location = new System.Drawing.Point(0, 0);
			this.technicalDetailsLayoutTab.Name = "technicalDetailsLayoutTab";
			this.technicalDetailsLayoutTab.OptionsItemText.TextToControlDistance = 5;
			this.technicalDetailsLayoutTab.Size = new System.Drawing.Size(596, 482);
			this.technicalDetailsLayoutTab.Text = "Technical Details";
			// 
			// detailsLayoutItem
			// 
			this.detailsLayoutItem.Control = this.detailsMemo;
			this.detailsLayoutItem.CustomizationFormText = "detailsLayoutItem";
			this.detailsLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.detailsLayoutItem.Name = "detailsLayoutItem";
			this.detailsLayoutItem.Size = new System.Drawing.Size(596, 482);
			this.detailsLayoutItem.Text = "detailsLayoutItem";
			this.detailsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.detailsLayoutItem.TextToControlDistance = 0;
			this.detailsLayoutItem.TextVisible = false;
			// 
			// screenshotLayoutTab
			// 
			this.screenshotLayoutTab.CustomizationFormText = "Screenshot";
			this.screenshotLayoutTab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
			this.screenshotLayoutTab.Location = new System.Drawing.Point(0, 0);
			this.screenshotLayoutTab.Name = "screenshotLayoutTab";
			this.screenshotLayoutTab.OptionsItemText.TextToControlDistance = 5;
			this.screenshotLayoutTab.Size = new System.Drawing.Size(596, 482);
			this.screenshotLayoutTab.Text = "Screenshot";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.screenshotPicture;
			this.layoutControlItem1.CustomizationFormText = "Screenshot";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(596, 482);
			this.layoutControlItem1.Text = "Screenshot";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// dxValidationProvider
			// 
			this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
			// 
			// DxThreadExceptionUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Name = "DxThreadExceptionUserControl";
			this.Size = new System.Drawing.Size(606, 513);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.includeScreenshotInEmailCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromEmailTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendEmailCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.screenshotPicture.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailsMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.generalLayoutTab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.whatToDoLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.whatCanYouDoAboutItLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromEmailLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendEmailLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeScreenshotInEmailLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailInformationLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.howAffectedLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.howDoesThisAffectYouLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.whatHappenedLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.whatHappenedLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userDefinedLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.technicalDetailsLayoutTab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.screenshotLayoutTab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		#region fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControlItem detailsLayoutItem;
		private DevExpress.XtraLayout.LayoutControlGroup technicalDetailsLayoutTab;
		private DevExpress.XtraEditors.MemoEdit detailsMemo;
		/// <summary>
		/// Created in Auto validation mode and owned by components.
		/// </summary>
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
		private DevExpress.XtraEditors.LabelControl emailInformationLabel;
		private DevExpress.XtraLayout.LayoutControlItem emailInformationLayoutItem;
		/// <summary>
		/// Nested inside whatToDoLayoutControlGroup below the what-to-do label. ShowEmailControls
		/// toggles its visibility.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlGroup emailLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem fromEmailLayoutItem;
		private DevExpress.XtraEditors.TextEdit fromEmailTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup generalLayoutTab;
		private DevExpress.XtraEditors.LabelControl howAffectedLabel;
		private DevExpress.XtraLayout.LayoutControlItem howDoesThisAffectYouLayoutItem;
		private DevExpress.XtraEditors.CheckEdit includeScreenshotInEmailCheckBox;
		private DevExpress.XtraLayout.LayoutControlItem includeScreenshotInEmailLayoutItem;
		/// <summary>
		/// A label with its line drawn, used as a horizontal separator between the email
		/// information text and the row of checkboxes and address box.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup whatToDoLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlGroup howAffectedLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlGroup whatHappenedLayoutControlGroup;
		/// <summary>
		/// Hosts screenshotPicture across the whole Screenshot tab.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		/// <summary>
		/// Hosts the separator label, with horizontal padding only, so the line stays thin.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlGroup screenshotLayoutTab;
		private DevExpress.XtraEditors.PictureEdit screenshotPicture;
		private DevExpress.XtraEditors.CheckEdit sendEmailCheckBox;
		private DevExpress.XtraLayout.LayoutControlItem sendEmailLayoutItem;
		/// <summary>
		/// Pages in order are General, the user-defined group, Technical Details and Screenshot.
		/// </summary>
		private DevExpress.XtraLayout.TabbedControlGroup tabbedGroup;
		private DevExpress.XtraLayout.LayoutControlItem whatCanYouDoAboutItLayoutItem;
		private DevExpress.XtraEditors.LabelControl whatHappenedLabel;
		private DevExpress.XtraLayout.LayoutControlItem whatHappenedLayoutItem;
		private DevExpress.XtraEditors.LabelControl whatToDoLabel;
		/// <summary>
		/// Starts with Never visibility and is only revealed by InitializeUserDefined.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlGroup userDefinedLayoutControlGroup;

		#endregion
	}
}
