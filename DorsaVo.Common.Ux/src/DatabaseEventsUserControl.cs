/*
 * A WinForms user control that lists database events of type T on the left. On the right it shows
 * the selected event's fields in a data layout above a grid of its items. Initialize must run
 * first: it gets the event data from the creation factory, binds the list and the detail layout to
 * one collection, and builds the layout from T. PrintEvent prints the item grid, optionally headed
 * by the detail fields. Finalization unbinds the controls and hands the event data back to the
 * factory.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Xpo;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
	public partial class DatabaseEventsUserControl<T, I> : XtraUserControl, IUserControl where T : DatabaseEventBase where I : DatabaseEventItemBase
	{
		#region Fields

		/// <summary>
		/// Obtained in Initialize and released in Finalization, so it is null before the first call
		/// and after the second.
		/// </summary>
		private DatabaseEventData<T, I> databaseEventData;

		/// <summary>
		/// Created on the first print and reused for every later print.
		/// </summary>
		private DevExpress.XtraPrinting.PrintingSystem gridPrintingSystem;

		#endregion Fields

		public DatabaseEventsUserControl()
		{
			InitializeComponent();
		}

		public void Finalization()
		{
			if (eventItemsGrid.DataSource != null)
			{
				eventItemsGrid.DataSource = null;
			}

			if (eventsList.DataSource != null)
			{
				eventsList.DataSource = null;
			}

			if (eventDetailLayoutControl.DataSource != null)
			{
				eventDetailLayoutControl.DataSource = null;
			}

			// The controls are unbound above before the data object goes back to the factory.
			CreationFactory.Factory.Release(databaseEventData);
			databaseEventData = null;
		}

		public void Initialize(int eventDataID)
		{
			databaseEventData = CreationFactory.Factory.Get<DatabaseEventData<T, I>>();

			eventsList.DataSource = databaseEventData.DatabaseEventCollection;

			// Only a positive ID picks an event. The parameterless overload passes -1, so the list
			// keeps its default selection.
			if (eventDataID > 0)
			{
				eventsList.SelectedIndex = this.GetEventListIndex(eventDataID);
			}

			eventDetailLayoutControl.DataSource = databaseEventData.DatabaseEventCollection;

			// Semicolon-separated names of the properties the detail layout may show. This is set
			// before the layout is built from T below.
			databaseEventData.DatabaseEventCollection.DisplayableProperties = "ID;EventTimeUtc;EventType;Severity;Source;SourceInstance;Category;Message;EventData;EventDataCounter;ManagedApplicationName;Username;MachineName;ProcessName;ProcessID;ThreadName;ManagedThreadName;Win32ThreadID;FormattedMessage";

			UxLayoutDisplayManager<ColumnInformationManager<DataPropertyInfo, XpoDataPropertyUxAttribute>, DataPropertyInfo, XpoDataPropertyUxAttribute> codeCoverage = CreationFactory.Factory.Get<UxLayoutDisplayManager<ColumnInformationManager<DataPropertyInfo, XpoDataPropertyUxAttribute>, DataPropertyInfo, XpoDataPropertyUxAttribute>>();
			// The layout manager is released in finally, through both its own Release and the
			// factory, even when building the layout throws.
			try
			{
				codeCoverage.InitializeLayout(typeof(T), this.eventDetailLayoutControl);
			}
			finally
			{
				codeCoverage.Release();
				CreationFactory.Factory.Release(codeCoverage);
			}
		}

		public void Initialize()
		{
			this.Initialize(-1);
		}

		public void PrintEvent()
		{
			this.PrintEvent(true);
		}

		public void PrintEvent(bool showHeader)
		{
			if (this.gridPrintingSystem == null)
			{
				this.gridPrintingSystem = new DevExpress.XtraPrinting.PrintingSystem();
			}

			XtraGridPrinter xtraGridPrint = new XtraGridPrinter();

			var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			xtraGridPrint.ReportTitle = localization.Get<string>("ReportTitle", this.GetType());

			// Each LayoutControlItem adds one "caption: value" line, and other items such as
			// groups are skipped. For example, three field items give three lines and a line count
			// of 3, which the printer gets alongside the text.
			if (showHeader)
			{
				StringBuilder sb = new StringBuilder();
				int additionalInformationLineCount = 0;
				foreach (var control in eventDetailLayoutControl.Items)
				{
					if (control is LayoutControlItem)
					{
						LayoutControlItem item = control as LayoutControlItem;
						additionalInformationLineCount++;
						sb.AppendLine(String.Format("{0}: {1}", item.Text, item.Control.Text));
					}
				}

				xtraGridPrint.AdditionalInformation = sb.ToString();
				xtraGridPrint.AdditionalInformationLineCount = additionalInformationLineCount;
			}

			// The printing system is shared across calls, while the printer and its header text
			// are rebuilt on each call.
			xtraGridPrint.PrintGrid(this.gridPrintingSystem, this.eventItemsGrid, this.eventItemsGridView);
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed, and only on the
			// explicit-dispose path.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.eventsList = new DevExpress.XtraEditors.ListBoxControl();
			this.splitterControl = new DevExpress.XtraEditors.SplitterControl();
			this.eventItemsGrid = new DevExpress.XtraGrid.GridControl();
			this.eventItemsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.columnEventTimeUtc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnLevel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.eventDetailLayoutControl = new DevExpress.XtraDataLayout.DataLayoutControl();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eventsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventItemsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventItemsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventDetailLayoutControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.eventsList);
			this.splitContainer.Panel2.Controls.Add(this.splitterControl);
			this.splitContainer.Panel2.Controls.Add(this.eventItemsGrid);
			this.splitContainer.Panel2.Controls.Add(this.eventDetailLayoutControl);
			this.splitContainer.Size = new System.Drawing.Size(698, 403);
			this.splitContainer.SplitterPosition = 283;
			this.splitContainer.TabIndex = 0;
			// 
			// eventsList
			// 
			this.eventsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.eventsList.Location = new System.Drawing.Point(0, 0);
			this.eventsList.Name = "eventsList";
			this.eventsList.Size = new System.Drawing.Size(283, 403);
			this.eventsList.TabIndex = 0;
			this.eventsList.SelectedValueChanged += new System.EventHandler(this.eventsList_SelectedValueChanged);
			// 
			// splitterControl
			// 
			this.splitterControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterControl.Location = new System.Drawing.Point(0, 121);
			this.splitterControl.Name = "splitterControl";
			this.splitterControl.Size = new System.Drawing.Size(409, 6);
			this.splitterControl.TabIndex = 3;
			this.splitterControl.TabStop = false;
			// 
			// eventItemsGrid
			// 
			this.eventItemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.eventItemsGrid.Location = new System.Drawing.Point(0, 121);
			this.eventItemsGrid.MainView = this.eventItemsGridView;
			this.eventItemsGrid.Name = "eventItemsGrid";
			this.eventItemsGrid.ShowOnlyPredefinedDetails = true;
			this.eventItemsGrid.Size = new System.Drawing.Size(409, 282);
			this.eventItemsGrid.TabIndex = 1;
			this.eventItemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.eventItemsGridView });
			// 
			// eventItemsGridView
			// 
			this.eventItemsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnEventTimeUtc,
            this.columnLevel,
            this.columnCategory,
            this.columnMessage});
			this.eventItemsGridView.GridControl = this.eventItemsGrid;
			this.eventItemsGridView.Name = "eventItemsGridView";
			this.eventItemsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.eventItemsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.eventItemsGridView.OptionsBehavior.Editable = false;
			this.eventItemsGridView.OptionsView.ColumnAutoWidth = false;
			this.eventItemsGridView.OptionsView.ShowFooter = true;
			this.eventItemsGridView.OptionsView.ShowGroupPanel = false;
			// 
			// columnEventTimeUtc
			// 
			this.columnEventTimeUtc.Caption = "Event Time UTC";
			this.columnEventTimeUtc.DisplayFormat.FormatString = "G";
			this.columnEventTimeUtc.FieldName = "EventTimeUtc";
			this.columnEventTimeUtc.Name = "columnEventTimeUtc";
			this.columnEventTimeUtc.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.columnEventTimeUtc.Visible = true;
			this.columnEventTimeUtc.VisibleIndex = 0;
			this.columnEventTimeUtc.Width = 97;
			// 
			// columnLevel
			// 
			this.columnLevel.AppearanceCell.Options.UseTextOptions = true;
			this.columnLevel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.columnLevel.AppearanceHeader.Options.UseTextOptions = true;
			this.columnLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.columnLevel.Caption = "Level";
			this.columnLevel.FieldName = "Level";
			this.columnLevel.Name = "columnLevel";
			this.columnLevel.OptionsColumn.AllowEdit = false;
			this.columnLevel.OptionsColumn.ReadOnly = true;
			this.columnLevel.Visible = true;
			this.columnLevel.VisibleIndex = 1;
			// 
			// columnCategory
			// 
			this.columnCategory.Caption = "Category";
			this.columnCategory.FieldName = "Category";
			this.columnCategory.Name = "columnCategory";
			this.columnCategory.OptionsColumn.AllowEdit = false;
			this.columnCategory.OptionsColumn.ReadOnly = true;
			this.columnCategory.Visible = true;
			this.columnCategory.VisibleIndex = 2;
			// 
			// columnMessage
			// 
			this.columnMessage.Caption = "Message";
			this.columnMessage.FieldName = "Message";
			this.columnMessage.Name = "columnMessage";
			this.columnMessage.Visible = true;
			this.columnMessage.VisibleIndex = 3;
			// 
			// eventDetailLayoutControl
			// 
			this.eventDetailLayoutControl.AllowCustomizationMenu = false;
			this.eventDetailLayoutControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.eventDetailLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.eventDetailLayoutControl.Name = "eventDetailLayoutControl";
			this.eventDetailLayoutControl.Root = this.layoutControlGroup2;
			this.eventDetailLayoutControl.Size = new System.Drawing.Size(409, 121);
			this.eventDetailLayoutControl.TabIndex = 2;
			this.eventDetailLayoutControl.Text = "eventDetailLayoutControl";
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Root";
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "Root";
			this.layoutControlGroup2.Size = new System.Drawing.Size(409, 121);
			this.layoutControlGroup2.Text = "Root";
			this.layoutControlGroup2.TextVisible = false;
			// 
			// DatabaseEventsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "DatabaseEventsUserControl";
			this.Size = new System.Drawing.Size(698, 403);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eventsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventItemsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventItemsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventDetailLayoutControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			this.ResumeLayout(false);

		}

		private IContainer components;

		private SplitContainerControl splitContainer;

		private ListBoxControl eventsList;

		private DevExpress.XtraGrid.GridControl eventItemsGrid;

		private DevExpress.XtraGrid.Views.Grid.GridView eventItemsGridView;

		private DevExpress.XtraDataLayout.DataLayoutControl eventDetailLayoutControl;

		private LayoutControlGroup layoutControlGroup2;

		private DevExpress.XtraGrid.Columns.GridColumn columnLevel;

		private DevExpress.XtraGrid.Columns.GridColumn columnCategory;

		private DevExpress.XtraGrid.Columns.GridColumn columnMessage;

		private SplitterControl splitterControl;

		private DevExpress.XtraGrid.Columns.GridColumn columnEventTimeUtc;
	}
}
