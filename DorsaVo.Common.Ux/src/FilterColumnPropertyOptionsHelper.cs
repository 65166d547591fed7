/*
 * Maps between the four supported column types and their FilterColumnPropertyOptions flags, and
 * tests whether a flag is set. Any other type or flag throws InvalidOperationException.
 */
using System;

namespace DorsaVo.Common.Ux
{
	public static class FilterColumnPropertyOptionsHelper
	{
		/// <summary>
		/// Requires every bit of option to be present. With value StringStandard|IntegerStandard,
		/// DoubleStandard gives false.
		/// </summary>
		public static bool OptionSet(this FilterColumnPropertyOptions value, FilterColumnPropertyOptions option)
		{
			return (value & option) == option;
		}

		public static FilterColumnPropertyOptions OptionFromType(Type type)
		{
			if (type == typeof (string))
			{
				return FilterColumnPropertyOptions.StringStandard;
			}
			if (type == typeof (bool))
			{
				return FilterColumnPropertyOptions.BooleanStandard;
			}
			if (type == typeof (double))
			{
				return FilterColumnPropertyOptions.DoubleStandard;
			}
			if (type == typeof (int))
			{
				return FilterColumnPropertyOptions.IntegerStandard;
			}
			// Unsupported types, including nullable versions of the four, end here.
			throw new InvalidOperationException(string.Format("O tipo '{0}' não foi implementado.", type.ToString()));
		}

		public static Type OptionType(FilterColumnPropertyOptions option)
		{
			switch (option)
			{
				case FilterColumnPropertyOptions.StringStandard:
					return typeof (string);
				case FilterColumnPropertyOptions.BooleanStandard:
					return typeof (bool);
				case FilterColumnPropertyOptions.DoubleStandard:
					return typeof (double);
				case FilterColumnPropertyOptions.IntegerStandard:
					return typeof (int);
				// A combined flag value matches no single case, so it throws as well.
				default:
					throw new InvalidOperationException(string.Format("O tipo '{0}' não foi implementado.", option.ToString()));
			}
		}
	}
}
