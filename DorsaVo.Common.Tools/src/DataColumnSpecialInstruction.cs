/*
 * Describes per-column display hints (grouping, visibility, a format string, a conditional row
 * background colour) and stores them in a DataColumn's ExtendedProperties as key/value pairs. Each
 * instruction carries one hint. Key and Value pick that hint by the same precedence, so they
 * always form a matching pair. RowColor round-trips through a single "name;htmlColor;expression"
 * string via its TypeConverter, so the stored value can be read back into an object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace DorsaVo.Common.Tools
{
	public class DataColumnSpecialInstruction
	{
		/// <summary>
		/// These key strings are matched by literal copies in
		/// DataColumnSpecialInstructionHelper.GetSpecialInstruction, so a change here must be made
		/// there too.
		/// </summary>
		public const string DisplayFormatKey = "DisplayFormat";
		/// <summary>
		/// Row colours get one property per colour: this prefix plus the name and a trailing
		/// semicolon, so several colours can sit on one column.
		/// </summary>
		public const string RowColorKey = "RowColor-";
		public const string VisibilityKey = "Visibility";
		public const string GroupColumnKey = "GroupColumn";

		public DataColumnSpecialInstruction()
		{
			GroupColumn = null;
			Visibility = null;
			DisplayFormat = null;
			RowColor = null;
		}

		public string DisplayFormat
		{
			get;
			set;
		}

		public bool? GroupColumn
		{
			get;
			set;
		}

		/// <summary>
		/// Checks GroupColumn, then Visibility, then DisplayFormat, then RowColor, and if several
		/// are set only the first is stored. Returns null when none is set, which
		/// ApplySpecialInstructions treats as nothing to write.
		/// </summary>
		public string Key
		{
			get
			{
				if (GroupColumn != null) {
					return GroupColumnKey;
				}

				if (Visibility != null) {
					return VisibilityKey;
				}

				if (DisplayFormat != null) {
					return DisplayFormatKey;
				}

				return RowColor?.RowColorKey();
			}
		}

		public RowColor RowColor
		{
			get;
			set;
		}

		/// <summary>
		/// Follows the same order as Key so the pair matches; a RowColor is stored as its ToString
		/// text, not as the object.
		/// </summary>
		public object Value
		{
			get
			{
				if (GroupColumn != null) {
					return GroupColumn ;
				}

				if (Visibility != null) {
					return Visibility ;
				}

				if (DisplayFormat != null) {
					return DisplayFormat ;
				}

				return RowColor?.ToString() ;
			}
		}

		public bool? Visibility
		{
			get;
			set;
		}

	}

	public class DataColumnSpecialInstructionList : List<DataColumnSpecialInstruction>
	{
		public DataColumnSpecialInstructionList(IEnumerable<DataColumnSpecialInstruction> collection) : base(collection)
		{

		}

		public DataColumnSpecialInstructionList(int capacity) : base(capacity)
		{

		}

		public DataColumnSpecialInstructionList()
		{

		}

		/// <summary>
		/// Writes each instruction into the column's ExtendedProperties in list order, so a later
		/// instruction with the same key overwrites an earlier one.
		/// </summary>
		public void ApplySpecialInstructions(DataColumn dataColumn)
		{
			foreach (DataColumnSpecialInstruction specialInstruction in this)
			{
				if (specialInstruction.Key != null) {
					dataColumn.ExtendedProperties[specialInstruction.Key] = specialInstruction.Value;
				}
			}
		}
	}

	[TypeConverter(typeof(RowColorTypeConverter))]
	public class RowColor
	{
		public RowColor(string name, Color backColor, string expression)
		{
			Name = name ;
			BackColor = backColor ;
			Expression = expression ;
		}

		/// <summary>
		/// For Name "Late" this gives "RowColor-Late;".
		/// </summary>
		public string RowColorKey()
		{
			return string.Format ("{0}{1};", DataColumnSpecialInstruction.RowColorKey, Name);
		}

		public string Name { get; private set; }

		public Color BackColor { get; private set; }

		public string Expression { get; private set; }

		/// <summary>
		/// For example, name "Late", Color.FromArgb(255,0,0) and expression "Days &gt; 5" give
		/// "Late;#FF0000;Days &gt; 5", which ConvertFrom parses back.
		/// </summary>
		public override string ToString()
		{
			return string.Format ("{0};{1};{2}", Name, System.Drawing.ColorTranslator.ToHtml (BackColor), Expression);
		}
	}

	public class RowColorTypeConverter : TypeConverter
	{
		public RowColorTypeConverter()
		{

		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof (string))
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof (string))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				var rowColorString = value as string;

				if (!string.IsNullOrEmpty(rowColorString))
				{
					// Splitting into at most three parts keeps any semicolons inside the
					// expression; the string needs at least two separators, as ToString produces.
					string[] split = rowColorString.Split(new char[] { ';' }, 3);
					return new RowColor(split[0], ColorTranslator.FromHtml(split[1]), split[2]);
				}
				else
				{
					// An empty string converts to a null RowColor rather than an object.
					return null;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				var rowColor = (RowColor) value;
				return rowColor.ToString ();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
