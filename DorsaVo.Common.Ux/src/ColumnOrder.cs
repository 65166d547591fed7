using System;
using System.Collections;

namespace DorsaVo.Common.Ux
{
	/// <summary>
	/// Used to sort columns before displaying them
	/// </summary>
	class ColumnOrder : IComparable<ColumnOrder>
	{
		/// <summary>
		/// Initialize a new instance of the class
		/// </summary>
		/// <param name="groupSortOrder">Column sort order</param>
		/// <param name="name">Column name</param>
		internal ColumnOrder(int groupSortOrder, String name)
		{
			GroupSortOrder = groupSortOrder;
			Name = name;
		}

		/// <summary>
		/// Gets or sets a value indicating the column sort order
		/// </summary>
		internal int GroupSortOrder { get; set; }

		/// <summary>
		/// Gets or sets a value indicating column name
		/// </summary>
		internal String Name { get; set; }

		/// <summary>
		/// Compare this instance with another instance
		/// </summary>
		/// <param name="other">Instance</param>
		/// <returns>Relative order of the two instances</returns>
		public int CompareTo(ColumnOrder other)
		{
			if (GroupSortOrder != other.GroupSortOrder)
			{
				// CompareTo rather than subtraction, so extreme positions such as int.MinValue
				// cannot overflow and reverse the order.
				return GroupSortOrder.CompareTo(other.GroupSortOrder);
			}

			// Uses the current culture's casing rules. Names differing only in case compare equal,
			// and a null name sorts first.
			return new CaseInsensitiveComparer().Compare(Name, other.Name);
		}
	}
}
