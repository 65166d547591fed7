/*
 * A filter column whose allowed clause types come from the FilterColumnPropertyList held by the
 * collection that contains it.
 */
using System;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;

namespace DorsaVo.Common.Ux
{
	public class FilterColumnExclude : UnboundFilterColumn
	{
		internal FilterColumnExcludeCollection owner;

		public FilterColumnExclude(string columnCaption, string fieldName, Type columnType, RepositoryItem columnEdit, FilterColumnClauseClass clauseClass) :
				base(columnCaption, fieldName, columnType, columnEdit, clauseClass)
		{
		}

		/// <summary>
		/// Relies on owner, which is set only when the column is inserted into a
		/// FilterColumnExcludeCollection.
		/// </summary>
		public bool IsValidClause(ClauseType clause)
		{
			if (owner.FilterColumnProperties.CanValidateClause(this))
			{
				return owner.FilterColumnProperties.IsValidClause(this, clause);
			}
			return FilterControlHelpers.IsValidClause(clause, ClauseClass);
		}
	}
}
