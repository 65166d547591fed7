/*
 * A fill calculator that accepts every type and returns the previous value unchanged, so a fill
 * copies one value downward.
 */
using System;
using DorsaVo.Common.Interface.Ux;

namespace DorsaVo.Common.Ux
{
	public class DuplicateColumnValueCalculator : IColumnFillCalculator
	{
		public DuplicateColumnValueCalculator()
		{
		}

		#region IColumnFillCalculator implementation

		public bool CanFillType(Type type)
		{
			return true;
		}

		public object GetNextValue(object lastValue)
		{
			return lastValue;
		}

		#endregion
	}
}
