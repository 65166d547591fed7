namespace Brimeto.QuickLink.Client.Ux
{
    partial class MessageReceivedUserControl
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.messageGrid = new DevExpress.XtraGrid.GridControl();
            this.messageView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryImagePictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.dateTimeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.captionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.messageText = new DevExpress.XtraRichEdit.RichEditControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.messageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryImagePictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageGrid
            // 
            this.messageGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageGrid.Location = new System.Drawing.Point(0, 0);
            this.messageGrid.MainView = this.messageView;
            this.messageGrid.Name = "messageGrid";
            this.messageGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryImagePictureEdit});
            this.messageGrid.Size = new System.Drawing.Size(690, 252);
            this.messageGrid.TabIndex = 6;
            this.messageGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.messageView});
            // 
            // messageView
            // 
            this.messageView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.imageGridColumn,
            this.dateTimeGridColumn,
            this.typeGridColumn,
            this.captionGridColumn,
            this.textGridColumn});
            this.messageView.GridControl = this.messageGrid;
            this.messageView.Name = "messageView";
            this.messageView.OptionsBehavior.Editable = false;
            this.messageView.OptionsBehavior.ReadOnly = true;
            this.messageView.OptionsLayout.Columns.AddNewColumns = false;
            this.messageView.OptionsLayout.Columns.RemoveOldColumns = false;
            this.messageView.OptionsView.ColumnAutoWidth = false;
            this.messageView.OptionsView.ShowGroupPanel = false;
            this.messageView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.messageView_FocusedRowChanged);
            // 
            // imageGridColumn
            // 
            this.imageGridColumn.Caption = "Message type";
            this.imageGridColumn.ColumnEdit = this.repositoryImagePictureEdit;
            this.imageGridColumn.FieldName = "image";
            this.imageGridColumn.Name = "imageGridColumn";
            this.imageGridColumn.Visible = true;
            this.imageGridColumn.VisibleIndex = 0;
            this.imageGridColumn.Width = 38;
            // 
            // repositoryImagePictureEdit
            // 
            this.repositoryImagePictureEdit.Name = "repositoryImagePictureEdit";
            // 
            // dateTimeGridColumn
            // 
            this.dateTimeGridColumn.Caption = "Time received";
            this.dateTimeGridColumn.DisplayFormat.FormatString = "g";
            this.dateTimeGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimeGridColumn.FieldName = "dateTime";
            this.dateTimeGridColumn.Name = "dateTimeGridColumn";
            this.dateTimeGridColumn.Visible = true;
            this.dateTimeGridColumn.VisibleIndex = 1;
            // 
            // typeGridColumn
            // 
            this.typeGridColumn.Caption = "type";
            this.typeGridColumn.FieldName = "type";
            this.typeGridColumn.Name = "typeGridColumn";
            this.typeGridColumn.Visible = true;
            this.typeGridColumn.VisibleIndex = 2;
            // 
            // captionGridColumn
            // 
            this.captionGridColumn.Caption = "caption";
            this.captionGridColumn.FieldName = "caption";
            this.captionGridColumn.Name = "captionGridColumn";
            this.captionGridColumn.Visible = true;
            this.captionGridColumn.VisibleIndex = 3;
            // 
            // textGridColumn
            // 
            this.textGridColumn.Caption = "text";
            this.textGridColumn.FieldName = "text";
            this.textGridColumn.Name = "textGridColumn";
            this.textGridColumn.Visible = true;
            this.textGridColumn.VisibleIndex = 4;
            // 
            // messageText
            // 
            this.messageText.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.messageText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageText.Location = new System.Drawing.Point(0, 0);
            this.messageText.Name = "messageText";
            this.messageText.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.messageText.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.messageText.ReadOnly = true;
            this.messageText.Size = new System.Drawing.Size(690, 189);
            this.messageText.TabIndex = 7;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.messageGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.messageText);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(690, 447);
            this.splitContainerControl1.SplitterPosition = 252;
            this.splitContainerControl1.TabIndex = 8;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // MessageReceivedUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "MessageReceivedUserControl";
            this.Size = new System.Drawing.Size(690, 447);
            ((System.ComponentModel.ISupportInitialize)(this.messageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryImagePictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl messageGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView messageView;
        private DevExpress.XtraGrid.Columns.GridColumn imageGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dateTimeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn typeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn captionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn textGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryImagePictureEdit;
        private DevExpress.XtraRichEdit.RichEditControl messageText;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    }
}
