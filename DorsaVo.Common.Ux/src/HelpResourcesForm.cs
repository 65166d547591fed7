/*
 * Builds a fixed-size dialog whose layout control is filled at construction time with a help
 * resource list and, below it, a close button. The constructor stores the injected localization
 * service, and InitializeComponent creates the docked layout control and its root group. The
 * constructor then calls Initialize, which appends the list first and the button second. The
 * button caption is read from the localization service, so that field must be set before
 * Initialize runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// This forms presents a list of resources which may be worth visiting when a user want to contribute to the improvement of the application.
    /// </summary>
    public class HelpResourcesForm : QpXtraForm
    {
        private ILocalization localization;

        /// <summary>
        /// Default ctor.
        /// </summary>
        /// <param name="localization">Localization services.</param>
        [Inject]
        public HelpResourcesForm(ILocalization localization)
        {
            // Assigned before Initialize because InsertCloseButton reads this field for the button
            // caption; with the order reversed the call would find it null.
            this.localization = localization;
            InitializeComponent();

            // Runs after InitializeComponent because both insert methods add items to
            // resourcesLayoutControl.Root, which exists only once that method has run; calling the
            // public Initialize again adds a second list and button.
            Initialize();
        }

        /// <summary>
        /// Initialization.
        /// </summary>
        public void Initialize()
        {
            InsertResourceList();
            InsertCloseButton();
        }

        private void InsertCloseButton()
        {
            // The spacer is added first and the button item is later moved above it, so the spacer
            // ends up beneath the button.
            var padder = new EmptySpaceItem();
            resourcesLayoutControl.Root.Add(padder);

            var resolveButton = new SimpleButton();
            resolveButton.Text = localization.Get<string>("dorsavo.general.close", GetType());
            resolveButton.Click += (sender, args) => Close();

            var item = new LayoutControlItem();
            item.TextVisible = false;
            item.Control = resolveButton;
            item.SizeConstraintsType = SizeConstraintsType.Custom;
            // Limiting the item's maximum size to the button's preferred size keeps the layout
            // from stretching the button across the full row.
            item.ControlMaxSize = resolveButton.GetPreferredSize(Size.Empty);
            resourcesLayoutControl.Root.Add(item);

            item.Move(padder, InsertType.Top);
        }

        private void InsertResourceList()
        {
            var resources = CreationFactory.Factory.Get<HelpResourceListUserControl>();

            var item = new LayoutControlItem();
            item.TextVisible = false;
            // The list control is initialized before it is placed into the layout item.
            resources.Initialize();

            item.Control = resources;
            resourcesLayoutControl.Root.Add(item);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.resourcesLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.resourcesLayoutRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesLayoutRootGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // resourcesLayoutControl
            // 
            this.resourcesLayoutControl.AllowCustomizationMenu = false;
            this.resourcesLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.resourcesLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.resourcesLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.resourcesLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.resourcesLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourcesLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.resourcesLayoutControl.Name = "resourcesLayoutControl";
            this.resourcesLayoutControl.Root = this.resourcesLayoutRootGroup;
            this.resourcesLayoutControl.Size = new System.Drawing.Size(752, 599);
            this.resourcesLayoutControl.TabIndex = 0;
            this.resourcesLayoutControl.Text = "dorsavo.general.one";
            // 
            // resourcesLayoutRootGroup
            // 
            this.resourcesLayoutRootGroup.CustomizationFormText = " ";
            this.resourcesLayoutRootGroup.Location = new System.Drawing.Point(0, 0);
            this.resourcesLayoutRootGroup.Name = "resourcesLayoutRootGroup";
            this.resourcesLayoutRootGroup.Size = new System.Drawing.Size(752, 599);
            this.resourcesLayoutRootGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.resourcesLayoutRootGroup.Text = " ";
            this.resourcesLayoutRootGroup.TextVisible = false;
            // 
            // HelpResourcesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(752, 599);
            this.Controls.Add(this.resourcesLayoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpResourcesForm";
            this.ShowInTaskbar = false;
            this.Text = "dorsavo.data.contributionoverview.title";
            ((System.ComponentModel.ISupportInitialize)(this.resourcesLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesLayoutRootGroup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private LayoutControl resourcesLayoutControl;
        private LayoutControlGroup resourcesLayoutRootGroup;
    }
}
