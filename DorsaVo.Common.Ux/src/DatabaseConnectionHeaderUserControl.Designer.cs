namespace DorsaVo.Common.Ux
{
    partial class DatabaseConnectionHeaderUserControl
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PictureEdit databaseConnectionPicture;

        private DevExpress.XtraEditors.LabelControl headerTextLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            databaseConnectionPicture = new DevExpress.XtraEditors.PictureEdit();
            headerTextLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)databaseConnectionPicture.Properties).BeginInit();
            base.SuspendLayout();
            ((System.Windows.Forms.Control)databaseConnectionPicture).Dock = System.Windows.Forms.DockStyle.Left;
            ((System.Windows.Forms.Control)databaseConnectionPicture).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)databaseConnectionPicture).Name = "databaseConnectionPicture";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).AllowFocused = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).Appearance.BackColor2 = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).AppearanceReadOnly.BackColor2 = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)databaseConnectionPicture.Properties).ReadOnly = true;
            databaseConnectionPicture.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)databaseConnectionPicture).Size = new System.Drawing.Size(64, 64);
            ((System.Windows.Forms.Control)databaseConnectionPicture).TabIndex = 0;
            headerTextLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            ((System.Windows.Forms.Control)headerTextLabel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)headerTextLabel).Location = new System.Drawing.Point(64, 0);
            ((System.Windows.Forms.Control)headerTextLabel).Name = "headerTextLabel";
            ((System.Windows.Forms.Control)headerTextLabel).Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            ((System.Windows.Forms.Control)headerTextLabel).Size = new System.Drawing.Size(204, 64);
            ((System.Windows.Forms.Control)headerTextLabel).TabIndex = 1;
            ((System.Windows.Forms.Control)headerTextLabel).Text = "Устанавливается подключение к базе данных, подождите пожалуйста";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add((System.Windows.Forms.Control)(object)headerTextLabel);
            base.Controls.Add((System.Windows.Forms.Control)(object)databaseConnectionPicture);
            base.MaximumSize = new System.Drawing.Size(0, 64);
            base.Name = "DatabaseConnectionHeaderUserControl";
            base.Size = new System.Drawing.Size(268, 64);
            ((System.ComponentModel.ISupportInitialize)databaseConnectionPicture.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
