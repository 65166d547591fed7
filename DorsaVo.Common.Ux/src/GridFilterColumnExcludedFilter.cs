/*
 * A grid filter column that reads its clause rules, editor and field name from the owning view's
 * FilterColumnProperties. Every lookup uses the grid column's own FieldName, upper-cased. Both the
 * view's built-in filter column collection and the custom filter dialog create these columns.
 */
using System;
using System.Diagnostics;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.FilterEditor;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
	[DebuggerDisplay("FieldName = {FieldName} -- ColumnType = {ColumnType}")]
	public class GridFilterColumnExcludedFilter : GridFilterColumn
	{
		private GridViewDxDorsaVo view;

		public GridFilterColumnExcludedFilter(DevExpress.XtraGrid.Columns.GridColumn column, GridViewDxDorsaVo view) : base(column)
		{
			this.view = view;
		}

		/// <summary>
		/// CanValidateClause and IsValidClause read the overridden ColumnType and FieldName below,
		/// so a text-edit mapping applies the string rules, and a mapped name is the key used to
		/// find a property.
		/// </summary>
		public bool IsValidClause(ClauseType clause)
		{
			if (view.FilterColumnProperties.CanValidateClause(this))
			{
				return view.FilterColumnProperties.IsValidClause(this, clause);
			}
			return FilterControlHelpers.IsValidClause(clause, ClauseClass);
		}

		/// <summary>
		/// Activator.CreateInstance needs a public parameterless constructor. A type that does not
		/// derive from RepositoryItem gives null through the as cast.
		/// </summary>
		protected override RepositoryItem CreateRepository()
		{
			RepositoryItem result = null;
			FilterColumnProperty property = view.FilterColumnProperties.GetProperty(GridColumn.FieldName.ToUpper());
			if (property != null && property.FilterEditorType != null)
			{
				result = (Activator.CreateInstance(property.FilterEditorType) as RepositoryItem);
			}
			else
			{
				result = base.CreateRepository();
			}
			return result;
		}

		/// <summary>
		/// Reporting string when the editor is RepositoryItemTextEdit makes the string standard
		/// exclusions apply instead of the grid column's real type.
		/// </summary>
		public override Type ColumnType
		{
			get
			{
				FilterColumnProperty property = view.FilterColumnProperties.GetProperty(GridColumn.FieldName.ToUpper());
				if (property != null)
				{
					if (property.FilterEditorType != null)
					{
						if (property.FilterEditorType == typeof(RepositoryItemTextEdit))
						{
							return typeof(string);
						}
					}
				}
				return base.ColumnType;
			}
		}

		/// <summary>
		/// The lookup key is the grid column's name, not this overridden value, so the mapping
		/// cannot feed back into itself.
		/// </summary>
		public override string FieldName
		{
			get
			{
				FilterColumnProperty property = view.FilterColumnProperties.GetProperty(GridColumn.FieldName.ToUpper());
				if (property != null)
				{
					if (!string.IsNullOrEmpty(property.FieldName))
					{
						return property.FieldName;
					}
				}
				return base.FieldName;
			}
		}
	}
}
