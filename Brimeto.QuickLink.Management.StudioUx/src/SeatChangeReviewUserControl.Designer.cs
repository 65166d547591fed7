namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class SeatChangeReviewUserControl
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
            this.seatChangeReviewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.seatChangeReviewLayoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.seatChangeReviewLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatChangeReviewLayoutRoot)).BeginInit();
            this.SuspendLayout();
            // 
            // seatChangeReviewLayoutControl
            // 
            this.seatChangeReviewLayoutControl.AllowCustomizationMenu = false;
            this.seatChangeReviewLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seatChangeReviewLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.seatChangeReviewLayoutControl.Name = "seatChangeReviewLayoutControl";
            this.seatChangeReviewLayoutControl.Root = this.seatChangeReviewLayoutRoot;
            this.seatChangeReviewLayoutControl.Size = new System.Drawing.Size(710, 416);
            this.seatChangeReviewLayoutControl.TabIndex = 0;
            this.seatChangeReviewLayoutControl.Text = "layoutControl1";
            // 
            // seatChangeReviewLayoutRoot
            // 
            this.seatChangeReviewLayoutRoot.CustomizationFormText = "Root";
            this.seatChangeReviewLayoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.seatChangeReviewLayoutRoot.GroupBordersVisible = false;
            this.seatChangeReviewLayoutRoot.Location = new System.Drawing.Point(0, 0);
            this.seatChangeReviewLayoutRoot.Name = "seatChangeReviewLayoutRoot";
            this.seatChangeReviewLayoutRoot.Size = new System.Drawing.Size(710, 416);
            this.seatChangeReviewLayoutRoot.Text = "seatChangeReviewLayoutRoot";
            this.seatChangeReviewLayoutRoot.TextVisible = false;
            // 
            // SeatChangeReviewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.seatChangeReviewLayoutControl);
            this.Name = "SeatChangeReviewUserControl";
            this.Size = new System.Drawing.Size(710, 416);
            ((System.ComponentModel.ISupportInitialize)(this.seatChangeReviewLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seatChangeReviewLayoutRoot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl seatChangeReviewLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup seatChangeReviewLayoutRoot;
        private DorsaVo.Common.Ux.GenericGridUserControl seatChangeReviewGrid;

    }
}
