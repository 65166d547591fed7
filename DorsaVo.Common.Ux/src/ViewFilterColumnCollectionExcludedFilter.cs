using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;

namespace DorsaVo.Common.Ux
{
	public class ViewFilterColumnCollectionExcludedFilter : ViewFilterColumnCollection
	{
		public ViewFilterColumnCollectionExcludedFilter(GridViewDxDorsaVo view) : base(view)
		{
		}

		/// <summary>
		/// View must be a GridViewDxDorsaVo; for any other view the cast gives null.
		/// </summary>
		protected override FilterColumn CreateFilterColumn(GridColumn gridColumn)
		{
			return new GridFilterColumnExcludedFilter(gridColumn, View as GridViewDxDorsaVo);
		}
	}
}
