using System;
using System.Data;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data.Extensions
{
	public static class DataRowExtension
	{
		/// <summary>Convert the column to a string using the default conversion. An empty string is
		/// returned if the field value is a NULL field value
		/// </summary>
		/// <param name="dataRow">the DataRow which has the column value</param>
		/// <param name="columnName">the column name in which the value is
		/// </param>
		public static string AsString(this DataRow dataRow, string columnName)
		{
			return AsString(dataRow, columnName, string.Empty, string.Empty);
		}

		/// <summary>Convert the column to a string using the default conversion. A string equal to 
		/// ifNullString is returned if the field value is a NULL field valune
		/// </summary>
		/// <param name="dataRow">The Datarow which has the column value
		/// </param>
		/// <param name="columnName">The column name in which the value is
		/// </param>
		/// <param name="ifNullString">
		/// </param>
		public static string AsString(this DataRow dataRow, string columnName, string ifNullString)
		{
			// This overload passes no format, so the value always goes through plain ToString.
			return AsString(dataRow, columnName, string.Empty, ifNullString);
		}

		/// <summary>Convert the column to a string using the default conversion. A string equal to 
		/// ifNullString is returned if the field value is a NULL field value.
		/// </summary>
		/// <param name="dataRow">the DataRow which has the column value</param>
		/// <param name="columnName">the column name in which the value is</param>
		/// <param name="displayFormat">a string containing a valid format string</param>
		/// <param name="ifNullString">a string to return if the value is null</param>
		/// <returns>a string containing a formatted column value or empty if the value is null
		/// </returns>
		public static string AsString(this DataRow dataRow, string columnName, string displayFormat, string ifNullString)
		{
			// DBNull returns ifNullString before any formatting is tried.
			if (dataRow.IsNull(columnName))
			{
				return ifNullString;
			}

			if (string.IsNullOrEmpty(displayFormat))
			{
				return dataRow[columnName].ToString();
			}
			else
			{
				// Column types not listed below, such as string or bool, keep this default text,
				// and displayFormat is ignored for them.
				var convertedString = dataRow[columnName].ToString();
				var sourceColumnType = dataRow.Table.Columns[columnName].DataType;

				// Cast to the exact column type so the format applies; for example, a decimal 3.5
				// with "0.00" gives "3.50".
				if (sourceColumnType == typeof (DateTime))
				{
					convertedString = ((DateTime) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (byte))
				{
					convertedString = ((byte) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (decimal))
				{
					convertedString = ((decimal) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (double))
				{
					convertedString = ((double) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (short))
				{
					convertedString = ((short) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (int))
				{
					convertedString = ((int) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (long))
				{
					convertedString = ((long) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (sbyte))
				{
					convertedString = ((sbyte) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (float))
				{
					convertedString = ((float) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (ushort))
				{
					convertedString = ((ushort) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (uint))
				{
					convertedString = ((uint) dataRow[columnName]).ToString(displayFormat);
				}
				else if (sourceColumnType == typeof (ulong))
				{
					convertedString = ((ulong) dataRow[columnName]).ToString(displayFormat);
				}

				return convertedString;
			}
		}

		/// <summary>
		/// Reads the column as text and parses it into T. Null or unparsable text gives default(T),
		/// the zero value, instead of throwing.
		/// </summary>
		public static T EnumField<T>(this DataRow dataRow, string columnName)
		{
			// A non-enum T throws before the row is read.
			if (!typeof (T).IsEnum)
			{
				throw new InvalidOperationException(string.Format("Generic object must be an Enum type, not {0}", typeof (T)));
			}

			// Field<string> throws if the column holds a value that is not a string.
			var s = dataRow.Field<string>(columnName);
			if (s == null)
			{
				return default(T);
			}
			T value;
			if (EnumHelper.TryParse(s, out value))
			{
				return value;
			}
			return default(T);
		}
	}
}
