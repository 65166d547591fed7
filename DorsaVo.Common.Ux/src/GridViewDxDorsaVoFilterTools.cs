/*
 * Replaces the view's built-in filter editor with a FilterForm dialog. Column header clicks are
 * tracked through the grid's MouseDown. When the editor is requested, a starting filter string is
 * chosen, the user edits it in the dialog, and the result is applied as the active filter. The
 * dialog lists only visible columns, wrapped so the view's clause rules apply. The view must
 * already have a GridControl when this object is constructed.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
	public class GridViewDxDorsaVoFilterTools
	{
		private GridViewDxDorsaVo view;

		public GridViewDxDorsaVoFilterTools(GridViewDxDorsaVo view)
		{
			this.view = view;
			CreateEditFilterHelpContextID = -1;
			// Both handlers stay attached for the life of the view, because nothing here detaches
			// them.
			view.FilterEditorCreated += new FilterControlEventHandler(FilterEditorCreated);
			view.GridControl.MouseDown += new MouseEventHandler(MouseDown);
		}

		public int CreateEditFilterHelpContextID { get; set; }

		private GridColumn LastMouseDownInHeaderColumn { get; set; }

		private void FilterEditorCreated(object sender, FilterControlEventArgs e)
		{
			string text = string.Empty;
			// An existing filter comes first. Without one, the last clicked header column seeds a
			// Like clause. Otherwise the current empty or null filter string is passed through.
			if (!string.IsNullOrEmpty(view.ActiveFilterString))
			{
				text = view.ActiveFilterString;
			}
			else if (LastMouseDownInHeaderColumn != null)
			{
				GridColumn gridColumn = LastMouseDownInHeaderColumn;
				string text2 = "";
				if (gridColumn != null)
				{
					text2 = gridColumn.FieldName;
					if (view.FilterColumnProperties.Contains(gridColumn.FieldName))
					{
						string mappedFieldName = view.FilterColumnProperties.GetProperty(gridColumn.FieldName).FieldName;
						if (!string.IsNullOrEmpty(mappedFieldName))
						{
							text2 = mappedFieldName;
						}
					}
					// Uses the mapped field name when one is registered and non-empty. For
					// example, a column "Code" mapped to "CodeText" gives "[CodeText] Like"
					// followed by the fixed pattern text.
					text = string.Format("[{0}] Like '%|não pode ser filtrado que nem string|%'", text2);
				}
			}
			else
			{
				text = view.ActiveFilterString;
			}
			// A cancelled dialog returns an empty string, which clears the active filter.
			// ShowFilterEditor is set to false so the built-in editor does not open as well.
			view.ActiveFilterString = GetFilterStringFromUser(text);
			e.ShowFilterEditor = false;
			view.ActiveFilterEnabled = true;
			view.ApplyColumnsFilter();
		}

		private string GetFilterStringFromUser(string filterString)
		{
			string result = string.Empty;
			// The form is released in finally even if the dialog throws. The control and column
			// collection are disposed by their using blocks. HelpContextID starts at -1.
			FilterForm filterForm = CreationFactory.Factory.Get<FilterForm>();
			try
			{
				filterForm.HelpContextID = CreateEditFilterHelpContextID;
				using (FilterControl filterControl = new FilterControl())
				{
					using (FilterColumnCollection filterColumnCollection = new FilterColumnCollection())
					{
						InitializeFilterColumnCollection(filterColumnCollection);
						filterControl.SetFilterColumnsCollection(filterColumnCollection);
						filterForm.Initialize(filterControl, null, string.Empty, null, filterString, false);
						DialogResult dialogResult = filterForm.ShowDialog();
						if (dialogResult == DialogResult.OK)
						{
							result = filterForm.FilterString;
						}
						return result;
					}
				}
			}
			finally
			{
				CreationFactory.Factory.Release(filterForm);
			}
		}

		private void InitializeFilterColumnCollection(FilterColumnCollection filterColumnCollection)
		{
			foreach (GridColumn gridColumn in view.Columns)
			{
				// Hidden columns are not offered in the dialog.
				if (gridColumn.Visible)
				{
					GridFilterColumnExcludedFilter value = new GridFilterColumnExcludedFilter(gridColumn, view);
					int index = filterColumnCollection.Add(value);
				}
			}
			filterColumnCollection.Sort();
		}

		private bool LastMouseDownInHeaderRow(int x, int y)
		{
			GridHitInfo gridHitInfo = view.CalcHitInfo(x, y);
			if (gridHitInfo.HitTest != GridHitTest.ColumnButton)
			{
				return gridHitInfo.HitTest == GridHitTest.Column;
			}
			return true;
		}

		private void MouseDown(object sender, MouseEventArgs e)
		{
			if (LastMouseDownInHeaderRow(e.X, e.Y))
			{
				LastMouseDownInHeaderColumn = (view.CalcHitInfo(e.X, e.Y).Column);
			}
		}
	}
}
