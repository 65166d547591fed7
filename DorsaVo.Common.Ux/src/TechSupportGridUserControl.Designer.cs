namespace DorsaVo.Common.Ux {
    partial class TechSupportGridUserControl {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.techSupportGrid = new DorsaVo.Common.Ux.GridControlDxDorsaVo();
            this.techSupportGridView = new DorsaVo.Common.Ux.GridViewDxDorsaVo();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.printGridButton = new DevExpress.XtraEditors.SimpleButton();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.memoFieldTabs = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.techSupportGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.techSupportGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoFieldTabs)).BeginInit();
            this.memoFieldTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // techSupportGrid
            // 
            this.techSupportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.techSupportGrid.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.techSupportGrid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.techSupportGrid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.techSupportGrid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.techSupportGrid.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.techSupportGrid.Location = new System.Drawing.Point(0, 0);
            this.techSupportGrid.MainView = this.techSupportGridView;
            this.techSupportGrid.Name = "techSupportGrid";
            this.techSupportGrid.ShowOnlyPredefinedDetails = true;
            this.techSupportGrid.Size = new System.Drawing.Size(756, 346);
            this.techSupportGrid.TabIndex = 2;
            this.techSupportGrid.UseEmbeddedNavigator = true;
            this.techSupportGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.techSupportGridView});
            // 
            // techSupportGridView
            // 
            this.techSupportGridView.GridControl = this.techSupportGrid;
            this.techSupportGridView.Name = "techSupportGridView";
            this.techSupportGridView.OptionsBehavior.Editable = false;
            this.techSupportGridView.OptionsView.ColumnAutoWidth = false;
            this.techSupportGridView.OptionsView.ShowGroupPanel = false;
            this.techSupportGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.techSupportGridView_FocusedRowChanged);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.printGridButton);
            this.buttonPanel.Controls.Add(this.refreshButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(756, 32);
            this.buttonPanel.TabIndex = 3;
            // 
            // printGridButton
            // 
            this.printGridButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.printGridButton.Location = new System.Drawing.Point(676, 4);
            this.printGridButton.Name = "printGridButton";
            this.printGridButton.Size = new System.Drawing.Size(75, 23);
            this.printGridButton.TabIndex = 1;
            this.printGridButton.Text = "&Print Grid";
            this.printGridButton.Click += new System.EventHandler(this.printGridButton_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(6, 4);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 0;
            this.refreshButton.Text = "&Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Location = new System.Drawing.Point(0, 32);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.techSupportGrid);
            this.splitContainer.Panel1.Text = "Panel1";
            this.splitContainer.Panel2.Controls.Add(this.memoFieldTabs);
            this.splitContainer.Panel2.Text = "Panel2";
            this.splitContainer.Size = new System.Drawing.Size(756, 542);
            this.splitContainer.SplitterPosition = 346;
            this.splitContainer.TabIndex = 6;
            this.splitContainer.Text = "splitContainerControl1";
            // 
            // memoFieldTabs
            // 
            this.memoFieldTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoFieldTabs.Location = new System.Drawing.Point(0, 0);
            this.memoFieldTabs.Name = "memoFieldTabs";
            this.memoFieldTabs.SelectedTabPage = this.xtraTabPage1;
            this.memoFieldTabs.Size = new System.Drawing.Size(756, 191);
            this.memoFieldTabs.TabIndex = 0;
            this.memoFieldTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(750, 163);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // TechSupportGridUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.buttonPanel);
            this.Name = "TechSupportGridUserControl";
            this.Size = new System.Drawing.Size(756, 574);
            ((System.ComponentModel.ISupportInitialize)(this.techSupportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.techSupportGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoFieldTabs)).EndInit();
            this.memoFieldTabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DorsaVo.Common.Ux.GridControlDxDorsaVo techSupportGrid;
        public DorsaVo.Common.Ux.GridViewDxDorsaVo techSupportGridView;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private DevExpress.XtraTab.XtraTabControl memoFieldTabs;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton printGridButton;
    }
}
