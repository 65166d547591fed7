/*
 * Shows backup log records in a DevExpress grid, with a status strip below it and a label that
 * replaces the grid when there is nothing to show. Assigning GridDataSource drives everything: it
 * rebinds the grid, rebuilds the status text and icon, hides and formats columns, chooses between
 * the grid and the label, and reports the focused row through DataRowChanged. Which columns stay
 * visible is decided by reflecting over BackupLogType, so that type should be set before data
 * arrives. FilterByFileExists and the RowCountChanged handler keep the grid and label in step as
 * filtering changes the visible rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Extensions;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Owns its grid, layout and status widgets; callers interact only through the public
    /// properties, the RowChanged callback and the two internal methods.
    /// </summary>
    public class RestoreDatabaseLogUserControl : XtraUserControl
    {
        /// <summary>
        /// Passed to TimeSpanHelper to render the elapsed time since the last successful backup.
        /// </summary>
        private readonly ILocalization localization;
        /// <summary>
        /// Supplies the green or red database icon for the status strip.
        /// </summary>
        private readonly IButtonImages buttonImages;

        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl logsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView logsGridView;
        private DevExpress.XtraLayout.LayoutControlItem logGridLayoutItem;
        private DevExpress.XtraLayout.SimpleLabelItem dataIsEmptyLabel;
        private DevExpress.XtraLayout.LayoutControlGroup statusLayoutGroup;
        private DevExpress.XtraLayout.SimpleLabelItem statusLastSuccessfulBackupLabel;
        private DevExpress.XtraLayout.SimpleLabelItem statusFailedCountBackupLabel;
        private PictureBox statusPictureBox;
        private DevExpress.XtraLayout.LayoutControlItem statusPictureBoxLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// InitializeComponent runs first so every grid and layout field exists before anything
        /// else touches them.
        /// </summary>
        public RestoreDatabaseLogUserControl(ILocalization localization, IButtonImages buttonImages)
        {
            InitializeComponent();
            this.localization = localization;
            this.buttonImages = buttonImages;
        }

        /// <summary>
        /// Read by HideColumns through reflection. A column survives only if this type has a
        /// property with the column's field name. Matching BackupLogSimpleItem exactly, not a
        /// subclass, also hides the Succeeded and TimeCompleted columns.
        /// </summary>
        public Type BackupLogType { get; set; }
        /// <summary>
        /// Receives the focused row as IBackupLog, or null when no row is focused or the row object
        /// is not an IBackupLog.
        /// </summary>
        public RowChanged DataRowChanged { get; set; }

        public delegate void RowChanged(IBackupLog backupLog);

        /// <summary>
        /// Reading returns the same value as SelectedLog.
        /// </summary>
        public IBackupLog CurrentBackupLog
        {
            get
            {
                return SelectedLog;
            }
            set
            {
                // A null value does not clear the focus; it selects the first row when there is
                // one.
                if (value != null)
                {
                    logsGridView.SetMainGridViewFocusedRowObject("ExternalDateTimeSelectable", value);
                    return;
                }
                if (logsGridView.RowCount > 0)
                {
                    logsGridView.FocusedRowHandle = 0;
                    logsGridView.SelectRow(0);
                }
            }
        }

        public object GridDataSource
        {
            get
            {
                return logsGridControl.DataSource;
            }
            set
            {
                // The value must be null or an IList<object>; a typed list such as
                // List<IBackupLog> is not an IList<object> and throws here.
                var logs = (IList<object>)value;
                // An empty source starts without the file filter left from an earlier source.
                if (logs == null || logs.Count == 0) logsGridView.ActiveFilterString = string.Empty;
                // Paired with EndUpdate in the finally block, so the grid is redrawn once and
                // EndUpdate still runs if binding throws.
                logsGridControl.BeginUpdate();
                // Detached so that clearing columns and rebinding raise no focus events
                // mid-update; one notification is sent at the end instead.
                logsGridView.FocusedRowChanged -= logsGridView_FocusedRowChanged;
                try
                {
                    // Columns are cleared so they are rebuilt from the new source's properties;
                    // FixColumns then hides and formats them.
                    logsGridView.Columns.Clear();
                    logsGridControl.DataSource = logs;
                }
                finally
                {
                    // The steps below sit in finally, so the status, visibility and listener
                    // notification are refreshed even when the bind fails.
                    logsGridControl.EndUpdate();
                    logsGridView.FocusedRowChanged += logsGridView_FocusedRowChanged;
                    logsGridView.RowCountChanged += logsGridView_RowCountChanged;
                    // Forces the columns and RowCount to reflect the new source before FixColumns
                    // and ShowLogGrid read them.
                    logsGridControl.ForceInitialize();
                    UpdateStatus(logs);
                    logsGridView.SetRowStyle("Succeeded", Color.Red, Color.Black);
                    // A null source always shows the empty label; an empty list also does, because
                    // RowCount is zero.
                    if (logs != null)
                    {
                        // With zero visible rows the columns are not hidden or formatted here;
                        // they are fixed on a later set that brings rows.
                        if (logsGridView.RowCount > 0)
                        {
                            FixColumns();
                        }
                        ShowLogGrid();
                    }
                    else
                    {
                        ShowLogGrid(false);
                    }
                    // Listeners hear the new focused row after every assignment, including null
                    // for an empty source.
                    NotifyFocusedRowChanged();
                }
            }
        }

        /// <summary>
        /// Every item must implement IBackupLog, or the cast throws. A null or empty list gives
        /// "N/A", no failed jobs and the red icon.
        /// </summary>
        private void UpdateStatus(IList<object> logs)
        {
            // The newest success by TimeInitiated is chosen. When several share that time, the
            // first in list order wins because OrderByDescending keeps equal items in their
            // original order.
            var lastSuccessfulLog = logs == null
                ? null
                : logs.Cast<IBackupLog>()
                    .Where(i => i.Succeeded)
                    .OrderByDescending(i => i.TimeInitiated)
                    .FirstOrDefault();

            if (lastSuccessfulLog != null)
            {
                // The elapsed time is measured against DateTime.Now only when the source is set,
                // so it does not advance while shown.
                statusLastSuccessfulBackupLabel.Text = string.Format("Last Successful backup {0} ({1})",
                    TimeSpanHelper.TimeSpanDisplay(DateTime.Now - lastSuccessfulLog.TimeInitiated, false, localization), lastSuccessfulLog.TimeInitiated.ToString("yyyy-MM-dd HH:mm"));
            }
            else
            {
                statusLastSuccessfulBackupLabel.Text = "Last successful backup N/A";
            }

            // Only failures after the latest success count. With a success at 10:00 and failures
            // at 09:00, 11:00 and 12:00, the count is 2. With no success, every failure after
            // 2000-01-01 counts.
            var lastSuccessfulTime = lastSuccessfulLog != null ? lastSuccessfulLog.TimeInitiated : new DateTime(2000, 1, 1);
            // The comparison is strict, so a failure with exactly the same TimeInitiated as the
            // last success is not counted.
            var failedJobCount = logs == null
                ? 0
                : logs.Cast<IBackupLog>().Where(i => i.TimeInitiated > lastSuccessfulTime && !i.Succeeded).Count();
            if (failedJobCount == 0)
                statusFailedCountBackupLabel.Text = "Failed Jobs: None";
            else
                statusFailedCountBackupLabel.Text = string.Format("Failed Jobs: {0}", failedJobCount);

            // Green needs both a success and no later failure.
            if (lastSuccessfulLog != null && failedJobCount == 0)
                statusPictureBox.Image = buttonImages.GetImage("DatabaseGreen", ButtonImageSize.Large);
            else
                statusPictureBox.Image = buttonImages.GetImage("DatabaseRed", ButtonImageSize.Large);
        }

        /// <summary>
        /// Filtering changes the row count, so the grid and the empty label are toggled to match.
        /// </summary>
        void logsGridView_RowCountChanged(object sender, EventArgs e)
        {
            ShowLogGrid();
        }

        private void ShowLogGrid()
        {
            // RowCount counts the rows left after filtering, so an active filter that matches
            // nothing also shows the empty label.
            ShowLogGrid(logsGridView.RowCount > 0);
        }

        /// <summary>
        /// Exactly one of the grid and the empty label is visible after each call.
        /// </summary>
        private void ShowLogGrid(bool show)
        {
            if (show)
            {
                logGridLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                dataIsEmptyLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                logGridLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                dataIsEmptyLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        public IBackupLog SelectedLog
        {
            get
            {
                // Null when no row is focused or the focused object is not an IBackupLog.
                return logsGridView.GetMainGridViewFocusedRowObject<object>() as IBackupLog;
            }
        }
        /// <summary>
        /// With no data rows, or when showing all, the filter is cleared. Without a FileExists
        /// column, the current filter is left as it is. Listeners are notified because filtering
        /// can move the focused row.
        /// </summary>
        internal void FilterByFileExists(bool showAll)
        {
            if (showAll || logsGridView.DataRowCount == 0)
            {
                logsGridView.ActiveFilterString = string.Empty;
            }
            else
            {
                var fileExistsColumn = logsGridView.Columns.ColumnByFieldName("FileExists");
                if (fileExistsColumn != null)
                {
                    // Uses the DevExpress criteria syntax. It takes effect only when the bound
                    // type exposes a FileExists column.
                    logsGridView.ActiveFilterString = "FileExists = True";
                }
            }
            NotifyFocusedRowChanged();
        }

        /// <summary>
        /// Safe to call with no columns; the early return covers the load case before any source is
        /// bound.
        /// </summary>
        internal void FixColumns()
        {
            if (logsGridView.Columns.Count == 0) return;
            HideColumns();
            SetTimeFormat(new List<string>() { "TimeInitiated", "TimeCompleted" });
            var fileSizeColumn = logsGridView.Columns.ColumnByFieldName("FileSize");
            if (fileSizeColumn != null)
            {
                fileSizeColumn.Caption = "File Size (Mb)";
            }
            // Runs last so widths fit the final captions and date formats. ColumnAutoWidth is off
            // in the designer, so these fitted widths are the ones used.
            logsGridView.BestFitColumns();
        }

        /// <summary>
        /// On load, the grid starts filtered to logs whose file exists.
        /// </summary>
        private void BackupDatabaseLogUserControl_Load(object sender, EventArgs e)
        {
            // Data may already be bound by the time Load fires; otherwise FixColumns returns at
            // once and GridDataSource fixes the columns later.
            FixColumns();
            FilterByFileExists(false);
        }

        private void HideColumns()
        {
            // Field names are upper-cased before the lookup, so matching ignores case.
            var hideColumns = new List<string>() { "PATH", "OPERATION", "REASONFOREXCEPTION" };
            // Reference equality of Type objects, so a derived type does not match.
            if (BackupLogType == typeof(BackupLogSimpleItem))
            {
                hideColumns.Add("SUCCEEDED");
                hideColumns.Add("TIMECOMPLETED");
            }
            foreach (GridColumn column in logsGridView.Columns)
            {
                if (hideColumns.Contains(column.FieldName.ToUpper()))
                {
                    column.Visible = false;
                }
                else
                {
                    // BackupLogType must be set by now, or this throws. A column stays visible
                    // only if its property carries JsonPropertyAttribute, including one that is
                    // inherited.
                    var property = BackupLogType.GetProperty(column.FieldName);
                    if (property == null)
                        column.Visible = false;
                    else
                        column.Visible = property.GetFirstCustomAttribute<JsonPropertyAttribute>(true) != null;
                }
            }
        }

        /// <summary>
        /// Detached and reattached around each rebind in GridDataSource, so it fires only for focus
        /// moves outside that rebind.
        /// </summary>
        private void logsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            NotifyFocusedRowChanged();
        }

        private void NotifyFocusedRowChanged()
        {
            // Without a subscriber, focus changes are silently ignored.
            if (DataRowChanged != null)
                DataRowChanged(logsGridView.GetMainGridViewFocusedRowObject<object>() as IBackupLog);
        }

        /// <summary>
        /// Missing field names are skipped. Only the display pattern is set, giving values such as
        /// year-month-day followed by hours and minutes in 24-hour form.
        /// </summary>
        private void SetTimeFormat(List<string> list)
        {
            foreach (var fieldName in list)
            {
                var column = logsGridView.Columns.ColumnByFieldName(fieldName);
                if (column == null) continue;
                column.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            }
        }

        /// <summary>
        /// Parsed from the control's ProductName by a shared extension; nothing else in this
        /// control reads it.
        /// </summary>
        public Product Product
        {
            get
            {
                return ProductName.GetProductFromString();
            }
        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base control dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout top to bottom: the empty label, the grid, a spacer, then the status
        /// group with a fixed 40-pixel icon cell left of two stacked labels. The grid view is
        /// read-only and its filter panel is hidden, so filters set in code are not displayed to
        /// the user. The BeginInit and EndInit pairs defer each component's initialization until
        /// every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            statusPictureBox = new PictureBox();
            logsGridControl = new DevExpress.XtraGrid.GridControl();
            logsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            logGridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            dataIsEmptyLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            statusLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            statusLastSuccessfulBackupLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            statusFailedCountBackupLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            statusPictureBoxLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)statusPictureBox).BeginInit();
            ((ISupportInitialize)logsGridControl).BeginInit();
            ((ISupportInitialize)logsGridView).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)logGridLayoutItem).BeginInit();
            ((ISupportInitialize)dataIsEmptyLabel).BeginInit();
            ((ISupportInitialize)statusLayoutGroup).BeginInit();
            ((ISupportInitialize)statusLastSuccessfulBackupLabel).BeginInit();
            ((ISupportInitialize)statusFailedCountBackupLabel).BeginInit();
            ((ISupportInitialize)statusPictureBoxLayoutItem).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(statusPictureBox);
            layoutControl.Controls.Add(logsGridControl);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(897, 64, 250, 350);
            layoutControl.Root = layoutControlGroup1;
            layoutControl.Size = new Size(783, 563);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl1";
            // 
            // statusPictureBox
            // 
            statusPictureBox.BackColor = Color.Transparent;
            statusPictureBox.Location = new Point(18, 509);
            statusPictureBox.MaximumSize = new Size(36, 36);
            statusPictureBox.MinimumSize = new Size(36, 36);
            statusPictureBox.Name = "statusPictureBox";
            statusPictureBox.Size = new Size(36, 36);
            statusPictureBox.TabIndex = 13;
            statusPictureBox.TabStop = false;
            // 
            // logsGridControl
            // 
            logsGridControl.Location = new Point(12, 35);
            logsGridControl.MainView = logsGridView;
            logsGridControl.Name = "logsGridControl";
            logsGridControl.Size = new Size(759, 454);
            logsGridControl.TabIndex = 11;
            logsGridControl.ViewCollection.AddRange(new BaseView[] { logsGridView });
            // 
            // logsGridView
            // 
            logsGridView.GridControl = logsGridControl;
            logsGridView.Name = "logsGridView";
            logsGridView.OptionsBehavior.Editable = false;
            logsGridView.OptionsBehavior.ReadOnly = true;
            logsGridView.OptionsView.ColumnAutoWidth = false;
            logsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            logsGridView.OptionsView.ShowGroupPanel = false;
            logsGridView.FocusedRowChanged += logsGridView_FocusedRowChanged;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { logGridLayoutItem, dataIsEmptyLabel, statusLayoutGroup, emptySpaceItem1 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(783, 563);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // logGridLayoutItem
            // 
            logGridLayoutItem.Control = logsGridControl;
            logGridLayoutItem.CustomizationFormText = "layoutControlItem1";
            logGridLayoutItem.Location = new Point(0, 23);
            logGridLayoutItem.Name = "logGridLayoutItem";
            logGridLayoutItem.Size = new Size(763, 458);
            logGridLayoutItem.Text = "logGridLayoutItem";
            logGridLayoutItem.TextSize = new Size(0, 0);
            logGridLayoutItem.TextToControlDistance = 0;
            logGridLayoutItem.TextVisible = false;
            // 
            // dataIsEmptyLabel
            // 
            dataIsEmptyLabel.AllowHotTrack = false;
            dataIsEmptyLabel.AppearanceItemCaption.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataIsEmptyLabel.AppearanceItemCaption.Options.UseFont = true;
            dataIsEmptyLabel.CustomizationFormText = "There are no backup logs to show.";
            dataIsEmptyLabel.Location = new Point(0, 0);
            dataIsEmptyLabel.Name = "dataIsEmptyLabel";
            dataIsEmptyLabel.Size = new Size(763, 23);
            dataIsEmptyLabel.Text = "There are no backup logs to show.";
            dataIsEmptyLabel.TextSize = new Size(231, 19);
            // 
            // statusLayoutGroup
            // 
            statusLayoutGroup.CustomizationFormText = "statusLayoutGroup";
            statusLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { statusLastSuccessfulBackupLabel, statusFailedCountBackupLabel, statusPictureBoxLayoutItem });
            statusLayoutGroup.Location = new Point(0, 491);
            statusLayoutGroup.Name = "statusLayoutGroup";
            statusLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            statusLayoutGroup.Size = new Size(763, 52);
            statusLayoutGroup.Text = "statusLayoutGroup";
            statusLayoutGroup.TextVisible = false;
            // 
            // statusLastSuccessfulBackupLabel
            // 
            statusLastSuccessfulBackupLabel.AllowHotTrack = false;
            statusLastSuccessfulBackupLabel.CustomizationFormText = "Last successful backup N/A";
            statusLastSuccessfulBackupLabel.Location = new Point(40, 0);
            statusLastSuccessfulBackupLabel.Name = "statusLastSuccessfulBackupLabel";
            statusLastSuccessfulBackupLabel.Size = new Size(711, 17);
            statusLastSuccessfulBackupLabel.Text = "Last successful backup N/A";
            statusLastSuccessfulBackupLabel.TextSize = new Size(231, 13);
            // 
            // statusFailedCountBackupLabel
            // 
            statusFailedCountBackupLabel.AllowHotTrack = false;
            statusFailedCountBackupLabel.CustomizationFormText = "Failed Jobs";
            statusFailedCountBackupLabel.Location = new Point(40, 17);
            statusFailedCountBackupLabel.Name = "statusFailedCountBackupLabel";
            statusFailedCountBackupLabel.Size = new Size(711, 23);
            statusFailedCountBackupLabel.Text = "Failed Jobs: None";
            statusFailedCountBackupLabel.TextSize = new Size(231, 13);
            // 
            // statusPictureBoxLayoutItem
            // 
            statusPictureBoxLayoutItem.Control = statusPictureBox;
            statusPictureBoxLayoutItem.CustomizationFormText = "statusPictureBoxLayoutItem";
            statusPictureBoxLayoutItem.Location = new Point(0, 0);
            statusPictureBoxLayoutItem.MaxSize = new Size(40, 40);
            statusPictureBoxLayoutItem.MinSize = new Size(40, 40);
            statusPictureBoxLayoutItem.Name = "statusPictureBoxLayoutItem";
            statusPictureBoxLayoutItem.Size = new Size(40, 40);
            statusPictureBoxLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            statusPictureBoxLayoutItem.Text = "statusPictureBoxLayoutItem";
            statusPictureBoxLayoutItem.TextSize = new Size(0, 0);
            statusPictureBoxLayoutItem.TextToControlDistance = 0;
            statusPictureBoxLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new Point(0, 481);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(763, 10);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // RestoreDatabaseLogUserControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = "RestoreDatabaseLogUserControl";
            Size = new Size(783, 563);
            Load += BackupDatabaseLogUserControl_Load;
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)statusPictureBox).EndInit();
            ((ISupportInitialize)logsGridControl).EndInit();
            ((ISupportInitialize)logsGridView).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)logGridLayoutItem).EndInit();
            ((ISupportInitialize)dataIsEmptyLabel).EndInit();
            ((ISupportInitialize)statusLayoutGroup).EndInit();
            ((ISupportInitialize)statusLastSuccessfulBackupLabel).EndInit();
            ((ISupportInitialize)statusFailedCountBackupLabel).EndInit();
            ((ISupportInitialize)statusPictureBoxLayoutItem).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
