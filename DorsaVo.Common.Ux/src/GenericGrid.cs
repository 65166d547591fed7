/*
 * Displays a data source as read-only grids on tab pages: a DataSet gives one tab per table,
 * titled with the table name, and any other object gives one untitled tab. Initialize disposes
 * earlier pages and grids, builds new ones through CreateTabbedGrid, and shows tab headers only
 * when more than one page results. Ctrl+B refits the columns of the grid on the selected tab.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraTab;

#endregion

namespace DorsaVo.Common.Ux {
	public partial class GenericGrid : DevExpress.XtraEditors.XtraUserControl {
		public GenericGrid() {
			InitializeComponent();
		}
		public void Clear() {
			// Grids are disposed first, then pages; both loops run from the last index down so
			// each RemoveAt leaves the lower indices still to visit unchanged.
			foreach(XtraTabPage page in tabControl.TabPages)
				for (int i = page.Controls.Count - 1; i >= 0; i--) {
					Control control = page.Controls[i];
					page.Controls.RemoveAt(i);
					control.Dispose();
					control = null;
				}
			for (int i = tabControl.TabPages.Count - 1; i >= 0; i--) {
				XtraTabPage page = tabControl.TabPages[i];
				tabControl.TabPages.RemoveAt(i);
				page.Dispose();
				page = null;
			}
		}
		public void Initialize(Object dataSource) {
			Clear();
			if (dataSource == null)
				return;
			// The type must match DataSet exactly, so a class derived from DataSet takes the else
			// branch and is bound as a single grid.
			if (dataSource.GetType() == typeof(DataSet)) {
				Initialize(dataSource as DataSet);
			}
			else {
				CreateTabbedGrid(dataSource, String.Empty, 0, true);
			}
			if (tabControl.TabPages.Count > 1) {
				tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
			}
			else {
				tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
			}
		}
		private void CreateTabbedGrid(Object dataSource, String name, Int32 index, Boolean hasRelationship) {
			// Names follow the index, so the third table gets page TP2, grid GC2 and view GV2.
			XtraTabPage page = tabControl.TabPages.Add(String.Format("TP{0}", index));
			page.Text = name;
			GridControlDxDorsaVo gridControl = new GridControlDxDorsaVo();
			gridControl.Name = String.Format("GC{0}", index);
			GridViewDxDorsaVo gridView = new GridViewDxDorsaVo();
			gridView.Name = String.Format("GV{0}", index);
			gridControl.Parent = page;
			gridControl.Dock = DockStyle.Fill;
			gridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			gridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			gridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			gridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			gridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridControl.MainView = gridView;
			// A table that is not the parent of any relation gets ShowOnlyPredefinedDetails set;
			// parent tables and non-DataSet sources leave it false.
			gridControl.ShowOnlyPredefinedDetails = !hasRelationship;
			gridControl.UseEmbeddedNavigator = true;
			gridView.GridControl = gridControl;
			gridView.GridControl = gridControl;
			gridView.OptionsBehavior.Editable = false;
			gridView.OptionsView.ColumnAutoWidth = false;
			gridView.OptionsView.ShowGroupPanel = false;
			gridControl.DataSource = dataSource;
			gridView.BestFitColumns();
		}
		/// <summary>
		/// Unlike Initialize(Object), this overload neither clears existing pages nor updates
		/// header visibility, so a direct call appends tabs whose indices restart at 0.
		/// </summary>
		public void Initialize(DataSet dataSource) {
			Int32 i = 0;
			DataSet dataSet = dataSource;
			foreach (DataTable dataTable in dataSet.Tables) {
				CreateTabbedGrid(dataTable, dataTable.TableName, i, HasParentalRelationShip(dataSet, dataTable));
				i++;
			}
		}
		private Boolean HasParentalRelationShip(DataSet dataSet, DataTable table) {
			foreach (DataRelation dataRelation in dataSet.Relations)
				if (dataRelation.ParentTable == table)
					return true;
			return false;
		}
		private void GenericGrid_KeyDown(object sender, KeyEventArgs e) {
			// Control must be the only modifier, so Ctrl+Shift+B is ignored; the key is marked
			// handled even when the page holds no grid.
			if (e.KeyCode == Keys.B && e.Modifiers == Keys.Control) {
				GridControlDxDorsaVo gridControl = GetTabPageGrid(tabControl.SelectedTabPage);
				if (gridControl != null) {
					(gridControl.MainView as GridViewDxDorsaVo).BestFitColumns();
				}
				e.Handled = true;
			}
		}
		private GridControlDxDorsaVo GetTabPageGrid(XtraTabPage xtraTabPage) {
			if (xtraTabPage == null)
				return null;
			foreach (Control control in xtraTabPage.Controls) {
				if (control is GridControlDxDorsaVo)
					return control as GridControlDxDorsaVo;
			}
			return null;
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
