namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class ManageLicenseUserControl
    {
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
        private void InitializeComponent()
        {
            this.licensingLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceRight = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.licensingLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceRight)).BeginInit();
            this.SuspendLayout();
            // 
            // licensingLayoutControl
            // 
            this.licensingLayoutControl.AllowCustomizationMenu = false;
            this.licensingLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licensingLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.licensingLayoutControl.Name = "licensingLayoutControl";
            this.licensingLayoutControl.Root = this.rootLayoutGroup;
            this.licensingLayoutControl.Size = new System.Drawing.Size(800, 500);
            this.licensingLayoutControl.TabIndex = 0;
            this.licensingLayoutControl.Text = "layoutControl1";
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceRight});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.rootLayoutGroup.Size = new System.Drawing.Size(800, 500);
            this.rootLayoutGroup.Text = "rootLayoutGroup";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // emptySpaceRight
            // 
            this.emptySpaceRight.AllowHotTrack = false;
            this.emptySpaceRight.CustomizationFormText = "emptySpaceRight";
            this.emptySpaceRight.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceRight.Name = "emptySpaceRight";
            this.emptySpaceRight.Size = new System.Drawing.Size(780, 480);
            this.emptySpaceRight.Text = "emptySpaceRight";
            this.emptySpaceRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ManageLicenseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.licensingLayoutControl);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "ManageLicenseUserControl";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.licensingLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceRight)).EndInit();
            this.ResumeLayout(false);

        }

       

        #endregion

        private DevExpress.XtraLayout.LayoutControl licensingLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;       
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceRight;
    }
}
