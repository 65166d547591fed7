/*
 * Builds a vertical list of four help panels inside a DevExpress layout control. Each panel has a
 * localized header, button caption and detail text, and a click handler that forwards to the
 * static HelpResources actions. The constructor only stores the services and runs the designer
 * setup; the panels are created when Initialize is called. Initialize reads localized strings and
 * the company's short name, so both services must be non-null by then. Each panel's layout item is
 * sized to fit its content, growing in steps until the panel shows no vertical scroll bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
	/// <summary>
	/// The HelpResourceListUserControl lists the available help resources:
	/// company web site, technical support, online support and system information.
	/// </summary>
	public class HelpResourceListUserControl : XtraUserControl, IUserControl
	{
		#region Private members
		/// <summary>
		/// Source of every displayed string; lookups pass this control's type along with the
		/// resource name.
		/// </summary>
		private ILocalization localization;
		/// <summary>
		/// Supplies the short company name that is formatted into the headers and detail texts.
		/// </summary>
		private IProductInformation productInformation;
		#endregion

		#region Public constructors & destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="HelpResourceListUserControl"/> class.
		/// </summary>
		public HelpResourceListUserControl(ILocalization localization, IProductInformation productInformation)
		{
			InitializeComponent();
			this.localization = localization;
			this.productInformation = productInformation;
			// Records the width set by InitializeComponent, before any panels are added.
			PreferedWidth = this.Width;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HelpResourceListUserControl"/> class.
		/// </summary>
		public HelpResourceListUserControl() : this(null, null) {}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets prefered width.
		/// </summary>
		/// <value>The prefered width.</value>
		public int PreferedWidth { get; set; }
		#endregion

		#region Public methods

		/// <summary>
		/// Invoked when control is unloading.
		/// </summary>
		public void Finalization(){}
		#endregion

		#region Public methods
		public void Initialize()
		{
			CreateResourceUserControls();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Adds one panel as a new item at the end of the root group, so call order sets
		/// top-to-bottom order. Width is held between 400 and 750 and height is fixed: the panel's
		/// preferred height plus 20 plus the item's padding and spacing. For example, 60 + 20 + 2 +
		/// 2 + 0 + 0 = 84.
		/// </summary>
		private void CreateResourceUserControl(string boldText, string buttonText, string detailText, EventHandler onButtonClick)
		{
			HelpResourceUserControl helpResourceUserControl = new HelpResourceUserControl();
			DevExpress.XtraLayout.LayoutControlItem layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();

			layoutControlItem.TextVisible = false;
			helpResourceUserControl.Initialize(boldText, buttonText, detailText, onButtonClick);
			layoutControlItem.Control = helpResourceUserControl;
			layoutControl.Root.Add(layoutControlItem);
			layoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			int height = helpResourceUserControl.GetLayoutPreferedSize().Height + 20 + layoutControlItem.Padding.Top + layoutControlItem.Padding.Bottom + layoutControlItem.Spacing.Top + layoutControlItem.Spacing.Bottom;
			layoutControlItem.MinSize = new Size(400, height);
			layoutControlItem.MaxSize = new Size(750, height);
			// While the panel still scrolls, the item grows by 15 pixels (84, 99, 114, ...). The
			// loop also ends once the item stops taking the requested height, which keeps it from
			// running forever.
			while (helpResourceUserControl.VerticalScrollVisible)
			{
				height += 15;
				layoutControlItem.MinSize = new Size(400, height);
				layoutControlItem.MaxSize = new Size(750, height);
				// Applies the pending layout so the new height reaches the inner control, then
				// resumes batching; stops if the item did not take the new height.
				this.layoutControl.EndUpdate();
				this.layoutControl.BeginUpdate();
				if (layoutControlItem.Height < height)
					break;
			}
		}
		/// <summary>
		/// Layout updates are batched for all four panels. The inner EndUpdate/BeginUpdate pairs
		/// leave the batch open, and the finally block closes it even when a lookup throws.
		/// </summary>
		private void CreateResourceUserControls()
		{
			this.layoutControl.BeginUpdate();
			try
			{
				CreateResourceUserControl(
					string.Format(GetLocalizedResource<string>("HelpResources_GeneralHelpSectionHeader"), productInformation.DevelopmentCompanyNameShort),
					GetLocalizedResource<string>("HelpResources_GoToWebSite"),
					string.Format(GetLocalizedResource<string>("HelpResources_VisitAtAnyTime"), productInformation.DevelopmentCompanyNameShort),
					onGoToWebSiteClick);
				CreateResourceUserControl(
					string.Format(GetLocalizedResource<string>("HelpResources_ProductContactInfoHeader"), productInformation.DevelopmentCompanyNameShort),
					GetLocalizedResource<string>("HelpResources_ContactTechSupport"),
					string.Format(GetLocalizedResource<string>("HelpResources_SendSupportRequest"), productInformation.DevelopmentCompanyNameShort),
					onContactTechSupportClick);
				CreateResourceUserControl(
					string.Format(GetLocalizedResource<string>("HelpResources_OnlineSupportHeader"),productInformation.DevelopmentCompanyNameShort),
					GetLocalizedResource<string>("HelpResources_AccessOnlineSupport"),
					string.Format(GetLocalizedResource<string>("HelpResources_AccessAtAnyTime"), productInformation.DevelopmentCompanyNameShort),
					onAccessOnLineSupport);

				// The system information panel formats no company name into its texts.
				CreateResourceUserControl(
					GetLocalizedResource<string>("HelpResources_SystemInformationHeader"),
					GetLocalizedResource<string>("HelpResources_ViewSystemInformation"),
					GetLocalizedResource<string>("HelpResources_GatherTechnicalDetails"),
					onViewSystemInfo);
				// The trailing empty item takes up leftover height so the panels stay packed at
				// the top.
				this.layoutControl.Root.Add(new DevExpress.XtraLayout.EmptySpaceItem());
			}
			finally
			{
				this.layoutControl.EndUpdate();
			}
		}

		/// <summary>
		/// The click handlers hold no state and forward straight to the static HelpResources
		/// actions.
		/// </summary>
		private void onAccessOnLineSupport(object sender, EventArgs e)
		{
			HelpResources.AccessOnLineSupport();
		}

		private void onContactTechSupportClick(object sender, EventArgs e)
		{
			HelpResources.ContactTechSupport();
		}

		private void onGoToWebSiteClick(object sender, EventArgs e)
		{
			HelpResources.GoToCompanyWebSite();
		}

		private void onViewSystemInfo(object sender, EventArgs e)
		{
			HelpResources.ViewSystemInfo();
		}

		/// <summary>
		/// Throws NullReferenceException when the control was made with the parameterless
		/// constructor, since localization is then null.
		/// </summary>
		private T GetLocalizedResource<T>(string resourceName)
		{
			return localization.Get<T>(resourceName, typeof(HelpResourceListUserControl));
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.layoutRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomizationMenu = false;
			this.layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = SystemColors.GrayText;
			this.layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
			this.layoutControl.Appearance.DisabledLayoutItem.ForeColor = SystemColors.GrayText;
			this.layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.layoutRootGroup;
			this.layoutControl.Size = new System.Drawing.Size(556, 547);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = "layoutControl";
			// 
			// layoutRootGroup
			// 
			this.layoutRootGroup.CustomizationFormText = "layoutRootGroup";
			this.layoutRootGroup.Location = new System.Drawing.Point(0, 0);
			this.layoutRootGroup.Name = "layoutRootGroup";
			this.layoutRootGroup.Size = new System.Drawing.Size(556, 547);
			this.layoutRootGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutRootGroup.Text = "layoutRootGroup";
			this.layoutRootGroup.TextVisible = false;
			// 
			// HelpResourceListUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Name = "HelpResourceListUserControl";
			this.Size = new System.Drawing.Size(556, 547);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).EndInit();
			this.ResumeLayout(false);

		}
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutRootGroup;
		#endregion
	}
}
