/*
 * A GridView that carries its own FilterColumnPropertyList. Its built-in filter editor builds
 * columns that obey that list, and it uses DxDorsaVoDataController for data unless it is in server
 * mode.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DorsaVo.Common.Ux
{
	public class GridViewDxDorsaVo : GridView
	{
		public GridViewDxDorsaVo() : this(null)
		{
			FilterColumnProperties = new FilterColumnPropertyList();
		}

		public GridViewDxDorsaVo(GridControl gridControl) : base(gridControl)
		{
			FilterColumnProperties = new FilterColumnPropertyList();
		}

		protected override string ViewName
		{
			get
			{
				// Must match the name that GridControlDxDorsaVo passes to CreateView for its
				// default view.
				return "GridViewDxDorsaVo";
			}
		}

		public FilterColumnPropertyList FilterColumnProperties { get; private set; }

		protected override FilterColumnCollection CreateFilterColumnCollection()
		{
			return new ViewFilterColumnCollectionExcludedFilter(this);
		}

		/// <summary>
		/// Server mode keeps the stock ServerModeDataController, so the case-insensitive helper
		/// applies only to the non-server controller.
		/// </summary>
		protected override BaseGridController CreateDataController()
		{
			if (IsServerMode)
			{
				return new ServerModeDataController();
			}
			return new DxDorsaVoDataController();
		}
	}
}
