using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace DorsaVo.Common.Ux
{
	public class GridControlDxDorsaVo : GridControl
	{
		private IContainer components;

		public GridControlDxDorsaVo()
		{
			InitializeComponent();
		}

		public GridControlDxDorsaVo(IContainer container)
		{
			// Adding the grid to the container lets the container dispose it.
			container.Add(this);
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		/// <summary>
		/// Registers this view so that CreateView can find "GridViewDxDorsaVo".
		/// </summary>
		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new GridViewDxDorsaVoInfoRegistrator());
		}

		protected override BaseView CreateDefaultView()
		{
			// New grids start with GridViewDxDorsaVo instead of the stock GridView.
			return CreateView("GridViewDxDorsaVo");
		}
	}
}
