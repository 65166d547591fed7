namespace DorsaVo.Common.Ux
{
    partial class TechSupportObjectInspectorUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.propertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.MinimumSize = new System.Drawing.Size(600, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.OptionsBehavior.Editable = false;
            this.propertyGrid.Size = new System.Drawing.Size(727, 492);
            this.propertyGrid.TabIndex = 1;
            // 
            // TechSupportObjectInspectorUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyGrid);
            this.Name = "TechSupportObjectInspectorUserControl";
            this.Size = new System.Drawing.Size(727, 492);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGrid;
    }
}
