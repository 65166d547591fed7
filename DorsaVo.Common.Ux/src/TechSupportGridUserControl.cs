/*
 * Shows any IList in a read-only DevExpress grid, with a top panel where callers can append
 * buttons, check boxes, labels and spin edits, and an optional lower tab strip that shows chosen
 * text fields of the focused row. Callers set DataSource and optionally MemoFieldNames, then call
 * Initialize, which binds the grid, creates one column per field and builds the memo tabs. The
 * column helpers look columns up by field name, so they find nothing before Initialize has
 * populated them. Moving the grid focus refills every memo tab from the new row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux.MemoEditExtensions;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DevExpress.XtraTab;
using System.Windows.Forms;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux {
	public partial class TechSupportGridUserControl : DevExpress.XtraEditors.XtraUserControl, IUserControl {

		/// <summary>
		/// After the designer layout is built, the refresh button is resized to fit its caption;
		/// GetControlLeft uses its right edge as the starting point for every appended control.
		/// </summary>
		public TechSupportGridUserControl() {
			this.InitializeComponent();
			this.DataSource = null;
			this.refreshButton.Width = this.GetAutoButtonWidth(this.refreshButton);
		}

		public IList DataSource { get; set; }

		public IList<String> MemoFieldNames { get; set; }

		/// <summary>
		/// Switches editing for the whole view; AddColumnButtons turns it on and then locks each
		/// column except the button column.
		/// </summary>
		internal Boolean GridEditable {
			get { return this.techSupportGridView.OptionsBehavior.Editable; }
			set { this.techSupportGridView.OptionsBehavior.Editable = value; }
		}

		/// <summary>
		/// Every existing column is set read-only first; if the field is found, its editor is
		/// replaced by a ButtonEdit with one glyph button per image name, and only that column
		/// becomes editable. For an unknown field the method returns with every column locked.
		/// </summary>
		public void AddColumnButtons(String fieldName, ButtonPressedEventHandler buttonClick, params String[] buttonImages) {
			this.GridEditable = true;
			foreach (GridColumn column in this.techSupportGridView.Columns) {
				column.OptionsColumn.ReadOnly = true;
				column.OptionsColumn.AllowEdit = false;
			}
			var gridColumn = this.techSupportGridView.Columns.ColumnByFieldName(fieldName);
			if(gridColumn == null) {
				return;
			}
			var repositoryItemButtonEdit = new RepositoryItemButtonEdit();
			var index = this.techSupportGridView.GridControl.RepositoryItems.Add(repositoryItemButtonEdit);
			// The Tag on the repository item lets a click handler reach the grid view.
			repositoryItemButtonEdit.Tag = this.techSupportGridView;
			gridColumn.ColumnEdit = repositoryItemButtonEdit;
			repositoryItemButtonEdit.ButtonClick += buttonClick;
			// Default buttons are removed, so only the buttons made from buttonImages appear; with
			// no images the column shows none.
			repositoryItemButtonEdit.Buttons.Clear();
			foreach (var buttonImage in buttonImages) {
				var buttonEditor = this.CreateEditorButton(buttonImage);
				var buttonIndex = repositoryItemButtonEdit.Buttons.Add(buttonEditor);
			}
			gridColumn.OptionsColumn.AllowEdit = true;
		}

		/// <summary>
		/// The button takes refreshButton's top and height and sits 5 pixels right of the rightmost
		/// appended control; if that control ends at x 120, the new Left is 125.
		/// </summary>
		public SimpleButton CreateButton(String text, EventHandler buttonClick) {
			var left = this.GetControlLeft();
			var button = new SimpleButton();
			button.Text = text;
			button.Width = this.GetAutoButtonWidth(button);
			button.Click += buttonClick;
			button.Parent = this.buttonPanel;
			button.Top = this.refreshButton.Top;
			button.Height = this.refreshButton.Height;
			button.Left = left + 5;
			return button;
		}

		/// <summary>
		/// The check box sizes itself to its text and is centred vertically in the panel, 5 pixels
		/// after the last control.
		/// </summary>
		public CheckEdit CreateCheckBox(String text, bool checkValue, EventHandler editValueChanged) {
			var left = this.GetControlLeft();
			var checkEdit = new CheckEdit();
			checkEdit.Text = text;
			checkEdit.Properties.AutoWidth = true;
			checkEdit.Checked = checkValue;
			checkEdit.EditValueChanged += editValueChanged;
			checkEdit.Parent = this.buttonPanel;
			checkEdit.Top = this.TopForCenterInButtonPanel(checkEdit);
			checkEdit.Left = left + 5;
			return checkEdit;
		}

		/// <summary>
		/// Labels get a wider gap of 10 pixels before them.
		/// </summary>
		public LabelControl CreateLabel(String text) {
			var left = this.GetControlLeft();
			var label = new LabelControl();
			label.Parent = this.buttonPanel;
			label.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			label.Text = text;
			label.Left = left + 10;
			label.Top = this.TopForCenterInButtonPanel(label);
			return label;
		}

		/// <summary>
		/// When text is given, the label is added first, so GetControlLeft then returns the label's
		/// right edge and the spin edit lands 3 pixels after it.
		/// </summary>
		public SpinEdit CreateSpinEdit(String text, Int32 minValue, Int32 maxValue, Int32 defaultValue) {
			if(!String.IsNullOrWhiteSpace(text)) {
				var label = this.CreateLabel(text);
			}
			var left = this.GetControlLeft();
			var spinEdit = new SpinEdit();
			spinEdit.Value = defaultValue;
			spinEdit.Properties.MaxValue = maxValue;
			spinEdit.Properties.MinValue = minValue;
			spinEdit.Parent = this.buttonPanel;
			spinEdit.Top = this.TopForCenterInButtonPanel(spinEdit);
			spinEdit.Left = left + 3;
			return spinEdit;
		}

		public void Finalization() {
		}

		/// <summary>
		/// DataSource must be set before this call; the guard checks it for null. Binding comes
		/// first, then columns are populated and the grid initialized before BestFitColumns sizes
		/// them. With no memo field names the lower panel is hidden; otherwise the designer's
		/// placeholder tab is removed and one tab is built per name.
		/// </summary>
		public void Initialize() {
			GuardAgainst.ArgumentIsNull(this.DataSource, "DataSource");
			this.techSupportGrid.DataSource = this.DataSource;
			this.techSupportGridView.PopulateColumns();
			this.techSupportGrid.ForceInitialize();
			this.techSupportGridView.BestFitColumns();
			if(this.MemoFieldNames == null || this.MemoFieldNames.Count == 0) {
				this.splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
				return;
			}
			this.memoFieldTabs.TabPages.Clear();
			this.splitContainer.PanelVisibility = SplitPanelVisibility.Both;

			foreach(var memoFieldName in this.MemoFieldNames) {
				this.BuildMemoTabPage(memoFieldName);
			}
		}

		public void Initialize(IList dataSource) {
			this.Initialize(null, dataSource);
		}

		/// <summary>
		/// The data source is always replaced, while a null memoFieldNames keeps any list set
		/// earlier.
		/// </summary>
		public void Initialize(IList<String> memoFieldNames, IList dataSource) {
			this.DataSource = dataSource;
			if(memoFieldNames != null) {
				this.MemoFieldNames = memoFieldNames;
			}
			this.Initialize();
		}

		public void SetColumnAlignment(string fieldName, HorzAlignment horzAlignment) {
			var gridColumn = this.techSupportGridView.Columns.ColumnByFieldName(fieldName);
			if (gridColumn != null) {
				gridColumn.AppearanceCell.TextOptions.HAlignment = horzAlignment;
			}
		}

		/// <summary>
		/// BestFit after the format change resizes the column to its new display text.
		/// </summary>
		public void SetColumnDisplayFormat(String fieldName, FormatType formatType, String formatString) {
			var gridColumn = this.techSupportGridView.Columns.ColumnByFieldName(fieldName);
			if(gridColumn == null) {
				return;
			}
			gridColumn.DisplayFormat.FormatType = formatType;
			gridColumn.DisplayFormat.FormatString = formatString;
			gridColumn.BestFit();
		}

		public void SetColumnVisiblity(String fieldName, Boolean visible) {
			var gridColumn = this.techSupportGridView.Columns.ColumnByFieldName(fieldName);
			if(gridColumn == null) {
				return;
			}
			gridColumn.Visible = visible;
			gridColumn.BestFit();
		}

		/// <summary>
		/// Each call adds one more condition; the grid evaluates the expression per row and applies
		/// both colours to matching rows.
		/// </summary>
		public void SetRowStyle(Color backColor, Color foreColor, String expression) {
			var formatCondition = new StyleFormatCondition();
			formatCondition.Appearance.BackColor = backColor;
			formatCondition.Appearance.ForeColor = foreColor;
			formatCondition.Appearance.Options.UseBackColor = true;
			formatCondition.Appearance.Options.UseForeColor = true;
			formatCondition.Condition = FormatConditionEnum.Expression;
			formatCondition.Expression = expression;
			this.techSupportGridView.FormatConditions.Add(formatCondition);
		}

		internal void SetColumnCaption(String fieldName, String caption) {
			var gridColumn = this.techSupportGridView.Columns.ColumnByFieldName(fieldName);
			if(gridColumn == null) {
				return;
			}
			gridColumn.Caption = caption;
			gridColumn.BestFit();
		}

		/// <summary>
		/// memoFieldName must match a populated column, since its caption is read without a null
		/// check. The Tag keeps the field name for FocusedRowChanged, and the title falls back to
		/// the field name run through SentenceFromCamelCapped.
		/// </summary>
		private void BuildMemoTabPage(String memoFieldName) {
			var memoTabPage = new XtraTabPage();
			memoTabPage.Tag = memoFieldName;
			var column = this.techSupportGridView.Columns.ColumnByFieldName(memoFieldName);
			memoTabPage.Text = !String.IsNullOrEmpty(column.Caption) ? column.Caption : column.FieldName.SentenceFromCamelCapped();
			var memoEdit = new MemoEdit();
			memoEdit.Parent = memoTabPage;
			memoEdit.Dock = DockStyle.Fill;
			memoEdit.Name = String.Format("{0}MemoEdit", memoFieldName);
			memoEdit.Properties.ReadOnly = true;
			memoEdit.Properties.ScrollBars = ScrollBars.Both;
			memoEdit.Properties.WordWrap = false;
			this.memoFieldTabs.TabPages.Add(memoTabPage);
		}

		/// <summary>
		/// The image is fetched by name at Size3 from the IButtonImages instance the factory
		/// supplies.
		/// </summary>
		private EditorButton CreateEditorButton(String buttonImage) {
			var editorButton = new EditorButton(ButtonPredefines.Glyph);
			var buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
			editorButton.Image = buttonImages.GetImage(buttonImage, ButtonImageSize.Size3);
			editorButton.Tag = this.techSupportGridView;
			return editorButton;
		}

		/// <summary>
		/// Width is the approximate character width times the caption length plus 10; with width 7
		/// and "&amp;Refresh" (8 characters, ampersand included) this gives 66.
		/// </summary>
		private Int32 GetAutoButtonWidth(SimpleButton button) {
			return (StringUxHelper.GetApproximateCharacterWidthForFont(button.Font) * button.Text.Length + 10);
		}

		/// <summary>
		/// Starts at refreshButton's right edge and keeps the largest right edge among the panel's
		/// buttons, check boxes, labels and spin edits, skipping the right-anchored print button so
		/// new controls are not placed after it. With refresh at 6 and width 66 and nothing added,
		/// this returns 72.
		/// </summary>
		private Int32 GetControlLeft() {
			var left = this.refreshButton.Left + this.refreshButton.Width;
			foreach(Control control in this.buttonPanel.Controls) {
				if(control == this.printGridButton) {
					continue;
				}
				if(!(control is SimpleButton || control is CheckEdit || control is LabelControl || control is SpinEdit)) {
					continue;
				}
				if(control.Left + control.Width > left) {
					left = control.Left + control.Width;
				}
			}
			return left;
		}

		/// <summary>
		/// Opens a landscape preview of the grid with the same 500 value on all four page margins.
		/// </summary>
		private void printGridButton_Click(object sender, EventArgs e) {
			var printingSystem = new PrintingSystem();
			printingSystem.PageSettings.Landscape = true;
			printingSystem.PageSettings.LeftMargin = 500;
			printingSystem.PageSettings.RightMargin = 500;
			printingSystem.PageSettings.TopMargin = 500;
			printingSystem.PageSettings.BottomMargin = 500;
			var componentPrinter = new ComponentPrinter(this.techSupportGrid, printingSystem);
			componentPrinter.ShowPreview(this, DevExpress.LookAndFeel.UserLookAndFeel.Default);
		}

		/// <summary>
		/// Only fires WAIT_FORM with true through EventBroker; the control itself reloads nothing
		/// here.
		/// </summary>
		private void refreshButton_Click(object sender, EventArgs e) {
			EventBroker.Fire(sender, EventBrokerConstants.WAIT_FORM, new EventBrokerArgs(true));
		}

		/// <summary>
		/// For each tagged tab, the MemoEdit is cleared and then filled with the focused row's
		/// value of the tab's field, with "&lt;br&gt;" turned into line breaks; a null cell leaves
		/// it empty, and untagged pages are skipped.
		/// </summary>
		private void techSupportGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			foreach(XtraTabPage memoTabPage in this.memoFieldTabs.TabPages) {
				if(memoTabPage.Tag == null) {
					continue;
				}
				var memoFieldName = memoTabPage.Tag.ToString();
				var memoEdit = ControlHelper.FirstOrDefaultOfType<MemoEdit>(memoTabPage);
				memoEdit.Clear();
				var cellValue = this.techSupportGridView.GetRowCellValue(e.FocusedRowHandle, memoFieldName);
				if(cellValue != null) {
					memoEdit.Text = cellValue.ToString().Replace("<br>", Environment.NewLine);
				}
			}
		}

		/// <summary>
		/// Integer centring: a panel of 32 and a control of 20 give 16 - 10 = 6; a control taller
		/// than the panel is placed at 0.
		/// </summary>
		private Int32 TopForCenterInButtonPanel(BaseControl control) {
			if(control.Height > this.buttonPanel.Height) {
				return 0;
			}
			return this.buttonPanel.Height / 2 - control.Height / 2;
		}
	}
}
