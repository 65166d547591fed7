namespace DorsaVo.Common.Ux {
	partial class GenericGrid {
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		private void InitializeComponent() {
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(343, 238);
			this.tabControl.TabIndex = 0;
			// 
			// GenericGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = "GenericGrid";
			this.Size = new System.Drawing.Size(343, 238);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GenericGrid_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraTab.XtraTabControl tabControl;
	}
}
