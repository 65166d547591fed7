/*
 * Hosts a single GenericGrid that fills the whole control and passes a data source straight
 * through to it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    public class GenericGridUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent and docked to fill, so it resizes with the control.
        /// </summary>
        private GenericGrid genericGrid;

        public GenericGridUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only valid after the constructor has run, because the grid does not exist until
        /// InitializeComponent creates it.
        /// </summary>
        public void Initialize(object dataSource) 
        {
            genericGrid.Initialize(dataSource);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.genericGrid = new DorsaVo.Common.Ux.GenericGrid();
            this.SuspendLayout();
            this.genericGrid.Dock = System.Windows.Forms.DockStyle.Fill; // top ou outros valores para criarmos ucs com mais de 1 grid
            this.genericGrid.Location = new System.Drawing.Point(0, 0);
            this.genericGrid.Name = "genericGrid";
            this.genericGrid.Size = new System.Drawing.Size(440, 357);
            this.genericGrid.TabIndex = 1;
            // 
            // GenericGridUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.genericGrid);
            this.Name = "GenericGridUserControl";
            this.Size = new System.Drawing.Size(440, 357);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// components is never assigned here, so the grid is released as a child control by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
