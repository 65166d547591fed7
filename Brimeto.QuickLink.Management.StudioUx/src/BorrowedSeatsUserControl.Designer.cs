namespace Brimeto.QuickLink.Management.StudioUx
{
	partial class BorrowedSeatsUserControl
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
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this.BaseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.BorrowedSeatsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
			this.BaseLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.LentSeatsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControl)).BeginInit();
			this.BaseLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BorrowedSeatsLayoutControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControlItem)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseLayoutControl
			// 
			this.BaseLayoutControl.AllowCustomizationMenu = false;
			this.BaseLayoutControl.Controls.Add(this.BorrowedSeatsLayoutControl);
			this.BaseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BaseLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.BaseLayoutControl.Name = "BaseLayoutControl";
			this.BaseLayoutControl.Root = this.BaseLayoutControlGroup;
			this.BaseLayoutControl.Size = new System.Drawing.Size(520, 414);
			this.BaseLayoutControl.TabIndex = 0;
			this.BaseLayoutControl.Text = "BaseLayoutControl";
			// 
			// BorrowedSeatsLayoutControl
			// 
			this.BorrowedSeatsLayoutControl.Location = new System.Drawing.Point(12, 12);
			this.BorrowedSeatsLayoutControl.Name = "BorrowedSeatsLayoutControl";
			this.BorrowedSeatsLayoutControl.Root = this.Root;
			this.BorrowedSeatsLayoutControl.Size = new System.Drawing.Size(496, 390);
			this.BorrowedSeatsLayoutControl.TabIndex = 7;
			this.BorrowedSeatsLayoutControl.Text = "BorrowedSeatsLayoutControl";
			// 
			// Root
			// 
			this.Root.CustomizationFormText = "Root";
			this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.Root.GroupBordersVisible = false;
			this.Root.Location = new System.Drawing.Point(0, 0);
			this.Root.Name = "Root";
			this.Root.Size = new System.Drawing.Size(496, 390);
			this.Root.Text = "Root";
			this.Root.TextVisible = false;
			// 
			// BaseLayoutControlGroup
			// 
			this.BaseLayoutControlGroup.CustomizationFormText = "BaseLayoutControlGroup";
			this.BaseLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.BaseLayoutControlGroup.GroupBordersVisible = false;
			this.BaseLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LentSeatsLayoutControlItem});
			this.BaseLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.BaseLayoutControlGroup.Name = "BaseLayoutControlGroup";
			this.BaseLayoutControlGroup.Size = new System.Drawing.Size(520, 414);
			this.BaseLayoutControlGroup.Text = "BaseLayoutControlGroup";
			this.BaseLayoutControlGroup.TextVisible = false;
			// 
			// LentSeatsLayoutControlItem
			// 
			this.LentSeatsLayoutControlItem.Control = this.BorrowedSeatsLayoutControl;
			this.LentSeatsLayoutControlItem.CustomizationFormText = "LentSeatsLayoutControlItem";
			this.LentSeatsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
			this.LentSeatsLayoutControlItem.Name = "LentSeatsLayoutControlItem";
			this.LentSeatsLayoutControlItem.Size = new System.Drawing.Size(500, 394);
			this.LentSeatsLayoutControlItem.Text = "LentSeatsLayoutControlItem";
			this.LentSeatsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.LentSeatsLayoutControlItem.TextToControlDistance = 0;
			this.LentSeatsLayoutControlItem.TextVisible = false;
			// 
			// BorrowedSeatsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BaseLayoutControl);
			this.Name = "BorrowedSeatsUserControl";
			this.Size = new System.Drawing.Size(520, 414);
			((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControl)).EndInit();
			this.BaseLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BorrowedSeatsLayoutControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LentSeatsLayoutControlItem)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private DevExpress.XtraLayout.LayoutControl BaseLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup BaseLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControl BorrowedSeatsLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.XtraLayout.LayoutControlItem LentSeatsLayoutControlItem;
	}
}
