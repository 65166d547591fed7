/*
 * Holds one field's filter settings: the clause types it refuses, an optional editor type, and a
 * field name that can replace the grid's own name.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Repository;

namespace DorsaVo.Common.Ux
{
	public class FilterColumnProperty
	{
		public FilterColumnProperty()
		{
			ExcludeClauses = new List<ClauseType>();
		}

		public IList<ClauseType> ExcludeClauses { get; private set; }
		public FilterColumnPropertyList Owner { get; internal set; }
		public Type FilterEditorType { get; set; }
		public string FieldName { get; set; }

		public bool IsValidClause(ClauseType clause)
		{
			return !ExcludeClauses.Contains(clause);
		}

		/// <summary>
		/// Appends without removing duplicates. A clause that is added twice is still just
		/// excluded.
		/// </summary>
		public void AddExcludeClauses(IList<ClauseType> excludeClauses)
		{
			foreach (ClauseType current in excludeClauses)
			{
				ExcludeClauses.Add(current);
			}
		}
	}
}
