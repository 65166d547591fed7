namespace DorsaVo.Common.Ux {
   partial class GenericGridForm {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.genericGrid = new GenericGrid();
         this.SuspendLayout();
         // 
         // genericGrid
         // 
         this.genericGrid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.genericGrid.Location = new System.Drawing.Point(0, 0);
         this.genericGrid.Name = "genericGrid";
         this.genericGrid.Size = new System.Drawing.Size(429, 376);
         this.genericGrid.TabIndex = 0;
         // 
         // GenericGridForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(429, 376);
         this.Controls.Add(this.genericGrid);
         this.MinimizeBox = false;
         this.Name = "GenericGridForm";
         this.Text = "GenericGridForm";
         this.ResumeLayout(false);
      }

      #endregion

      private GenericGrid genericGrid;


   }
}
