using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Registrator;

namespace DorsaVo.Common.Ux
{
	/// <summary>
	/// The GridViewDxDorsaVoInfoRegistrator registers the custom
	/// GridViewDxDorsaVo view with the <see cref="GridControl"/>.
	/// </summary>
	public class GridViewDxDorsaVoInfoRegistrator : GridInfoRegistrator
	{
		#region Public constructors & destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="GridViewDxDorsaVoInfoRegistrator"/> class.
		/// </summary>
		public GridViewDxDorsaVoInfoRegistrator()
		{
		}
		#endregion

		#region Public overrides

		/// <summary>
		/// GridControl matches views by this name, so it must stay the same as the name the grid's
		/// view is created under.
		/// </summary>
		public override string ViewName
		{
			get { return "GridViewDxDorsaVo"; }
		}

		public override BaseView CreateView(GridControl grid)
		{
			return new GridViewDxDorsaVo(grid);
		}
		#endregion
	}
}
