/*
 * Fills the focused grid column downward from the first selected row, asking an
 * IColumnFillCalculator for each next value. The view's navigation members are found by name
 * through reflection. Row fields are read and written through reflection on the row object's
 * property named after the column's FieldName. The view must therefore offer GetSelectedRows,
 * FocusedColumn and GetNextVisibleRow(int).
 */
using System;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
	public class FillDownColumnFill : IColumnFill
	{
		public FillDownColumnFill()
		{
		}

		#region IColumnFill implementation

		public bool CanFillType(Type type, IColumnFillCalculator fillCalculator)
		{
			return fillCalculator.CanFillType(type);
		}

		public void FillSelectedColumn(BaseView viewToFill, IColumnFillCalculator fillCalculator)
		{
			System.Reflection.MethodInfo getSelectedRowsIndexesMethod = viewToFill.GetType().GetMethod("GetSelectedRows", new Type[] { });
			string fieldName = ((GridColumn)viewToFill.GetType().GetProperty("FocusedColumn").GetValue(viewToFill, null)).FieldName;
			System.Reflection.MethodInfo getNextRowMethod = viewToFill.GetType().GetMethod("GetNextVisibleRow", new Type[] { typeof(int) });

			System.Reflection.MethodInfo getPreviousRowMethod = getNextRowMethod;

			// Nothing happens when the view lacks GetSelectedRows or GetNextVisibleRow, or when no
			// row is selected.
			if (getSelectedRowsIndexesMethod != null)
			{
				if (getPreviousRowMethod != null)
				{
					var selectedRowIndexes = (int[])getSelectedRowsIndexesMethod.Invoke(viewToFill, null);
					if(selectedRowIndexes.Length > 0)
					{
						if (getPreviousRowMethod != null)
						{
							object previousRow = viewToFill.GetRow(selectedRowIndexes[0]);
							if (fillCalculator.CanFillType(previousRow.GetType().GetProperty(fieldName).PropertyType))
							{
								var previousValue = previousRow.GetType().GetProperty(fieldName).GetValue(previousRow, null);
								int currentRowIndex = Convert.ToInt32(getPreviousRowMethod.Invoke(viewToFill, new object[] { selectedRowIndexes[0] }));
								// Walks every following visible row, not only the selection, until
								// the index is negative or GetRow returns null. For example, with
								// a duplicating calculator and "A" in the first selected row, each
								// later row gets "A".
								while (currentRowIndex >= 0)
								{
									var currentRow = viewToFill.GetRow(currentRowIndex);
									if (currentRow == null)
										break;
									previousValue = fillCalculator.GetNextValue(previousValue);
									currentRow.GetType().GetProperty(fieldName).SetValue(currentRow, previousValue, null);
									currentRowIndex = Convert.ToInt32(getPreviousRowMethod.Invoke(viewToFill, new object[] { currentRowIndex }));
								};
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
