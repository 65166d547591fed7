/*
 * Decides which filter clauses a column may offer. A clause must pass three checks in this order:
 * the global date list, the per-type standard lists for string, bool, double and int (each enabled
 * by a flag in Options), and any per-field FilterColumnProperty. Field names are upper-cased, so
 * lookups ignore case. The four clause lists are public static mutable fields, so every instance
 * shares them.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
	public class FilterColumnPropertyList
	{
		/// <summary>
		/// A bool column keeps only the clauses that are absent from this list, such as Equals.
		/// </summary>
		public static List<ClauseType> boolExcludedClauses = new List<ClauseType>()
		{
			ClauseType.AnyOf,
			ClauseType.BeginsWith,
			ClauseType.Between,
			ClauseType.Contains,
			ClauseType.DoesNotContain,
			ClauseType.DoesNotEqual,
			ClauseType.EndsWith,
			ClauseType.Greater,
			ClauseType.GreaterOrEqual,
			ClauseType.IsNotNull,
			ClauseType.IsNull,
			ClauseType.Less,
			ClauseType.LessOrEqual,
			ClauseType.Like,
			ClauseType.NoneOf,
			ClauseType.NotBetween,
			ClauseType.NotLike
		};
		public static List<ClauseType> numericExcludedClauses = new List<ClauseType>()
		{
			ClauseType.IsNull,
			ClauseType.IsNotNull,
			ClauseType.BeginsWith,
			ClauseType.EndsWith,
			ClauseType.Contains,
			ClauseType.DoesNotContain,
			ClauseType.Like,
			ClauseType.NotLike,
			ClauseType.AnyOf,
			ClauseType.NoneOf
		};

		/// <summary>
		/// These date clauses are refused for every column type, even when a column has no standard
		/// option and no registered property.
		/// </summary>
		public static List<ClauseType> globalExcludedClauses = new List<ClauseType>()
		{
			ClauseType.IsBeyondThisYear,
			ClauseType.IsEarlierThisMonth,
			ClauseType.IsEarlierThisWeek,
			ClauseType.IsEarlierThisYear,
			ClauseType.IsLastWeek,
			ClauseType.IsLaterThisMonth,
			ClauseType.IsLaterThisWeek,
			ClauseType.IsLaterThisYear,
			ClauseType.IsNextWeek,
			ClauseType.IsPriorThisYear,
			ClauseType.IsToday,
			ClauseType.IsTomorrow,
			ClauseType.IsYesterday
		};

		public static List<ClauseType> stringExcludedClauses = new List<ClauseType>()
		{
			ClauseType.Between,
			ClauseType.NotBetween,
			ClauseType.Greater,
			ClauseType.GreaterOrEqual,
			ClauseType.Less,
			ClauseType.LessOrEqual
		};

		public FilterColumnPropertyList()
		{
			// All four standard type rules start enabled. If a flag is cleared, that type gets no
			// standard exclusions.
			Options = FilterColumnPropertyOptions.StringStandard | FilterColumnPropertyOptions.BooleanStandard |
					  FilterColumnPropertyOptions.DoubleStandard | FilterColumnPropertyOptions.IntegerStandard;
			Properties = new Dictionary<string, FilterColumnProperty>();
		}

		public FilterColumnPropertyOptions Options { get; set; }
		protected IDictionary<string, FilterColumnProperty> Properties { get; private set; }

		/// <summary>
		/// Only the first property added for a field name is stored. A later Add for "name" after
		/// "NAME" still sets Owner on the new property and returns it, but the stored entry stays
		/// the first one.
		/// </summary>
		public FilterColumnProperty Add(string fieldName, FilterColumnProperty property)
		{
			property.Owner = this;
			if (!Properties.ContainsKey(fieldName.ToUpper()))
			{
				Properties.Add(fieldName.ToUpper(), property);
			}

			return property;
		}

		public bool Contains(string fieldName)
		{
			return Properties.ContainsKey(fieldName.ToUpper());
		}

		/// <summary>
		/// Returns true when the column's exact type is one of the four with its option set, or
		/// when the field has a registered property. For example, a decimal column with no property
		/// returns false, and callers then fall back to FilterControlHelpers.
		/// </summary>
		internal bool CanValidateClause(FilterColumn filterColumn)
		{
			if (IsStandardOption(filterColumn.ColumnType, typeof (string)))
			{
				return true;
			}
			if (IsStandardOption(filterColumn.ColumnType, typeof (double)))
			{
				return true;
			}
			if (IsStandardOption(filterColumn.ColumnType, typeof (bool)))
			{
				return true;
			}
			if (IsStandardOption(filterColumn.ColumnType, typeof (int)))
			{
				return true;
			}
			return Contains(filterColumn.FieldName);
		}

		/// <summary>
		/// Worked case: an int column asked for Contains passes the global check, then fails
		/// because numericExcludedClauses lists Contains. For an int column asked for Equals, the
		/// registered property decides.
		/// </summary>
		internal bool IsValidClause(FilterColumn filterColumn, ClauseType clause)
		{
			if (!IsValidGlobalClause(clause))
			{
				return false;
			}
			if (!IsValidStandardsClause(filterColumn, clause))
			{
				return false;
			}
			return IsValidSpecificClause(filterColumn, clause);
		}

		public FilterColumnProperty GetProperty(string fieldName)
		{
			FilterColumnProperty filterColumnProperty = null;
			bool value = Properties.TryGetValue(fieldName.ToUpper(), out filterColumnProperty);
			return filterColumnProperty;
		}

		/// <summary>
		/// The type is compared by exact equality, so int? or float does not match int or double.
		/// OptionFromType never throws here because callers pass only the four supported types.
		/// </summary>
		private bool IsStandardOption(Type columnType, Type type)
		{
			FilterColumnPropertyOptions filterColumnPropertyOptions = FilterColumnPropertyOptionsHelper.OptionFromType(type);
			if (columnType == type)
			{
				return FilterColumnPropertyOptionsHelper.OptionSet(Options, filterColumnPropertyOptions);
			}
			return false;
		}

		private bool IsValidGlobalClause(ClauseType clause)
		{
			return !globalExcludedClauses.Contains(clause);
		}

		private bool IsValidSpecificClause(FilterColumn filterColumn, ClauseType clause)
		{
			bool result = true;
			if (Contains(filterColumn.FieldName))
			{
				result = GetProperty(filterColumn.FieldName).IsValidClause(clause);
			}
			return result;
		}

		private bool IsValidStandardClause(Type columnType, Type type, ClauseType clause, IList<ClauseType> excludedClauses)
		{
			if (IsStandardOption(columnType, type))
			{
				return !excludedClauses.Contains(clause);
			}
			return true;
		}

		/// <summary>
		/// Each call returns true unless the column matches that type. At most one type can match,
		/// so the result is decided by that type's list alone.
		/// </summary>
		private bool IsValidStandardsClause(FilterColumn filterColumn, ClauseType clause)
		{
			bool validString = IsValidStandardClause(filterColumn.ColumnType, typeof (string), clause, stringExcludedClauses);
			bool validBool = IsValidStandardClause(filterColumn.ColumnType, typeof (bool), clause, boolExcludedClauses);
			bool validDouble = IsValidStandardClause(filterColumn.ColumnType, typeof (double), clause, numericExcludedClauses);
			bool validInt = IsValidStandardClause(filterColumn.ColumnType, typeof (int), clause, numericExcludedClauses);
			if (validString && validBool && validDouble)
			{
				return validInt;
			}
			return false;
		}
	}
}
