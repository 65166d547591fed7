namespace DorsaVo.Common.Ux
{
    partial class FilterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterForm"/> class.
        /// </summary>
        /// <param name='localization'>
        /// Localization.
        /// </param>
        /// <param name='help'>
        /// Help.
        /// </param>
        public FilterForm(DorsaVo.Common.Interface.ILocalization localization, DorsaVo.Common.Interface.Ux.IHelp help)
        {
            this.localization = localization;
            this.help = help;
            InitializeComponent();

            //
            // Help
            //
            HelpContextID = -1;
        }

        /// <summary>
        /// Gets or sets the help context I.
        /// </summary>
        /// <value>
        /// The help context I.
        /// </value>
        public int HelpContextID
        {
            get { return filterEditUserControl.HelpContextID; }
            set { filterEditUserControl.HelpContextID = value; }
        }

        /// <summary>
        /// Gets the filter string.
        /// </summary>
        /// <value>
        /// The filter string.
        /// </value>
        public string FilterString
        {
            get;
            private set;
        }

        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name='disposing'>
        /// True to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.filterEditUserControl = new DorsaVo.Common.Ux.FilterEditUserControl();
            this.layoutRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.filterEditUserLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.closeButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.okButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterEditUserLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButtonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.okButton);
            this.layoutControl.Controls.Add(this.closeButton);
            this.layoutControl.Controls.Add(this.filterEditUserControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutRootGroup;
            this.layoutControl.Size = new System.Drawing.Size(563, 424);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(336, 390);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(119, 22);
            this.okButton.StyleController = this.layoutControl;
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(459, 390);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(92, 22);
            this.closeButton.StyleController = this.layoutControl;
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            // 
            // filterEditUserControl
            // 
            this.filterEditUserControl.HelpContextID = 0;
            this.filterEditUserControl.Location = new System.Drawing.Point(12, 12);
            this.filterEditUserControl.Name = "filterEditUserControl";
            this.filterEditUserControl.ShowFilterList = true;
            this.filterEditUserControl.Size = new System.Drawing.Size(539, 374);
            this.filterEditUserControl.TabIndex = 4;
            // 
            // layoutRootGroup
            // 
            this.layoutRootGroup.CustomizationFormText = "layoutRootGroup";
            this.layoutRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filterEditUserLayoutItem,
            this.closeButtonLayoutItem,
            this.emptySpace,
            this.okButtonLayoutItem});
            this.layoutRootGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutRootGroup.Name = "layoutRootGroup";
            this.layoutRootGroup.Size = new System.Drawing.Size(563, 424);
            this.layoutRootGroup.Text = "layoutRootGroup";
            this.layoutRootGroup.TextVisible = false;
            // 
            // filterEditUserLayoutItem
            // 
            this.filterEditUserLayoutItem.Control = this.filterEditUserControl;
            this.filterEditUserLayoutItem.CustomizationFormText = "filterEditUserLayoutItem";
            this.filterEditUserLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.filterEditUserLayoutItem.Name = "filterEditUserLayoutItem";
            this.filterEditUserLayoutItem.Size = new System.Drawing.Size(543, 378);
            this.filterEditUserLayoutItem.Text = "filterEditUserLayoutItem";
            this.filterEditUserLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterEditUserLayoutItem.TextToControlDistance = 0;
            this.filterEditUserLayoutItem.TextVisible = false;
            // 
            // closeButtonLayoutItem
            // 
            this.closeButtonLayoutItem.Control = this.closeButton;
            this.closeButtonLayoutItem.CustomizationFormText = "closeButtonLayoutItem";
            this.closeButtonLayoutItem.Location = new System.Drawing.Point(447, 378);
            this.closeButtonLayoutItem.Name = "closeButtonLayoutItem";
            this.closeButtonLayoutItem.Size = new System.Drawing.Size(96, 26);
            this.closeButtonLayoutItem.Text = "closeButtonLayoutItem";
            this.closeButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.closeButtonLayoutItem.TextToControlDistance = 0;
            this.closeButtonLayoutItem.TextVisible = false;
            // 
            // emptySpace
            // 
            this.emptySpace.CustomizationFormText = "emptySpace";
            this.emptySpace.Location = new System.Drawing.Point(0, 378);
            this.emptySpace.Name = "emptySpace";
            this.emptySpace.Size = new System.Drawing.Size(324, 26);
            this.emptySpace.Text = "emptySpace";
            this.emptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // okButtonLayoutItem
            // 
            this.okButtonLayoutItem.Control = this.okButton;
            this.okButtonLayoutItem.CustomizationFormText = "okButtonLayoutItem";
            this.okButtonLayoutItem.Location = new System.Drawing.Point(324, 378);
            this.okButtonLayoutItem.Name = "okButtonLayoutItem";
            this.okButtonLayoutItem.Size = new System.Drawing.Size(123, 26);
            this.okButtonLayoutItem.Text = "okButtonLayoutItem";
            this.okButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonLayoutItem.TextToControlDistance = 0;
            this.okButtonLayoutItem.TextVisible = false;
            // 
            // FilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(563, 424);
            this.Controls.Add(this.layoutControl);
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.ShowInTaskbar = false;
            this.Text = "FilterForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterEditUserLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButtonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The layout control.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;

        /// <summary>
        /// Filter and close button.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton closeButton;

        /// <summary>
        /// The filter edit user control.
        /// </summary>
        private FilterEditUserControl filterEditUserControl;

        /// <summary>
        /// The layout root group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutRootGroup;

        /// <summary>
        /// The filter edit user control layout item.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem filterEditUserLayoutItem;

        /// <summary>
        /// Cancel layout item.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem closeButtonLayoutItem;

        /// <summary>
        /// Empty space.
        /// </summary>
        private DevExpress.XtraLayout.EmptySpaceItem emptySpace;

        /// <summary>
        /// Filter button.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton okButton;

        /// <summary>
        /// The ok button layout item.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem okButtonLayoutItem;

    }
}
