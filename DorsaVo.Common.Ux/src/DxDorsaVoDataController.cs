/*
 * Picks the DevExpress data-controller helper for a grid's list source. A BindingSource over a
 * DataView gets a helper whose CaseSensitive is always false. Server-mode views use a different
 * controller and never reach this one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Helpers;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
	internal class BindingSourceDataControllerDxDorsaVoHelper : BindingSourceDataControllerHelper
	{
		public BindingSourceDataControllerDxDorsaVoHelper(DataControllerBase controller) : base(controller)
		{
		}

		/// <summary>
		/// Overrides the base value with a constant false.
		/// </summary>
		public override bool CaseSensitive
		{
			get
			{
				return false;
			}
		}
	}

	internal class DxDorsaVoDataController : GridDataController
	{
		public DxDorsaVoDataController() : base()
		{
		}

		protected override BaseDataControllerHelper CreateHelper()
		{
			// The checks run in order: a null source, then a DataView, then a BindingSource over a
			// DataView, and any other list falls through to ListDataControllerHelper.
			if (ListSource == null)
			{
				return new BaseDataControllerHelper(this);
			}
			if (ListSource is DataView)
			{
				return new DataViewDataControllerHelper(this);
			}
			BindingSource bindingSource = ListSource as BindingSource;
			// If reading SyncRoot throws, the exception is logged and the general list helper is
			// returned, so creating the helper does not fail.
			try
			{
				if (bindingSource != null && bindingSource.SyncRoot is DataView)
				{
					return new BindingSourceDataControllerDxDorsaVoHelper(this);
				}
			}
			catch (Exception ex)
			{
				EventBroker.LogException("CreateHelper", ex);
			}
			return new ListDataControllerHelper(this);
		}
	}
}
